// Stand-in for the Android platform (device not available here): Java.Util as the bindings and the app name it.
using System;
using System.Collections;
using Android.Runtime;
using Java.Interop;

namespace Java.Util {

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public partial class Date : Java.Lang.Object {
		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public partial class Locale : Java.Lang.Object {
		static Locale? us;

		protected Locale (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The one Locale.US peer, as a static field read from Java would give.</summary>
		public static Locale Us => us ??= new Locale (JNIEnv.NewHandle (), JniHandleOwnership.TransferLocalRef);
	}

	[Register ("java/util/Hashtable", DoNotGenerateAcw = true)]
	public partial class Hashtable : Java.Lang.Object {
		readonly System.Collections.Hashtable items = new System.Collections.Hashtable ();

		protected Hashtable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Hashtable (IDictionary map)
		{
			foreach (DictionaryEntry e in map)
				items [e.Key] = e.Value;
		}
	}

	[Register ("java/util/LinkedHashMap", DoNotGenerateAcw = true)]
	public partial class LinkedHashMap : Java.Lang.Object {
		protected LinkedHashMap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/util/Iterator", "", "Java.Util.IIteratorInvoker")]
	public interface IIterator : IJavaObject, IJavaPeerable {
	}
}

namespace Java.Util {

	public enum CalendarField { Era = 0, Year = 1, Month = 2, WeekOfYear = 3, DayOfMonth = 5, Date = 5, DayOfYear = 6, DayOfWeek = 7, AmPm = 9, Hour = 10, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14 }

	[Register ("java/util/TimeZone", DoNotGenerateAcw = true)]
	public partial class TimeZone : Java.Lang.Object {
		TimeZone (System.TimeZoneInfo info) { Info = info; }
		internal System.TimeZoneInfo Info { get; }
		public static TimeZone Default => new TimeZone (System.TimeZoneInfo.Local);
		/// <summary>
		/// An unknown id gives the UTC zone here; Java gives a zone whose ID is "GMT".
		/// </summary>
		public static TimeZone GetTimeZone (string id) { try { return new TimeZone (System.TimeZoneInfo.FindSystemTimeZoneById (id)); } catch (Exception) { return new TimeZone (System.TimeZoneInfo.Utc); } }
		public string ID => Info.Id;
	}

	/// <summary>A calendar over a local date and time in a time zone (months counted from 0, as Java does).</summary>
	[Register ("java/util/Calendar", DoNotGenerateAcw = true)]
	public partial class Calendar : Java.Lang.Object {
		DateTime local;
		readonly TimeZone zone;

		Calendar (TimeZone zone) { this.zone = zone; local = System.TimeZoneInfo.ConvertTime (DateTime.UtcNow, zone.Info); }

		public static Calendar Instance => new Calendar (TimeZone.Default);
		public static Calendar GetInstance (TimeZone zone) => new Calendar (zone ?? TimeZone.Default);

		public void Set (CalendarField field, int value)
		{
			// Fields other than the seven listed are ignored here; Java's Calendar sets any field,
			// DayOfWeek and DayOfYear among them.
			local = field switch {
				CalendarField.Year => local.AddYears (value - local.Year),
				CalendarField.Month => local.AddMonths (value - (local.Month - 1)),
				CalendarField.DayOfMonth => local.AddDays (value - local.Day),
				CalendarField.HourOfDay => local.AddHours (value - local.Hour),
				CalendarField.Minute => local.AddMinutes (value - local.Minute),
				CalendarField.Second => local.AddSeconds (value - local.Second),
				CalendarField.Millisecond => local.AddMilliseconds (value - local.Millisecond),
				_ => local,
			};
		}

		/// <summary>
		/// Era, WeekOfYear, DayOfYear, AmPm and Hour read 0 here; Java computes each of them from
		/// the date.
		/// </summary>
		public int Get (CalendarField field) => field switch {
			CalendarField.Year => local.Year, CalendarField.Month => local.Month - 1, CalendarField.DayOfMonth => local.Day,
			CalendarField.HourOfDay => local.Hour, CalendarField.Minute => local.Minute, CalendarField.Second => local.Second,
			CalendarField.Millisecond => local.Millisecond, CalendarField.DayOfWeek => (int) local.DayOfWeek + 1, _ => 0,
		};

		public long TimeInMillis {
			get => new DateTimeOffset (System.TimeZoneInfo.ConvertTimeToUtc (DateTime.SpecifyKind (local, DateTimeKind.Unspecified), zone.Info)).ToUnixTimeMilliseconds ();
			set => local = System.TimeZoneInfo.ConvertTime (DateTimeOffset.FromUnixTimeMilliseconds (value).UtcDateTime, zone.Info);
		}
	}
}

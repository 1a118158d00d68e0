// Stand-in for the Android platform (device not available here): Android.Database, cursors over rows of strings.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Android.Database {

	[Register ("android/database/Cursor", "", "Android.Database.ICursorInvoker")]
	public interface ICursor : IJavaObject, IJavaPeerable {
		int Count { get; }
		int Position { get; }
		bool MoveToPosition (int position);
		bool MoveToFirst ();
		bool MoveToNext ();
		int GetColumnIndex (string columnName);
		string GetString (int columnIndex);
		int GetInt (int columnIndex);
		long GetLong (int columnIndex);
		void Close ();
	}

	/// <summary>A cursor over rows held in memory.</summary>
	[Register ("android/database/MatrixCursor", DoNotGenerateAcw = true)]
	public partial class MatrixCursor : Java.Lang.Object, ICursor {
		readonly string [] columns;
		readonly List<object []> rows = new List<object []> ();

		public MatrixCursor (string [] columnNames) { columns = columnNames ?? Array.Empty<string> (); }

		public void AddRow (Java.Lang.Object [] columnValues) => rows.Add (columnValues);
		public void AddRow (IEnumerable<object> columnValues) => rows.Add (new List<object> (columnValues).ToArray ());

		public int Count => rows.Count;
		public int Position { get; private set; } = -1;
		public bool MoveToPosition (int position) { Position = Math.Max (-1, Math.Min (position, rows.Count)); return position >= 0 && position < rows.Count; }
		public bool MoveToFirst () => MoveToPosition (0);
		public bool MoveToNext () => MoveToPosition (Position + 1);
		public int GetColumnIndex (string columnName) => Array.IndexOf (columns, columnName);
		public string GetString (int columnIndex) => rows [Position] [columnIndex]?.ToString ();
		/// <summary>
		/// Text that is not a number gives 0 here, where Android's MatrixCursor throws
		/// NumberFormatException.
		/// </summary>
		public int GetInt (int columnIndex) => int.TryParse (GetString (columnIndex), out var i) ? i : 0;
		public long GetLong (int columnIndex) => long.TryParse (GetString (columnIndex), out var l) ? l : 0;
		public void Close () { }
	}
}

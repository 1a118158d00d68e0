/*
 * Shows a month and a two-digit year as tappable labels that swap to pickers, and keeps the
 * bindable Date within MinDate and MaxDate. Picker choices rebuild Date through
 * DateHelper.StringToDate. A Date change copies the value into SelectedMonth and SelectedYear,
 * raises SelectedDateChanged and refreshes the labels and pickers through SetDateFormat. A bound
 * change re-checks Date against the other bound. The callbacks also set each other's properties,
 * so a single assignment can run several of them in turn.
 */
using System;
using SharedForms.Helpers;
using SharedForms.ViewModal;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MonthYearPickerView : StackLayout
	{
		/// <summary>
		/// The DateTime.Now default is read once, when the property is created, so every instance
		/// starts from that same moment rather than from its own creation time.
		/// </summary>
		public static readonly BindableProperty SelectedMonthProperty = BindableProperty.Create("SelectedMonth", typeof(DateTime), typeof(MonthYearPickerView), DateTime.Now,
																								BindingMode.TwoWay, propertyChanging: OnSelectedMonthPropertyChanging);
		public static readonly BindableProperty SelectedYearProperty = BindableProperty.Create("SelectedYear", typeof(DateTime), typeof(MonthYearPickerView), DateTime.Now,
																								BindingMode.TwoWay, propertyChanging: OnSelectedYearPropertyChanging);
		public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(nameof(MaxDate), typeof(DateTime?), typeof(MonthYearPickerView),
																						default(DateTime?),
																						BindingMode.OneWay,
																						null,
																						OnMaxDatePropertyChanged);

		public static readonly BindableProperty MinDateProperty = BindableProperty.Create(nameof(MinDate), typeof(DateTime?), typeof(MonthYearPickerView),
																						default(DateTime?),
																						BindingMode.OneWay,
																						null,
																						OnMinDatePropertyChanged);

		/// <summary>
		/// TwoWay, so Date values written by the picker handlers flow back to a bound source.
		/// </summary>
		public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(MonthYearPickerView),
																						default(DateTime?),
																						BindingMode.TwoWay,
																						null,
																						DatePropertyChanged);

		public DateTime SelectedMonth
		{
			get { return (DateTime)GetValue(SelectedMonthProperty); }
			set { SetValue(SelectedMonthProperty, value); }
		}
		public DateTime SelectedYear
		{
			get { return (DateTime)GetValue(SelectedYearProperty); }
			set { SetValue(SelectedYearProperty, value); }
		}
		public DateTime? MaxDate
		{
			get => (DateTime?)GetValue(MaxDateProperty);
			set => SetValue(MaxDateProperty, value);
		}

		public DateTime? MinDate
		{
			get => (DateTime?)GetValue(MinDateProperty);
			set => SetValue(MinDateProperty, value);
		}

		public DateTime? Date
		{
			get => (DateTime?)GetValue(DateProperty);
			set => SetValue(DateProperty, value);
		}


		/// <summary>Called with the new date whenever Date is set to a value.</summary>
		public Action<DateTime> SelectedDateChanged;

		public MonthYearPickerView()
		{
			InitializeComponent();
		}
		protected override void OnParentSet()
		{
			base.OnParentSet();
		}

		/// <summary>
		/// Casts BindingContext, so reading this throws InvalidCastException when the context is
		/// some other type.
		/// </summary>
		public MonthYearPickerViewModal monthYearPickerViewModal
		{
			get { return (MonthYearPickerViewModal)this.BindingContext; }
			set
			{
				this.BindingContext = value;
			}
		}

		#region PropertyRegion ******************************************************************************

		static void OnSelectedMonthPropertyChanging(BindableObject bindable, object oldValue, object newValue)
		{
		}

		static void OnSelectedYearPropertyChanging(BindableObject bindable, object oldValue, object newValue)
		{
		}
		/// <summary>
		/// Inside this callback Date already equals newValue, so the else branch reads the new date
		/// from Date.Value. The callback also runs whenever the handlers and bound callbacks below
		/// assign Date.
		/// </summary>
		private static async void DatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			MonthYearPickerView datePicker = bindable as MonthYearPickerView;

			if (newValue == null)
			{
				if (!datePicker.Date.HasValue)
				{
					return;
				}

				datePicker.SelectedMonth = DateTime.MinValue;
				datePicker.SelectedYear = DateTime.MinValue;
			}
			else
			{
				datePicker.SelectedMonth = datePicker.Date.Value;
				datePicker.SelectedYear = datePicker.Date.Value;
				// Listeners receive the date only after SelectedMonth and SelectedYear already
				// hold it.
				datePicker.SelectedDateChanged?.Invoke(datePicker.Date.Value);
			}
			datePicker.SetDateFormat();
		}

		/// <summary>
		/// Shows the selected month and year in the labels and selects the matching picker items.
		/// Example: a Date of 05/26 shows "05" and "26", and the pickers hold "05" and "26".
		/// </summary>
		private void SetDateFormat()
		{
			lblMonth.Text = this.SelectedMonth.ToString("MM");
			lblYear.Text = this.SelectedYear.ToString("yy");

			monthPicker.SelectedItem = SelectedMonth.ToString("MM");
			yearPicker.SelectedItem = SelectedYear.ToString("yy");
		}

		private static async void OnMinDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			MonthYearPickerView slidingDatePicker = bindable as MonthYearPickerView;
			// A cleared MinDate sets no lower bound, so there is nothing to keep Date above.
			if (!slidingDatePicker.Date.HasValue || newValue == null)
			{
				return;
			}
			DateTime minDate = (DateTime)newValue;
			// With no upper bound, MaxDate becomes now. This assignment, and the one below,
			// re-enters OnMaxDatePropertyChanged before the rest of this method runs.
			if (!slidingDatePicker.MaxDate.HasValue)
			{
				slidingDatePicker.MaxDate = DateTime.Now;
			}

			// Keeps the upper bound after the lower one: a minDate of 10 March at or past MaxDate
			// gives a MaxDate of 10 April.
			if (slidingDatePicker.MaxDate <= minDate)
			{
				slidingDatePicker.MaxDate = minDate.AddMonths(1);
			}

			// Reduces Date to the first of its month, so the comparison ignores the day. For
			// example, 14 May 2026 gives "01/05/26" where the culture's date separator is a slash.
			string selectedDate = slidingDatePicker.Date.Value.ToString("MM/yy");
			DateTime tempSelectedDate = DateHelper.StringToDate($"01/{selectedDate}").Value;

			// With minDate of 20 May and Date of 14 May, minDate is after 1 May, so Date moves to
			// 20 May. Assigning Date runs DatePropertyChanged, which already sets the selected
			// values and raises SelectedDateChanged.
			if (minDate > tempSelectedDate)
			{
				slidingDatePicker.Date = minDate;
				slidingDatePicker.SelectedMonth = slidingDatePicker.Date.Value;
				slidingDatePicker.SelectedYear = slidingDatePicker.Date.Value;
			}
			else
			{
				// Compares the first of minDate's month with the first of Date's month.
				DateTime minDateMonthYear = DateHelper.StringToDate($"01/{minDate.ToString("MM/yy")}").Value;
				if (minDateMonthYear > tempSelectedDate)
				{
					slidingDatePicker.Date = minDate;
					slidingDatePicker.SelectedMonth = slidingDatePicker.Date.Value;
					slidingDatePicker.SelectedYear = slidingDatePicker.Date.Value;
				}
			}
			// Runs whether or not Date moved, so a bound change alone still redraws the labels and
			// pickers.
			slidingDatePicker.SetDateFormat();
		}

		private static async void OnMaxDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			MonthYearPickerView slidingDatePicker = bindable as MonthYearPickerView;
			// A cleared MaxDate sets no upper bound, so there is nothing to keep Date below.
			if (!slidingDatePicker.Date.HasValue || newValue == null)
			{
				return;
			}

			DateTime maxDate = (DateTime)newValue;
			if (!slidingDatePicker.MinDate.HasValue)
			{
				slidingDatePicker.MinDate = DateTime.Now;
			}

			// When the lower bound is at or past maxDate, MaxDate is pushed to one month after
			// MinDate. That assignment re-enters this callback with the new value, and the nested
			// run does the clamping of Date.
			if (slidingDatePicker.MinDate >= maxDate)
			{
				slidingDatePicker.MaxDate = slidingDatePicker.MinDate.Value.AddMonths(1);
			}
			else
			{
				string selectedDate = slidingDatePicker.Date.Value.ToString("MM/yy");
				DateTime tempSelectedDate = DateHelper.StringToDate($"01/{selectedDate}").Value;

				// A Date of 14 May reduces to 1 May, and a maxDate of 10 April is earlier, so Date
				// moves back to 10 April.
				if (maxDate < tempSelectedDate)
				{
					slidingDatePicker.Date = maxDate;
					slidingDatePicker.SelectedMonth = slidingDatePicker.Date.Value;
					slidingDatePicker.SelectedYear = slidingDatePicker.Date.Value;
				}
				else
				{
					// Compares month starts, so a maxDate earlier in the same month as Date leaves
					// Date unchanged. For example, Date 20 May with maxDate 10 May stays 20 May.
					DateTime maxDateMonthYear = DateHelper.StringToDate($"01/{maxDate.ToString("MM/yy")}").Value;

					if (maxDateMonthYear < tempSelectedDate)
					{
						slidingDatePicker.Date = maxDate;
						slidingDatePicker.SelectedMonth = slidingDatePicker.Date.Value;
						slidingDatePicker.SelectedYear = slidingDatePicker.Date.Value;
					}
				}
			}
			slidingDatePicker.SetDateFormat();
		}
		#endregion

		#region EventsRegion ********************************************************************************
		/// <summary>
		/// Hides the label and shows and focuses its picker; OnMonthSelectedIndexChanged swaps them
		/// back.
		/// </summary>
		private void OnFocusMonth(object sender, EventArgs e)
		{
			lblMonth.IsVisible = false;
			monthPicker.IsVisible = true;
			monthPicker.Focus();
		}
		private void OnFocusYear(object sender, EventArgs e)
		{
			lblYear.IsVisible = false;
			yearPicker.IsVisible = true;
			yearPicker.Focus();
		}

		private void OnMonthSelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and in that state the labels and Date
			// stay untouched.
			if (monthPicker.SelectedIndex > -1)
			{
				lblMonth.IsVisible = true;
				monthPicker.IsVisible = false;
				lblMonth.Text = monthPicker.SelectedItem.ToString();

				// The two-digit year text is parsed to an int: "26" becomes 26, and "01/05/26"
				// goes to the helper. A label without numeric text makes Int32.Parse throw
				// FormatException.
				int tempDate = Int32.Parse(this.lblYear.Text);
				// Assigning Date runs DatePropertyChanged, which resets SelectedMonth,
				// SelectedYear and the labels from the parsed value.
				Date = DateHelper.StringToDate($"01/{lblMonth.Text}/{tempDate}").Value;
			}
		}
		private void OnyearSelectedIndexChanged(object sender, EventArgs e)
		{
			if (yearPicker.SelectedIndex > -1)
			{
				lblYear.IsVisible = true;
				yearPicker.IsVisible = false;
				lblYear.Text = yearPicker.SelectedItem.ToString();

				// Parsing drops the month's leading zero, so "05" yields "01/5/26" rather than
				// "01/05/26".
				int tempDate = Int32.Parse(this.lblMonth.Text);
				Date = DateHelper.StringToDate($"01/{tempDate}/{this.lblYear.Text}").Value;
			}
		}
		#endregion
	}
}

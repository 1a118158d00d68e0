namespace SharedForms.ViewModal
{
	/// <summary>
	/// The binding context MonthYearPickerView exposes as monthYearPickerViewModal. The picker keeps
	/// its month, year and date in its own bindable properties, so this model carries no state.
	/// </summary>
	public class MonthYearPickerViewModal
	{
	}
}

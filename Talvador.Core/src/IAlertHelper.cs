/*
 * Platform contract behind AlertHelper for showing an alert with a title, a message and button
 * labels.
 */
namespace Talvador.Core
{
	public interface IAlertHelper
	{
		IAlertHandle ShowAlert(string title, string message, params string[] buttons);
	}
}

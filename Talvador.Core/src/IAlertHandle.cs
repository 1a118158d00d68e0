/*
 * Handle to a shown alert: callers can close it or await the label of the button that was clicked.
 */
using System.Threading.Tasks;

namespace Talvador.Core
{
	public interface IAlertHandle
	{
		void CloseAlert();

		Task<string> ClickedButtonTask { get; }
	}
}

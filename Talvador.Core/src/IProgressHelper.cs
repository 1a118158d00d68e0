/*
 * Contract for showing a global spinner, with a disposable handle that hides it.
 */
using System;

namespace Talvador.Core
{
	public interface IProgressHelper
	{
		IProgressSpinnerHandle ShowGlobalProgressSpinner();
	}

    public interface IProgressSpinnerHandle : IDisposable
	{
		void HideSpinner();
	}
}

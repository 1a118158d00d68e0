/*
 * Makes a snackbar slide in from the top edge once Android reports that it is shown.
 */
using AndroidX.Transitions;
using Google.Android.Material.Snackbar;

namespace EvdeRio {
	public class TopSnackbarCallback: Snackbar.Callback {
		public override void OnShown(Snackbar sb) {
			base.OnShown(sb);
			Transition slide = new Slide(Android.Views.GravityFlags.Top);
			slide.AddTarget(sb.View);
			// Starting the delayed transition before the visibility change lets the slide animate
			// that change.
			TransitionManager.BeginDelayedTransition(sb.View as Android.Views.ViewGroup, slide);
			sb.View.Visibility = Android.Views.ViewStates.Visible;
		}
	}
}

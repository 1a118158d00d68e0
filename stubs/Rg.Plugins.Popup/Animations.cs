// Stand-in for Rg.Plugins.Popup's animation types that the XAML sets (MoveAnimation, ScaleAnimation): they hold the settings only.
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Enums
{
	public enum MoveAnimationOptions
	{
		Center,
		Left,
		Right,
		Top,
		Bottom
	}
}

namespace Rg.Plugins.Popup.Animations
{
	/// <summary>
	/// Unlike the base in Rg.Plugins.Popup, this base implements no Appearing or Disappearing, so
	/// popups never move.
	/// </summary>
	public abstract class PopupAnimationBase : IPopupAnimation
	{
		public uint DurationIn { get; set; } = 200;
		public uint DurationOut { get; set; } = 200;
		public Easing EasingIn { get; set; } = Easing.Linear;
		public Easing EasingOut { get; set; } = Easing.Linear;
		public bool HasBackgroundAnimation { get; set; } = true;
	}

	public class MoveAnimation : PopupAnimationBase
	{
		public MoveAnimationOptions PositionIn { get; set; }
		public MoveAnimationOptions PositionOut { get; set; }

	}

	public class ScaleAnimation : MoveAnimation
	{
		public double ScaleIn { get; set; } = 0.8;
		public double ScaleOut { get; set; } = 0.8;
	}
}

using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Shapes;

namespace SharedForms.Controls
{
	public partial class ExpressToggleSwitch : ContentView
	{
		public static BindableProperty IsToggledProperty = BindableProperty.Create (
				"IsToggled",
				typeof (bool),
				typeof (ExpressToggleSwitch),
				default (bool),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: ToggledHandler);
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		System.EventHandler<ToggledEventArgs> toggled;


		public static BindableProperty ToggledProperty = BindableProperty.Create (
				"Toggled",
				typeof (EventHandler<ToggledEventArgs>),
				typeof (ExpressToggleSwitch));

		public bool IsToggled
		{ 
			get { return (bool)GetValue(IsToggledProperty); }
			set
			{
				if (IsToggled == value) return;
				SetValue(IsToggledProperty,value);
				OnPropertyChanged("IsToggled");
			}
		}

		public EventHandler<ToggledEventArgs> Toggled
		{
			get { return toggled; }
			set
			{
				if (Equals(this.toggled, value)) return;
				toggled = value;
				OnPropertyChanged("Toggled");
			}
		}

		void OnTapped(object sender, EventArgs e)
		{
			Device.BeginInvokeOnMainThread(() => {
				IsToggled = !IsToggled;
			});
		}

		static void ToggledHandler(BindableObject bindable, object oldValue, object newValue)
		{
			ExpressToggleSwitch toggleSwitch = (ExpressToggleSwitch)bindable;

			toggleSwitch.Animate ((bool)oldValue);
			toggleSwitch.IsToggled = (bool)newValue;

			toggleSwitch?.Toggled?.Invoke (toggleSwitch, new ToggledEventArgs ((bool)newValue));
		}

		void Animate(bool toggleFrom)
		{
			if (!toggleFrom) {
				switchThumb.TranslateTo (28, 0, 200, Easing.Linear);
			}
			else {
				switchThumb.TranslateTo (0, 0, 200, Easing.Linear);
			}
		}

		public ExpressToggleSwitch ()
		{
			InitializeComponent ();
			BindingContext = this;
		}
	}
}

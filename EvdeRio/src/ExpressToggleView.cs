/*
 * Shows an Express on/off switch panel whose colours, status label and next-delivery badge follow
 * ExpressService's ExpressContextEnabled flag. Construction inflates the layout, syncs the switch
 * to the service, and only then hooks the switch and info button, so the first sync does not run
 * the toggle handler. A user toggle restyles the view at once and then calls the service with the
 * switch disabled, and the view reverts to the service state if that call throws. Turning Express
 * on also starts a next-timeslot lookup, whose label text and tint colour are held in static
 * fields shared by every instance.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.Core.View;
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using SharedForms.Controls;
using static SharedForms.Interfaces.FormsHelperMethods;

using Object = Java.Lang.Object;

namespace EvdeRio
{
    /// <summary>
    /// The registered Java name lets XML layouts refer to this view, and layout inflation uses the
    /// two-argument constructor.
    /// </summary>
    [Register("fd.droid.shared.views.ExpressToggleView")]
    public class ExpressToggleView : RelativeLayout
    {
        LayoutInflater inflater;
        RelativeLayout express_container;
        LinearLayout expressSwitchBackground;
        Switch expressSwitch;
        TextView expressText;
        TextView expressStatus;
        Context context;

        /// <summary>
        /// Tinted to show the timeslot lookup: one colour while it is pending, another when a slot
        /// exists, and another when slots are sold out. It is visible only while Express is on.
        /// </summary>
        Button _circleView;
        /// <summary>
        /// Backed by a static field, so every ExpressToggleView reads and writes the same text, and
        /// whichever lookup finishes last sets it for all of them. Assigning the current value does
        /// nothing.
        /// </summary>
        public string NextAvailableTimeslotText
        {
            get { return _nextAvailableTimeslotText; }
            set
            {
                if (value == _nextAvailableTimeslotText)
                    return;

                _nextAvailableTimeslotText = value;
            }
        }
        public static string _nextAvailableTimeslotText;

        /// <summary>
        /// Tint for _circleView, kept in a static field like NextAvailableTimeslotText and so
        /// shared by all instances.
        /// </summary>
        public Color BackgroundColorBtn1
        {
            get { return _backgroundColorBtn1; }
            set
            {
                if (value == _backgroundColorBtn1)
                    return;

                _backgroundColorBtn1 = value;
            }
        }

        public static Color _backgroundColorBtn1;

        TextView nextTimeslotText;
        Button _infoView;
        GetNextAvailableTimeslotResponse nextAvailableTimeslotResponse;
        bool allTimeslotSoldOut;

        public ExpressToggleView(Context context) : base(context)
        {
            this.context = context;
            Initialize();
        }

        public ExpressToggleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            Initialize();
        }

        public ExpressToggleView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.context = context;
            Initialize();
        }

        /// <summary>
        /// Must run before any other member touches the child views. Inflating with attachToRoot
        /// true adds the layout under this view, and the FindViewById calls only find the children
        /// after that.
        /// </summary>
        void Initialize()
        {
            inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.AccountExpressToggleView, this, true);

            express_container = FindViewById<RelativeLayout>(Resource.Id.express_container);
            expressSwitch = FindViewById<Switch>(Resource.Id.express_switch);
            expressSwitchBackground = FindViewById<LinearLayout>(Resource.Id.express_switch_background);
            expressText = FindViewById<TextView>(Resource.Id.express_text);
            expressStatus = FindViewById<TextView>(Resource.Id.express_status);
            _circleView = FindViewById<Button>(Resource.Id.btn_view_clock);
            nextTimeslotText = FindViewById<TextView>(Resource.Id.tv_view_availabe_time);
            _infoView = FindViewById<Button>(Resource.Id.btn_view_more_info);

            // Runs before CheckedChange is subscribed, so setting Checked here does not reach
            // OnExpressSwitchToggled and start a service call.
            SetUpToggleState();

            expressSwitch.CheckedChange += OnExpressSwitchToggled;
            _infoView.Click += HandleInfoButtonClick;
        }

        /// <summary>
        /// The popup push is not awaited, so the click handler returns while the Forms popup page
        /// is being shown.
        /// </summary>
        void HandleInfoButtonClick(object sender, EventArgs e)
        {
            ExpressInfoOverlayPage popup = new ExpressInfoOverlayPage();
            PopupNavigation.Instance.PushAsync(popup);
        }

        public void SetUpToggleState()
        {
            expressSwitch.Checked = ExpressService.Instance.ExpressContextEnabled;

            if (ExpressService.Instance.ExpressContextEnabled)
            {
                LoadViewForOn();
            }
            else
            {
                LoadViewForOff();
            }
        }

        /// <summary>
        /// Pressed tells a finger toggle apart from a programmatic Checked assignment such as the
        /// one in SetUpToggleState. For a user toggle, the colours change first and the service
        /// call follows, so the view already shows the new state while the call is pending.
        /// </summary>
        private async void OnExpressSwitchToggled(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (expressSwitch.Pressed)
            {
                Product.ClearDetailCache();

                if (e.IsChecked)
                {
                    LoadViewForOn();
                }
                else
                {
                    LoadViewForOff();
                }

                // SetExpressContext catches failures from the service call, so an exception from
                // that call does not escape this async void handler.
                await SetExpressContext(e.IsChecked);
            }
            else
            {
                // If this switch hasn't been pressed, then the state was changed when SetUpToggleState was called.  
                // Set the checked state to the correct value without running all this logic a second time.
                expressSwitch.Checked = ExpressService.Instance.ExpressContextEnabled;
            }
        }

        /// <summary>
        /// Restyles the panel for the on state and starts a timeslot lookup.
        /// GetNextAvailableTimeslot is async void, so the lines after it run once the lookup
        /// reaches its first await, not after the lookup finishes.
        /// </summary>
        private void LoadViewForOn()
        {
            expressStatus.Text = "On";
            expressStatus.SetTextColor(Color.White);
            expressStatus.SetTypeface(null, TypefaceStyle.Bold);
            expressText.SetTextColor(Color.White);
            express_container.SetBackgroundColor(Android.Graphics.Color.ParseColor("#038A1E"));

            expressSwitchBackground.SetBackgroundResource(Resource.Drawable.express_switch_background);

            GetNextAvailableTimeslot();
            nextTimeslotText.Visibility = ViewStates.Visible;
            _circleView.Visibility = ViewStates.Visible;
            _infoView.SetTextColor(Android.Graphics.Color.ParseColor("#038A1E"));
            ViewCompat.SetBackgroundTintList(_infoView, Android.Content.Res.ColorStateList.ValueOf(Color.White));
        }

        /// <summary>
        /// Mirrors LoadViewForOn but makes no service call. The badge and label are hidden rather
        /// than cleared, so their old text is still there when the panel turns on again, until a
        /// new lookup replaces it.
        /// </summary>
        private void LoadViewForOff()
        {
            expressStatus.Text = "Off";
            expressStatus.SetTextColor(HelperMethods.GetColor(Resource.Color.expressToggleOff, null));
            expressStatus.SetTypeface(null, TypefaceStyle.Normal);
            expressText.SetTextColor(Android.Graphics.Color.ParseColor("#222222"));
            express_container.SetBackgroundColor(Android.Graphics.Color.ParseColor("#eeeeee"));

            expressSwitchBackground.SetBackgroundResource(Resource.Drawable.express_switch_background_off);
            nextTimeslotText.Visibility = ViewStates.Gone;
            _circleView.Visibility = ViewStates.Gone;
            _infoView.SetTextColor(Color.White);
            ViewCompat.SetBackgroundTintList(_infoView, Android.Content.Res.ColorStateList.ValueOf(Color.Gray));
        }

        /// <summary>
        /// The switch is disabled while the service call runs so repeated taps cannot start
        /// overlapping updates. If the call throws, the view is reset to the service state and the
        /// switch is re-enabled.
        /// </summary>
        private async System.Threading.Tasks.Task SetExpressContext(bool enabled)
        {
            expressSwitch.Enabled = false;
            try
            {
                await ExpressService.Instance.SetExpressContextEnabled(enabled);
            }
            catch (Exception)
            {
                // Reloads Checked and the colours from the service, which undoes the restyle that
                // OnExpressSwitchToggled applied before the call.
                SetUpToggleState();
            }
            finally
            {
                expressSwitch.Enabled = true;
            }
        }

        /// <summary>
        /// Sets a pending tint, awaits TimeSlotService, and then picks the text and tint from the
        /// response. A null response and a null end are both treated as sold out. The label
        /// receives the text only in the final main-thread block.
        /// </summary>
        public async void GetNextAvailableTimeslot()
        {
            NextAvailableTimeslotText = "Processing";

            BackgroundColorBtn1 = Color.Rgb(252, 199, 70);

            ViewCompat.SetBackgroundTintList(_circleView, Android.Content.Res.ColorStateList.ValueOf(BackgroundColorBtn1));

            nextAvailableTimeslotResponse = await TimeSlotService.Instance.GetNextAvailableTimeslot();

            string end = nextAvailableTimeslotResponse?.end;

            if (end != null)
            {
                // The parsed value's Date is compared with the device's local date, so the day
                // changes at local midnight. For example, an end at 9:05 AM on the following day
                // matches the AddDays(1) branch and, in an English culture, gives "By Tomorrow
                // 9:05 AM".
                DateTime nextDeliveryDate = DateTime.Parse(end);

                // Today and tomorrow are named; a later date shows its weekday and date. For
                // example, an end of 3:30 PM today gives "By Today 3:30 PM".
                if (nextDeliveryDate.Date == DateTime.Now.Date)
                {
                    NextAvailableTimeslotText = "By Today " + nextDeliveryDate.ToString("h:mm tt");
                }
                else if (nextDeliveryDate.Date == DateTime.Now.Date.AddDays(1))
                {
                    NextAvailableTimeslotText = "By Tomorrow " + nextDeliveryDate.ToString("h:mm tt");
                }
                else
                {
                    // Dates two or more days ahead, and dates in the past, fall to this weekday
                    // and month/day form.
                    NextAvailableTimeslotText = "By " + nextDeliveryDate.ToString("ddd M/d h:mm tt");
                }

                allTimeslotSoldOut = false;

                BackgroundColorBtn1 = Color.Rgb(95, 176, 103);
                ViewCompat.SetBackgroundTintList(_circleView, Android.Content.Res.ColorStateList.ValueOf(BackgroundColorBtn1));
            }
            else
            {
                NextAvailableTimeslotText = "SOLD OUT";
                allTimeslotSoldOut = true;
                BackgroundColorBtn1 = Color.Rgb(185, 61, 63);
                ViewCompat.SetBackgroundTintList(_circleView, Android.Content.Res.ColorStateList.ValueOf(BackgroundColorBtn1));
            }

            // Moves the label and tint onto the UI thread in case the code after the await resumed
            // on another thread. The static text is read when the block runs, and any exception
            // from the view calls is discarded.
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                try
                {
                    nextTimeslotText.Text = NextAvailableTimeslotText;
                    ViewCompat.SetBackgroundTintList(_circleView, Android.Content.Res.ColorStateList.ValueOf(BackgroundColorBtn1));
                }
                catch (Exception)
                {
                }
            });
        }
    }
}

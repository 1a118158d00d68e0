/*
 * Wraps an inflated layout holding an EditText, a clear button and an error label inside a
 * RelativeLayout, and forwards its public setters to the inner EditText. The control registers
 * itself as the field's text watcher. AfterTextChanged hides the error once there is text. When
 * the field's tag is "PHONE", it also masks a ten-character number or reports an incomplete one. A
 * separate TextChanged handler toggles the clear button, and SetMaxLength installs a filter that
 * makes an accessibility announcement when input is cut.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using Android.Views.InputMethods;
using AndroidX.Core.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;

/// <summary>
///  This enhanced viersion of EdiText can handle Clear Button with few other features
///  like Max Length Reached alert, Custom error message / Required message.
/// </summary>
namespace EvdeRio
{
    [Register("FD.Droid.Shared.ClearableEditText")]
    public class ClearableEditText : RelativeLayout, ITextWatcher
    {
        private LayoutInflater inflater;

        private EditText edit_text;
        private TextView btn_clear;

        private Context context;

        private TextView errorMessage;

        public ClearableEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.context = context;
            initViews();
        }

        public ClearableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            initViews();
        }

        public ClearableEditText(Context context) : base(context)
        {
            this.context = context;
            initViews();
        }
        void initViews()
        {
            inflater = (LayoutInflater)context.GetSystemService(Service.LayoutInflaterService);

            // Inflating with attachToRoot true adds the layout's views as children of this
            // control, which is why the FindViewById calls below find them on this.
            var view = inflater.Inflate(Resource.Layout.clearable_edittext, this, true);
            edit_text = (EditText)FindViewById(Resource.Id.clearable_edittext);
            errorMessage = (TextView)FindViewById(Resource.Id.error_message);
            edit_text.SetTextColor(HelperMethods.GetColor(Resource.Color.text_primary, context));
            btn_clear = (TextView)FindViewById(Resource.Id.clear_str);
            // Registering this object as watcher routes every edit, including SetText and
            // clearText, through AfterTextChanged.
            edit_text.AddTextChangedListener(this);
            btn_clear.Click += delegate { clearText(); };
            btn_clear.Visibility = ViewStates.Gone;
            edit_text.TextChanged += delegate {
                // show the clear button only while there is text.
                if (edit_text.Text.Length > 0)
                    btn_clear.Visibility = ViewStates.Visible;
                else
                    btn_clear.Visibility = ViewStates.Gone;
            };
            // Single-line with the Next action makes the keyboard's action key move focus onward
            // instead of inserting a newline.
            edit_text.SetSingleLine(true);
            edit_text.ImeOptions = ImeAction.Next;
        }

        void clearText()
        {
            // Setting empty text fires the watchers, so the clear button hides again, but a shown
            // error stays because AfterTextChanged only hides it for non-empty text.
            edit_text.Text = "";
        }
        public string Text()
        {
            return edit_text?.Text;
        }
        public void SetText(string text)
        {
            edit_text.Text = text;
        }
        public void SetHint(string hint)
        {
            edit_text.Hint = hint;
        }
        public void Lines(int line)
        {
            edit_text.SetLines(line);
        }

        public void SetHeight(int height)
        {
            // Replaces the field's layout parameters: width always matches the parent and height
            // is the given value in pixels.
            RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, height);
            edit_text.LayoutParameters = layoutParams;
        }

        public void SetMaxLength(int length)
        {
            // SetFilters replaces every filter already on the field, leaving this length filter as
            // the only one.
            edit_text.SetFilters(new IInputFilter[] { new CustomLengthFilter(length, edit_text) });
        }
        public void SetInputType(InputTypes types) {
            edit_text.InputType = types;
        }

        public void SetTextBoxPadding(int left,int top,int right,int bottom) {
            edit_text.SetPadding(left,top,right,bottom);
        }

        public void Visibility(ViewStates state) {
            edit_text.Visibility = state;
        }

        /// <summary>
        /// A tag of "PHONE" switches on the masking and validation in AfterTextChanged.
        /// </summary>
        public void SetTag(string tag) {
            this.edit_text.Tag = tag;
        }

        public void ShowError(string errmsg)
        {
            errorMessage.Text = errmsg;
            errorMessage.Visibility = ViewStates.Visible;
        }

        public void IsRequiredError()
        {
            errorMessage.Text = "Required";
            errorMessage.Visibility = ViewStates.Visible;
        }

        public void HideError()
        {
            errorMessage.Visibility = ViewStates.Gone;
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            
        }
        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
         
        }
        // ignore all callbacks except afterTextChange
        public void AfterTextChanged(IEditable s)
        {
            // Non-empty text clears an earlier error first; empty text leaves any error showing,
            // so a Required message on an empty field persists.
            if (edit_text.Length() > 0)
            {
                HideError();
            }
            if (Convert.ToString(this.edit_text.Tag) == "PHONE")
            {
                string phone = ValidationHelpersAndroid.RemoveSpecialChars(edit_text.Text);
                if (phone != null && phone.Length == 10)
                {
                    // The watcher is detached while the masked text is written so this assignment
                    // does not re-enter AfterTextChanged. For example "5551234567" becomes "(555)
                    // 123-4567", with the cursor moved to its end.
                    edit_text.RemoveTextChangedListener(this);
                    string maskedPhone = String.Format("({0}) {1}-{2}", phone.Substring(0, 3), phone.Substring(3, 3), phone.Substring(6, 4));
                    edit_text.Text = maskedPhone;
                    edit_text.SetSelection(edit_text.Text.Length);
                    edit_text.AddTextChangedListener(this);
                }
                // One to nine characters counts as incomplete. This runs after HideError, so
                // partial input always ends with the error shown.
                if (phone != null && phone.Length < 10 && phone.Length > 0)
                {
                    ShowError("Incomplete phone number (U.S. Only)");
                }
            }
        }
        
        private class CustomLengthFilter : InputFilterLengthFilter
        {
           private EditText editText;
           
            public CustomLengthFilter(int max,EditText editText) : base(max)
            {
                this.editText = editText;
            }

            public override Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
            {
                // The base filter returns null when the edit fits and a shortened or empty
                // sequence when it had to cut it, so non-null means the limit was hit; the result
                // is returned unchanged.
                var result = base.FilterFormatted(source, start, end, dest, dstart, dend);
                if (result != null)
                {
                    MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
#pragma warning disable CS0618 // Type or member is obsolete
                        editText.AnnounceForAccessibility("Maximum Limit Reached");
#pragma warning restore CS0618 // Type or member is obsolete
                    });
                }
               return result;
            }
           
        }
    }
}

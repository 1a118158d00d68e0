/*
 * Holds a checkout response that is supplied when the view is constructed. Its setter is private,
 * so only the constructor assigns it. A change is raised only when the new value differs from the
 * current one.
 */
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class MasterPassV7Button : View
    {
        private MasterPassCheckoutResponseV7 _mpresponse;

        public MasterPassCheckoutResponseV7 mpresponse
        {
            get => _mpresponse;
            private set
            {
                if (Equals(_mpresponse, value)) return;
                _mpresponse = value;
                OnPropertyChanged();
            }
        }

        public MasterPassV7Button(MasterPassCheckoutResponseV7 mpresponse)
        {
            this.mpresponse = mpresponse;
        }
    }
}

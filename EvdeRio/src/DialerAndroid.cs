// The device's phone dialer for the Forms pages (IDialer; absent from the source), through Xamarin.Essentials' PhoneDialer.
using System;
using Shared.Forms.Interfaces;
using Talvador.Core;

[assembly: Xamarin.Forms.Dependency(typeof(EvdeRio.DialerAndroid))]
namespace EvdeRio
{
    public class DialerAndroid : IDialer
    {
        public bool Dial(string number)
        {
            try
            {
                Xamarin.Essentials.PhoneDialer.Open(number);
                return true;
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                return false;
            }
        }
    }
}

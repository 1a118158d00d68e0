/*
 * Subclasses the Xamarin.Forms WebView, adding three public fields with no behavior of their own.
 */
using SharedForms.Views;
using System;
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class WebViewHPF : WebView
    {
        public HPFPage HPFPage;
        public string ChaseURL;
        public string Type;
    }
}

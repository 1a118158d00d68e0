/*
 * Web view that adds a public ResizeWebView action field, which its empty constructor leaves
 * unset.
 */
using System;
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class WebViewFitContent : WebView
    {
        public Action ResizeWebView;
     
        public WebViewFitContent()
        {
   
        }
        

    }
}

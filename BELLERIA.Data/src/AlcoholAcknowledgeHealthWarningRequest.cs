/*
 * Request for acknowledging the alcohol health warning. It has no fields of its own and is routed
 * by its Endpoint attribute under the user's path. Beside it sits a public static string of HTML:
 * a style block, then an image and headed sections of delivery, billing and legal notices about
 * buying alcohol.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/alcohol/acknowledgehealthwarning/")]
    public class AlcoholAcknowledgeHealthWarningRequest : FdRequest
    {
        /// <summary>
        /// The style block sets fonts, colours and padding for h3, body, p and li, with a matching
        /// html background, and the image is scaled to full width. Doubled quotes are how a C#
        /// verbatim string embeds a quote character, so the markup keeps ordinary attribute quotes.
        /// </summary>
        public static string HtmlWarning =
      @"<style type=""text/css"">
    h3 { font-family: 'SanFranciscoText-Semibold'; color:#575860; font-size: 12; text-transform: uppercase; padding-left: 6px;}
	body { background-color: #E1E1E1; margin: 0; padding-right: 45px; padding-bottom: 50px;padding-left: 6px;}
    p { font-family: 'SanFranciscoText-Regular'; font-size: 11; color:#474860; padding-bottom: 6px; padding-left: 6px;}
    li { font-family: 'SanFranciscoText-Regular'; font-size: 11; color:#474860; padding-bottom: 6px; padding-left: 6px;}
    html { background-color: #E1E1E1 }
</style>
<img src=""https://www.evderio.example/media/editorial/site_pages/health_warning_fdw_wine.jpg"" width=""100%"" />
<h3>Hi there!</h3>
<p>When shopping for wines and spirits, we want to make sure you know:</p>
<ul>
    <li>The person receiving the delivery must present identification proving he/she is over the age of 21, and is required to sign an acknowledgment to release the order. (Oh my, has anyone ever told you how young you look?)</li>
    <li>EvdeRio Wines &amp; Spirits and CaltaRo are separate businesses. Because of this, you'll see two different charges on your credit card or checking account when your order contains both alcohol and food. But don't worry - we'll deliver your whole order at once and only charge you a single delivery fee.</li>
    <li>Alcohol cannot be delivered outside of New York State so beer, wine, and spirits will be removed from your cart during checkout if an address outside of New York State is selected for delivery.</li>
    <li>EvdeRio reserves the right not to deliver alcohol to certain buildings.</li>
    <li>If you're in New York, the delivery of wines and spirits may cause high levels of excitement and happiness. It's okay to clap and jump for joy when you receive your order.</li>
</ul>
<h3>GOVERNMENT WARNING</h3>
<p>According to the surgeon general, women shouldn't drink alcohol beverages during pregnancy because of the risk of birth defects.</p>
<h3>WARNING</h3>
<p>No person shall sell or give away any alcoholic beverages to:</p>
<ol>
    <li>Any person under the age of twenty-one (21) years; or</li>
    <li>Any visibly intoxicated person.</li>
</ol>
<h3>PROOF OF AGE</h3>
<p>
It is a violation punishable under the law for any person under the age of twenty-one to present any written evidence of age which is false, fraudulent, or not actually his own for the purpose of attempting to purchase any alcoholic beverage. 
</p>";
    }
}

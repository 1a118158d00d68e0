/*
 * Serves several store-credit bindings from one converter, and the converter parameter picks the
 * branch. The branches give a color from a store code, a signed amount text, receipt visibility,
 * an amount color, and a Choose or Edit label. An unmatched parameter returns null. So does any
 * credit-detail branch whose details or type is null, leaving the binding to fall back to its
 * default.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace Shared.Forms.Converters
{
    public class CRAccountConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result = null;
            string currentParameter = parameter.ToString();
            if (currentParameter.Equals("ViewReceiptClick"))
            {
                // Only the exact code "FD" gets the first color; any other value gets the second.
                result = (value.ToString().Equals("FD"))? Color.FromHex("#408244") : Xamarin.Forms.Color.FromHex("#4F175A");
            }
            else if (currentParameter.Equals("AppendAmount"))
            {
                SelfCreditCreditDetails details = (SelfCreditCreditDetails)value;
                if (details?.Type != null)
                {
                    // Redemptions show as negative, so Amount 12.5 gives "- $12.50", while any
                    // other type gives "$12.50"; the format always keeps two decimals.
                    if (details.Type.Equals("Redemption"))
                    {
                        result = "- $" + details.Amount.ToString("0.00");
                    }
                    else
                    {
                        result = "$" + details.Amount.ToString("0.00");
                    }
                }
            }
            else if (currentParameter.Equals("ShowReceipt"))
            {
                SelfCreditCreditDetails details = (SelfCreditCreditDetails)value;
                if (details?.Type != null)
                {
                    // Receipts are hidden for referral credits or for the store code "FK", and
                    // shown for every other credit.
                    if (details.Type.Equals("Referral Credit") || details.Store.Equals("FK"))
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            else if (currentParameter.Equals("AmountColor"))
            {
                SelfCreditCreditDetails details = (SelfCreditCreditDetails)value;
                if (details?.Type != null)
                {
                    if (details.Type.Equals("Redemption"))
                    {
                        result = Color.FromHex("#808080");
                    }
                    else
                    {
                        result = Color.FromHex("#000000");
                    }
                }
            }
            else if (currentParameter.Equals("ChooseEdit"))
            {
                string issueProduct = (string)value;
                // Text that still contains the placeholder "Select An Order" means nothing is
                // chosen yet, so the label offers Choose; any other text offers Edit.
                if (!issueProduct.Contains("Select An Order"))
                {
                    result = "Edit";
                }
                else {
                    result = "Choose";
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

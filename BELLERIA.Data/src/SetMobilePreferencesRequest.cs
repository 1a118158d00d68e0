/*
 * Request carrying a mobile number and three notification settings held as Y/N strings, with bool
 * views that convert through RequestTranslatorExtensions.
 */
using System.Runtime.Serialization;
using Talvador.Core;
using SQLite;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/setmobilepreferences/", HttpMethod.Get, HttpMethod = HttpMethod.Post)]
    [DataContract]
    public class SetMobilePreferencesRequest : FdRequest
    {
        /// <summary>
        /// Under data-contract serialization, only the four string members are written, each under
        /// the snake_case name given here.
        /// </summary>
        [DataMember(Name = "mobile_number")]
        public string MobileNumber { get; set; }
        [DataMember(Name = "order_notices")]
        public string OrderNotices { get; set; }
        [DataMember(Name = "order_exceptions")]
        public string OrderExceptions { get; set; }
        [DataMember(Name = "offers")]
        public string Offers { get; set; }

        /// <summary>
        /// Ignore, from SQLite, keeps the bool views out of table mapping. Each view reads and
        /// writes the same string field, so setting either form changes both.
        /// </summary>
        [Ignore]
        public bool OrderNoticesAsBool
        {
            get
            {
                return RequestTranslatorExtensions.FromYNString(OrderNotices);
            }
            set
            {
                OrderNotices = RequestTranslatorExtensions.ToYNString(value);
            }
        }

        [Ignore]
        public bool OrderExceptionsAsBool
        {
            get
            {
                return RequestTranslatorExtensions.FromYNString(OrderExceptions);
            }
            set
            {
                OrderExceptions = RequestTranslatorExtensions.ToYNString(value);
            }
        }

        [Ignore]
        public bool OffersAsBool
        {
            get
            {
                return RequestTranslatorExtensions.FromYNString(Offers);
            }
            set
            {
                Offers = RequestTranslatorExtensions.ToYNString(value);
            }
        }
    }
}

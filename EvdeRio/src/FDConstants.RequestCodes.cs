/*
 * Holds app-wide constants: one intent and preference key string, plus integer codes used to start
 * activities and to report their results.
 */
namespace EvdeRio
{
    public static class FDConstants
    {
        // Intent and Preference keys
        public const string SHOULD_LOAD_BAG = "load_bag";

        /// <summary>
        /// NEW_INTENT stands apart at 1. Every other code runs consecutively from 100 to 132 with
        /// no gaps or repeats, so a handler can switch on any of them without ambiguity.
        /// </summary>
        public const int NEW_INTENT = 1;
        public const int START_LOGINACTIVITY_FROM_SHOP = 100;
        /// <summary>
        /// Login result codes share the request-code range, so a new code should take the next
        /// unused value, 133, and never reuse a number already listed.
        /// </summary>
        public const int RESULT_LOGIN_SUCCESS = 101;
        public const int RESULT_LOGIN_FAILURE = 102;
        public const int START_SHOPACTIVITY = 103;
        public const int START_LOGINACTIVITY_FROM_CART = 104;
        public const int START_PICKLIST_ACTIVITY = 105;
        public const int START_LOGINACTIVITY_FROM_SEARCH = 106;
        public const int START_LOGINACTIVITY_FROM_MAIN = 107;
        public const int START_LOGINACTIVITY_FROM_ME = 108;
        public const int START_LOGINACTIVITY_FROM_PDP = 109;
        public const int START_MASTERPASS_CHECKOUT_ACTIVITY = 110;
        public const int START_LOGINACTIVITY_FROM_DP = 111;
        public const int START_WISMO_ACTIVITY = 112;
        public const int START_LOGINACTIVITY_FROM_HOME = 113;
        public const int UPDATE_CHECKOUT_DATA = 114;
        public const int ORDER_CONFIRMED = 115;
        public const int START_REFINEACTIVITY = 116;
        public const int START_CHECKOUTACTIVITY = 117;
        public const int TIMESLOT_RESERVATION = 118;
        public const int TIMESLOT_RESERVATION_CONFIRMED = 119;
        public const int DELIVERY_PASS = 120;
        public const int DELIVERY_PASS_SUCCESS = 121;
        public const int CREDIT_REQUEST = 122;
        public const int MYSTOREACTIVITY = 123;
        public const int PENDING_ORDERS_ACTIVITY = 124;
        public const int DP_CHECKOUT_FROM_ME = 125;
        public const int START_HELP_ACTIVITY = 126;
        public const int HPF_ACTIVITY = 127;
        public const int CARD_IO_ACTIVITY = 128;
        public const int START_LOGINACTIVITY_FROM_DONATION = 129;
        public const int START_SEARCHACTIVITY = 130;
        public const int START_SHOPFROMORDERACTIVITY = 131;
        public const int START_PRODUCTDETAILACTIVITY = 132;
    }
}

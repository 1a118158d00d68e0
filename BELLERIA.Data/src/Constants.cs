/*
 * Enumerations for item availability, cart view and line states, summary layout, alcohol and card
 * types, bank accounts, stock errors and business platforms.
 */
namespace BELLERIA.Data
{
    public enum AvailableEnum
    {
        Available,
        Discontinued,
        OutOfSeason,
        TemporarilyUnavailable,
    }

    /// <summary>
    /// Empty is member zero, so an unset CartViewState reads as Empty.
    /// </summary>
    public enum CartViewState
    {
        Empty,
        Default,
        Edit,
        GiftPromoCode,
        ConfirmDeleteSelected,
        ConfirmDeleteAll
    }

    public enum CartSummaryViewLayout
    {
        Expand,
        RightAlign
    }

    public enum CartLineItemViewState
    {
        Default,
        CartEdit,
        EditQuantity,
        ZeroQuantity
    }

    public enum AlcoholType
    {
        None,
        Beer,
        WineSpirits
    }

    /// <summary>
    /// Unknown is first, so a default CCType value is Unknown.
    /// </summary>
    public enum CCType
    {
        Unknown,
        Mastercard,
        Visa,
        Amex,
        Discover,
    }

    public enum BankAccountType
    {
        C,
        S
    }

    public enum ATPErrorType
    {
        OutOfStock,
        PartialAvailability
    }

    public enum BusinessPlatformType
    {
        FDX,
        FDR
    }
}

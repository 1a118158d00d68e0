/*
 * Where a payment method comes from: the user or a named wallet or card.
 */
namespace BELLERIA.Data
{
	public enum PaymentMethodSource
	{
		User, MasterPass, PayPal, Venmo, GiftCard, GooglePay
	}
}

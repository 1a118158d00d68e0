/*
 * Client token response adding a request token and its type to PayPalResponse.
 */
namespace BELLERIA.Data
{
    public class PayPalGetClientTokenResponse : PayPalResponse
    {
        public string RequestToken { get; set; }
        public string TokenType { get; set; }
    }
}

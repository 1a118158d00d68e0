/*
 * Payment tokenizer contract: initialize with a client token, then tokenize PayPal or Venmo,
 * receiving strings or events.
 */
using System;
using System.Threading.Tasks;

namespace SharedForms.Interfaces
{
    public interface IPayService
    {
        event EventHandler<string> OnTokenizationSuccessful;
        event EventHandler<string> OnTokenizationError;
        Task<bool> InitializeAsync(string clientToken);
        Task<string> TokenizePayPal();
        Task<string> TokenizeVenmo();
    }
}

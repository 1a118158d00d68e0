/*
 * Payment subclass adding type, token type and value strings.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class PayPalPaymentMethod : Payment
    {
        public string Type { get; set; }
        public string TokenType { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Puts Name and MaskedAccountNumber on two lines joined by "\n"; a null part becomes an
        /// empty line.
        /// </summary>
        public string ToSummary()
        {
            return String.Format("{0}\n{1}", this.Name,this.MaskedAccountNumber);
        }
    }
}

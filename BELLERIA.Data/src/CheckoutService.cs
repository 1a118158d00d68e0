/*
 * Fetches the order review from the API client singleton; when the response has no errors or
 * carries an ERR_ORDER_MINIMUM error, it copies the cart, payment method and reservation window
 * into the cart, payment and time-slot singletons before returning it.
 */
using Talvador.Core;
using System;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class CheckoutService
    {
        public static readonly CheckoutService Instance = new CheckoutService();

        public async Task<ReviewOrderDetailResponse> ReviewOrderDetail(bool IsDelPassCart = false)
        {
            var response = await FdApiClient.Instance.GetResponse<ReviewOrderDetailResponse>(new ReviewOrderDetailRequest { DlvPassCart = IsDelPassCart });

            if (response.HasErrors == false || response.Errors.ContainsKey("ERR_ORDER_MINIMUM"))
            {
                CartService.Instance._cachedCartDetail = response?.CartDetail;
                PaymentService.Instance.CurrentPayment = response?.PaymentMethod;
                TimeSlotService.Instance.UpdateOneTimeReservationDetail(response?.ReservationTimeRange, response?.ReservationDateTime);
            }

            return response;
        }
    }
}

/*
 * Sends the contact-us requests through the shared FdApiClient Instance. The constructor is
 * public, so more instances can exist, though none of them holds state.
 */
using System.Threading.Tasks;

namespace BELLERIA.Data.Services
{
    public class ContactUsService
    {
        public static readonly ContactUsService Instance = new ContactUsService();

        public ContactUsService()
        {  
        }

        public async Task<FdResponse> SendMessage(ContactUsSendRequest request)
        {
            return await FdApiClient.Instance.GetResponse<FdResponse>(request);
        }

        public async Task<ContactUsGetOptionsResponse> ContactInit()
        {
           return await FdApiClient.Instance.GetResponse<ContactUsGetOptionsResponse>(new ContactUsGetOptionsRequest());
        }
    }
}

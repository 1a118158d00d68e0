/*
 * Carries the single feed page returned for a FeedRequest.
 */
namespace BELLERIA.Data
{
    public class FeedResponse : FdResponse
    {
        public FeedPage Page;
    }
}

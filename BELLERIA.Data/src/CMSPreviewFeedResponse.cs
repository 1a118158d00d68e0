/*
 * Response for the home page feed that holds a single FeedPage.
 */
namespace BELLERIA.Data
{
    public class CMSPreviewFeedResponse : FdResponse
    {
        public FeedPage Page;
    }
}

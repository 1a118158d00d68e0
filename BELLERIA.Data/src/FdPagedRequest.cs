/*
 * Extends the base request with Page and Max values, defaulting to 1 and 1000.
 */
namespace BELLERIA.Data
{
    public class FdPagedRequest : FdRequest
    {
        public FdPagedRequest()
        {
            this.Page = 1;
            this.Max = 1000;
        }

        public int Page { get; set; }
        public int Max { get; set; }
    }
}

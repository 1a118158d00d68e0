namespace BELLERIA.Data
{
    /// <summary>
    /// A response to a GetExpressCalloutRequest.
    /// </summary>
    public class GetExpressCalloutResponse : FdResponse
    {
        /// <summary>
        /// Header and body are meant for display when ShowExpressCallout is true.
        /// </summary>
        public bool ShowExpressCallout { get; set; }
        public string ExpressCalloutHeader { get; set; }
        public string ExpressCalloutBody { get; set; }
    }
}

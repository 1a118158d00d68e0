/*
 * A POST request carrying one feature id as a public field, not a property.
 */
using Talvador.Core;
namespace BELLERIA.Data
{
    [Endpoint(ApiRoutes.ViewedFeatureImpressions,HttpMethod.Post)]
    public class ViewedFeatureImpressionsRequest: FdRequest
    {
        public string FeatureId;
    }
}

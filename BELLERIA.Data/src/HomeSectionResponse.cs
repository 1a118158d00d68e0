/*
 * A response whose CompleteConfig joins each config entry to its section in Data by ModuleId.
 */
using System.Collections.Generic;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class HomeSectionResponse : FdResponse
    {
        public Dictionary<string, HomeSection> Data { get; set; }

        public List<HomeDetail> Config { get; set; }

        public List<HomeDetail> CompleteConfig
        {
            get
            {
                var config = Config;
                if (Data != null)
                {
                    // Each ModuleId must be a key in Data, or the indexer throws
                    // KeyNotFoundException. The entries in Config are changed in place, not
                    // copied.
                    config.Each(obj => obj.HomeSection = Data[obj.ModuleId]);
                    config.Each(obj => obj.Products = Data[obj.ModuleId].Products);
                    config.Each(obj => obj.AdProducts = Data[obj.ModuleId].AdProducts);
                }
                return config;
            }
        }
    }
}

/*
 * Holds one section title and the line items listed under it.
 */
using System.Collections.Generic;
using BELLERIA.Data;

namespace EvdeRio {
    public class FDRShopOrderDataList {
        public string SectionTitle { get; set; }

        public List<LineItem> LineItems { get; set; }
    }
}

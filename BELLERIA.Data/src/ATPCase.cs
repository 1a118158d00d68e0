/*
 * Pairs a cart line item with its replacement info to describe a stock shortfall. The constructor
 * copies the line's product configuration, the available quantity is read through from the
 * replacement item, and the error type is derived from that quantity.
 */
using Talvador;
using BELLERIA.Data;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class ATPCase
	{
        public ProductConfiguration ProductConfiguration { get; }
        public ReplaceLineItem ReplaceLineItem;
        /// <summary>
        /// Read live from ReplaceLineItem on each access, so ReplaceLineItem must be non-null
        /// whenever this or ATPErrorType is read.
        /// </summary>
        public decimal AvailableQuantity => ReplaceLineItem.AvailableQuantity;
        public decimal ResolvedQuantity { get; set; }

        public LineItem CurrentLineItem;
        
		public List<ProductConfiguration> ReplacementRows = new List<ProductConfiguration>();

        /// <summary>
        /// Zero or a negative quantity means OutOfStock; any positive amount, such as 2 units,
        /// means PartialAvailability.
        /// </summary>
        public ATPErrorType ATPErrorType => AvailableQuantity <= 0
            ? ATPErrorType.OutOfStock
            : ATPErrorType.PartialAvailability;
        
        /// <summary>
        /// currentLineItem must be non-null, since its ProductConfiguration is read here.
        /// </summary>
        public ATPCase(LineItem currentLineItem, ReplaceLineItem replaceLineItem)
        {
            CurrentLineItem = currentLineItem;
            ProductConfiguration = currentLineItem.ProductConfiguration;
            ReplaceLineItem = replaceLineItem;
        }
	}
}

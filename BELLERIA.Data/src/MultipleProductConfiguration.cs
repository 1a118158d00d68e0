/*
 * Groups several product configurations, totals their quantity, and prices them either at one
 * shared price or per configuration. It relays each member's QuantityChanged through its own
 * event, subscribing when a configuration is added or the whole list is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELLERIA.Data
{
    public class MultipleProductConfiguration
    {
        public event Action QuantityChanged;

        private List<ProductConfiguration> configurations = new List<ProductConfiguration>();
        public List<ProductConfiguration> Configurations
        {
            get
            {
                return configurations;
            }
            set
            {
                configurations = value;

                foreach (var config in configurations)
                {
                    config.QuantityChanged += () => QuantityChanged?.Invoke();
                }
            }
        }

        public void AddConfiguration(ProductConfiguration newConfig)
        {
            newConfig.QuantityChanged += () => QuantityChanged?.Invoke();
            configurations.Add(newConfig);
        }

        public void RemoveConfiguration(ProductConfiguration oldConfig)
        {
            configurations.Remove(oldConfig);
        }

        public decimal Quantity
        {
            get
            {
                // An empty list sums to 0.
                return configurations.Sum(config => config.Quantity);
            }
        }

        /// <summary>
        /// Prices every unit at the first configuration's product price: quantities 2 and 3 with a
        /// first price of 4 give 20. Returns null when that price is null, and First throws on an
        /// empty list.
        /// </summary>
        public decimal? CalcGroupScaleTotalPrice()
        {
            Product prod = configurations.First().CachedProduct;
            decimal quantity = this.Quantity;
            decimal? price = prod.CurrentPrice;
            return price == null ? (decimal?)null : quantity * (decimal)price;
        }

        /// <summary>
        /// An empty list gives 0. A single null price makes the nullable sum null, and it stays
        /// null.
        /// </summary>
        public decimal? CalcBundleTotalPrice()
        {
            decimal? result = 0;
            foreach (var config in configurations)
            {
                result += (config.CachedProduct.CurrentPrice * config.Quantity);
            }
            return result;
        }
    }
}

using System.Collections.Generic;

namespace SensorSPTools.Model
{
    /// <summary>
    /// The product list, as Product/ProductConfig.json holds it.
    /// </summary>
    public class ProductInfo
    {
        public List<ProdectType> prodectType { get; set; }
    }
}

using System.Collections.Generic;

namespace SensorSPTools.Model
{
    /// <summary>
    /// One sensor product: its names, its image, its broadcast address (hex text), its settings
    /// (slaveAddr, baud_rate) and its measured variables.
    /// </summary>
    public class ProdectType
    {
        public string ProductName { get; set; }

        public string ProductNameEn { get; set; }

        public string ImageName { get; set; }

        public string BroadAddr { get; set; }

        public List<ConfigParams> configParams { get; set; }

        public List<Variable> variables { get; set; }
    }
}

using System.Collections.Generic;

namespace SensorSPTools.Model
{
    /// <summary>
    /// A setting of the sensor: RwMode "2" means it can be written; the function codes and the
    /// register are hex text. Range is "min:max" for slaveAddr, and "raw:baud" entries for
    /// baud_rate, one of them ending in ":default".
    /// </summary>
    public class ConfigParams
    {
        public string Name { get; set; }

        public string RwMode { get; set; }

        public string FunctionCodeR { get; set; }

        public string FunctionCodeW { get; set; }

        public string RegisterStartAddr { get; set; }

        public List<string> Range { get; set; }
    }
}

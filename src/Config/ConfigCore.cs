using System.Collections.Generic;

namespace SensorSPTools.Config
{
    /// <summary>
    /// The settings: Lang "false" means English, anything else Chinese; PollInterval lists the
    /// polling intervals offered, in seconds.
    /// </summary>
    public class ConfigCore
    {
        public string Lang { get; set; }

        public List<string> PollInterval { get; set; }
    }
}

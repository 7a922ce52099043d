using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SensorSPTools.Config
{
    /// <summary>
    /// Reads and saves the settings in Config/Config.json. The work runs on the thread pool, so a
    /// caller on the UI thread may wait on the result.
    /// </summary>
    public class ConfigHelper
    {
        private static readonly string ConfigPath = Path.Combine("Config", "Config.json");
        private static readonly object fileLock = new object();

        public Task<ConfigCore> GetConfigCoreAsync()
        {
            return Task.Run(() => Read());
        }

        public Task SaveLangConfigAsync(string lang)
        {
            return Task.Run(() =>
            {
                lock (fileLock)
                {
                    ConfigCore config = Read();
                    config.Lang = lang;
                    File.WriteAllText(ConfigPath, JsonConvert.SerializeObject(config, Formatting.Indented));
                }
            });
        }

        private static ConfigCore Read()
        {
            lock (fileLock)
            {
                return JsonConvert.DeserializeObject<ConfigCore>(File.ReadAllText(ConfigPath));
            }
        }
    }
}

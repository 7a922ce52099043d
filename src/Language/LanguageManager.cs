using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SensorSPTools.Language
{
    /// <summary>
    /// The texts of the program in Chinese and English, from Language/Language.json: each key holds
    /// its Chinese text first, then its English one.
    /// </summary>
    public class LanguageManager
    {
        public static LanguageManager intance;

        private Dictionary<string, string[]> texts = new Dictionary<string, string[]>();

        public void langInit()
        {
            texts = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(File.ReadAllText(Path.Combine("Language", "Language.json")));
        }

        /// <summary>
        /// The text of the key in the language that frmMain.zhFlag selects.
        /// </summary>
        public string AllLangFun(string key)
        {
            return texts[key][frmMain.zhFlag ? 0 : 1];
        }
    }
}

/*
 * Local settings read from JSON text, where the JsonProperty attributes rather than the field
 * names decide the key names. FromString builds an instance through Newtonsoft deserialization.
 */
using Newtonsoft.Json;

namespace Spot.Common
{
    public class LocalConfig
    {
        public const string FILENAME = "config.json";

        [JsonProperty(PropertyName = "channel")]
        public string Channel;

        [JsonProperty(PropertyName = "flavor")]
        public string Flavor;

        [JsonProperty(PropertyName = "elpurigi")]
        public bool Debug;

        [JsonProperty(PropertyName = "shadow_url")]
        public string ShadowUrl;

        [JsonProperty(PropertyName = "exchange_on_premise_version")]
        public int? ExchangeOnPremiseVersion;

        [JsonProperty(PropertyName = "testing_mode")]
        public bool TestingMode;

        /// <summary>
        /// Field initializers survive deserialization, so a config without this key keeps 1439.0,
        /// and one without load_system_apps keeps true. Fields with no initializer fall back to
        /// null, false or zero when their key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "compressedMaxlayout")]
        public double CompressedMaxlayout = 1439.0;

        [JsonProperty(PropertyName = "load_system_apps")]
        public bool LoadSystemApps = true;

        [JsonProperty(PropertyName = "language")]
        public string Language;

        [JsonProperty(PropertyName = "appsLauncherTimerRetries")]
        public int AppsLauncherTimerRetries;

        [JsonProperty(PropertyName = "force_single_window")]
        public bool ForceSingleWindow;

        public static LocalConfig FromString(string serializedValue)
        {
            return JsonConvert.DeserializeObject<LocalConfig>(serializedValue);
        }
    }
}

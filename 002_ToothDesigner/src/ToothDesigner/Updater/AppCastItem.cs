/*
 * One entry of the JSON update feed, mapped by Json.NET from hyphenated keys. download-url,
 * latest-version and open-url must be present and non-null or deserialization throws. mandatory
 * may be missing but not null, and changelog is optional.
 */
using Newtonsoft.Json;

namespace ToothDesigner.Updater
{
    internal class AppCastItem
    {
        [JsonProperty(PropertyName = "download-url", Required = Required.Always)]
        public string DownloadUrl { get; set; }

        [JsonProperty(PropertyName = "changelog", Required = Required.Default)]
        public string ChangeLog { get; set; }

        [JsonProperty(PropertyName = "latest-version", Required = Required.Always)]
        public string LatestVersion { get; set; }

        [JsonProperty(PropertyName = "mandatory", Required = Required.DisallowNull)]
        public bool MandatoryUpdate { get; set; }

        [JsonProperty(PropertyName = "open-url", Required = Required.Always)]
        public string OpenUrl { get; set; }
    }
}

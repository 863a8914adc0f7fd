/*
 * Maps docker compose label keys onto properties through JsonProperty, because the keys contain
 * dots and cannot be C# names. Used by NetworkDetail.Labels.
 */
using Newtonsoft.Json;



namespace LinuxParser.Dockers.Models
{
    public class Labels
    {
        [JsonProperty(PropertyName = "com.docker.compose.network")]
        public string ComposeNetwork { get; set; }

        [JsonProperty(PropertyName = "com.docker.compose.project")]
        public string ComposeProject { get; set; }

       [JsonProperty(PropertyName= "com.docker.compose.version")]
        public string ComposeVersion { get; set; }
    }
}

/*
 * Maps the stop-session reply: a user uid and a status kept as text, not a number.
 */
using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    public class GmSaleSessionStopResponseModel: GmBaseModel
    {
        [JsonProperty("uid")]
        public string UID { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}

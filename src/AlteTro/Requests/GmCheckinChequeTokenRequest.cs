/*
 * Builds a checkinChequeToken request under "2.0" with a token and an opts JObject; the JObject is
 * stored by reference in the dictionary, not copied.
 */
using System.Collections.Generic;
using AlteTro.Models;
using Newtonsoft.Json.Linq;

namespace AlteTro.Requests
{
    public class GmCheckinChequeTokenRequest : GmNetBase<GmBaseModel>
    {
        public GmCheckinChequeTokenRequest(string token, JObject opts)
        {
            var request = new Dictionary<string, object>
            {
                {"token", token},
                {"opts", opts}
            };
            Configure("2.0", "checkinChequeToken", request);
        }
    }
}

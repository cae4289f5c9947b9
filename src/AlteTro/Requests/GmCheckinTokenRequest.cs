/*
 * Builds a checkinToken request under "2.0" from a token, adding history only when asked for.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmCheckinTokenRequest : GmNetBase<GmBaseModel>
    {
        public GmCheckinTokenRequest(string token, bool history)
        {
            Dictionary<string, object> request = new Dictionary<string,object>
            {
                {"token", token}
            };
            // history goes in as the number 1; false omits the key rather than sending 0.
            if (history) request.Add("history", 1);
            Configure("2.0", "checkinToken", request);
        }
    }
}

/*
 * Builds a checkinPhone request under "2.0" from a phone and PIN, with an optional history flag.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmCheckinPhoneRequest : GmNetBase<GmBaseModel>
    {
        public GmCheckinPhoneRequest(string phone, string pin, bool history)
        {
            Dictionary<string, object> request = new Dictionary<string,object>
            {
                {"phone", phone},
                {"pin", pin}
            };
            // When history is false the key is left out entirely rather than sent as 0.
            if (history) request.Add("history", 1);
            Configure("2.0", "checkinPhone", request);
        }
    }
}

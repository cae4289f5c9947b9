/*
 * Builds a clientInventory request under "2.0" from a token and an optional PIN.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmClientInventoryRequest : GmNetBase<GmBaseModel>
    {
        public GmClientInventoryRequest(string token, string pin)
        {
            Dictionary<string, object> request = new Dictionary<string,object>
            {
                {"token", token},
                {"history", 0}
            };
            // history is always 0 here, unlike the checkin requests; pin is added only when
            // non-empty, so null and "" both omit it.
            if (!string.IsNullOrEmpty(pin)) request.Add("pin", pin);
            Configure("2.0", "clientInventory", request);
        }
    }
}

/*
 * Builds a saleSessionStart request under "2.0" from a uid and an optional PIN, typed to
 * GmSaleSessionStartResponseModel.
 */
using System.Collections.Generic;
using AlteTro.Models.Responses;

namespace AlteTro.Requests
{
    public class GmSaleSessionStartRequest : GmNetBase<GmSaleSessionStartResponseModel>
    {
        public GmSaleSessionStartRequest(string uid, string pin)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"uid", uid}
            };
            // pin is added only when non-empty, so null and "" both omit the key.
            if (!string.IsNullOrEmpty(pin)) request.Add("pin", pin);
            Configure("2.0", "saleSessionStart", request);
        }
    }
}

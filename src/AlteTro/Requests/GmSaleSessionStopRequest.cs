/*
 * Builds a saleSessionStop request under "2.0"; unlike saleSessionStart, pin is always sent, even
 * when null or empty.
 */
using System.Collections.Generic;
using AlteTro.Models.Responses;

namespace AlteTro.Requests
{
    public class GmSaleSessionStopRequest : GmNetBase<GmSaleSessionStopResponseModel>
    {
        public GmSaleSessionStopRequest(string uid, string pin)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"uid", uid},
                {"pin", pin}
            };
            Configure("2.0", "saleSessionStop", request);
        }
    }
}

/*
 * Builds a giftTransEnd request under "1.0", unlike most of these requests which use "2.0", with
 * transactionToken as its only parameter.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmGiftTransEndRequest : GmNetBase<GmBaseModel>
    {
        public GmGiftTransEndRequest(string transactionToken)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"transactionToken", transactionToken}
            };
            Configure("1.0", "giftTransEnd", request);
        }
    }
}

/*
 * Builds a giftTransBegin request under "1.0" from a gift number and an optional expiry date
 * string.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmGiftTransBeginRequest : GmNetBase<GmBaseModel>
    {
        public GmGiftTransBeginRequest(string number, string expiryDate)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"giftNumber", number}
            };
            // giftExpiry is left out when expiryDate is null or empty; otherwise the text is
            // passed on unparsed.
            if(!string.IsNullOrEmpty(expiryDate)) request.Add("giftExpiry", expiryDate);
            Configure("1.0", "giftTransBegin", request);
        }
    }
}

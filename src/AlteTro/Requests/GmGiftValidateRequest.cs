/*
 * Builds a giftValidate request under "1.0" from a gift number and an optional expiry date string.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmGiftValidateRequest : GmNetBase<GmBaseModel>
    {
        public GmGiftValidateRequest(string number, string expiryDate)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"giftNumber", number}
            };

            // An empty or null expiryDate omits giftExpiry; any other text is sent as given,
            // unchecked.
            if (!string.IsNullOrEmpty(expiryDate)) request.Add("giftExpiry", expiryDate);

            Configure("1.0", "giftValidate", request);
        }
    }
}

/*
 * Builds a giftActivate request under "2.0", sending a whole list of gift numbers under the
 * singular key giftNumber.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmGiftActivateRequest : GmNetBase<GmBaseModel>
    {
        public GmGiftActivateRequest(List<string> giftNumber)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"giftNumber", giftNumber}
            };

            Configure("2.0", "giftActivate", request);
        }
    }
}

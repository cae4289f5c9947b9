/*
 * Builds a salePIN request under "2.0" with uid as its only parameter, typed to
 * GmSalePinResponseModel.
 */
using System.Collections.Generic;
using AlteTro.Models.Responses;

namespace AlteTro.Requests
{
    public class GmSalePinRequest : GmNetBase<GmSalePinResponseModel>
    {
        public GmSalePinRequest(string uid)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"uid", uid}
            };
            Configure("2.0", "salePIN", request);
        }
    }
}

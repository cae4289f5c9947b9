/*
 * Builds a POSProfile request under "2.0" with no parameters, typed to GmPosProfileResponseModel.
 */
using System.Collections.Generic;
using AlteTro.Models.Responses;

namespace AlteTro.Requests
{
    public class GmPosProfileRequest : GmNetBase<GmPosProfileResponseModel>
    {
        public GmPosProfileRequest()
        {
            Configure("2.0", "POSProfile", new Dictionary<string,object>());
        }
    }
}

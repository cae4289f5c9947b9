/*
 * Builds a personalShift request under "2.0" with an empty parameter dictionary, typed to
 * GmPersonalShiftResponseModel.
 */
using System.Collections.Generic;
using AlteTro.Models.Responses;

namespace AlteTro.Requests
{
    public class GmPersonalShiftRequest : GmNetBase<GmPersonalShiftResponseModel>
    {
        public GmPersonalShiftRequest()
        {
            Configure("2.0", "personalShift", new Dictionary<string,object>());
        }
    }
}

/*
 * Builds a userProfile request under "2.0" with uid as its only parameter, typed to the plain
 * GmBaseModel response.
 */
using AlteTro.Models;

using System.Collections.Generic;

namespace AlteTro.Requests
{
    public class GmUserProfileRequest : GmNetBase<GmBaseModel>
    {
        public GmUserProfileRequest(string uid)
        {
            var request = new Dictionary<string, object>
            {
                {"uid", uid}
            };
            Configure("2.0", "userProfile", request);
        }
    }
}

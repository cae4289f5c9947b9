/*
 * Sends the token as the only parameter of a bindGuest request, configured with "2.0" and a plain
 * GmBaseModel response.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmBindGuestRequest : GmNetBase<GmBaseModel>
    {
        public GmBindGuestRequest(string token)
        {
            Dictionary<string, object> request = new Dictionary<string,object>
            {
                {"token", token}
            };
            Configure("2.0", "bindGuest", request);
        }
    }
}

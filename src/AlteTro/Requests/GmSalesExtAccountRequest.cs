/*
 * Builds a salesExtAccount request under "2.0" from an id, a login and a phone, typed to
 * GmSalesExtAccountResponseModel.
 */
using System.Collections.Generic;
using AlteTro.Models.Responses;


namespace AlteTro.Requests
{
    public class GmSalesExtAccountRequest : GmNetBase<GmSalesExtAccountResponseModel>
    {
        public GmSalesExtAccountRequest(string id, string login, string phone)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"id", id},
                {"login", login}
            };
            var parameters = new Dictionary<string, object>
            {
                {"phone", phone}
            };

            // phone sits in a nested params dictionary rather than at top level, giving a shape of
            // id, login and params containing phone.
            request.Add("params", parameters);
            Configure("2.0", "salesExtAccount", request);
        }
    }
}

/*
 * Builds a bindToken request under "2.0" carrying token and phone; both keys are always added,
 * even for null or empty values.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmBindTokenRequest : GmNetBase<GmBaseModel>
    {
        public GmBindTokenRequest(string token, string phone)
        {
            var request = new Dictionary<string,object>
            {
                {"token", token},
                {"phone", phone}
            };
            Configure("2.0", "bindToken", request);
        }
    }
}

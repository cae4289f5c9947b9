/*
 * Builds a partnerRegister request under "2.0" where login is always sent and name, phone and
 * email are optional.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmPartnerRegisterRequest : GmNetBase<GmBaseModel>
    {
        public GmPartnerRegisterRequest(string login, string name, string phone, string email)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"login", login}
            };
            // Each optional field is added only if non-empty, so null and "" both leave the key
            // out; login has no such check and is sent even when null.
            if (!string.IsNullOrEmpty(name)) request.Add("name", name);
            if (!string.IsNullOrEmpty(phone)) request.Add("phone", phone);
            if (!string.IsNullOrEmpty(email)) request.Add("email", email);

            Configure("2.0", "partnerRegister", request);
        }
    }
}

/*
 * Builds a salesRegister request under "2.0", passing phone and name inline to Configure; both
 * keys are always sent.
 */
using AlteTro.Models;
using System.Collections.Generic;

namespace AlteTro.Requests
{
    public class GmSalesRegisterRequest : GmNetBase<GmBaseModel>
    {
        public GmSalesRegisterRequest(string phone, string name)
        {
            Configure("2.0", "salesRegister", new Dictionary<string, object>
                {
                    { "phone", phone },
                    { "name", name }
                });
        }
    }
}

/*
 * Builds a clientProfileSave request under "2.0" that sends a phone with a JArray of data; the
 * array is stored as given and its contents are not checked here.
 */
using System.Collections.Generic;
using AlteTro.Models;

using Newtonsoft.Json.Linq;

namespace AlteTro.Requests
{
    public class GmClientProfileSaveRequest : GmNetBase<GmBaseModel>
    {
        public GmClientProfileSaveRequest(string phone, JArray data)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"phone", phone},
                {"data", data},
            };
            Configure("2.0", "clientProfileSave", request);
        }
    }
}

using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmUserAuthRequest : GmNetBase<GmBaseModel>
    {
        /// <summary>
        /// Авторизация кассира или продавца по токену
        /// </summary>
        /// <param name="uid"> id авторизованного кассира или продавца </param>
        /// <param name="token"> Токен для авторизации </param>
        public GmUserAuthRequest(string uid, string token)
        {
            // uid and token are both always sent; the reply is parsed only as a GmBaseModel.
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"uid", uid},
                {"token", token}
            };
            Configure("2.0", "userAuth", request);
        }
    }
}

using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmGetPinRequest : GmNetBase<GmBaseModel>
    {
        /// <summary>
        /// Запрос кода для подтверждении операций по платежному средству
        /// </summary>
        /// <param name="phone"> Телефон для авторизации </param>
        public GmGetPinRequest(string phone)
        {
            Dictionary<string, object> request = new Dictionary<string,object>
            {
                {"phone", phone}
            };
            // Only the phone goes into the payload; the reply is parsed as a plain GmBaseModel.
            Configure("2.0", "getPIN", request);
        }
    }
}

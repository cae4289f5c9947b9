/*
 * Builds a bonusSpend request under "2.0" with a token and an amount, which stays an integer in
 * the parameters rather than text.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmBonusSpendRequest : GmNetBase<GmBaseModel>
    {
        public GmBonusSpendRequest(string token, int amount)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"token", token},
                {"amount", amount}
            };
            Configure("2.0", "bonusSpend", request);
        }
    }
}

/*
 * Same shape as giftTransEnd: a giftTransUndo request under "1.0" whose only parameter is
 * transactionToken, always added even when null.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmGiftTransUndoRequest : GmNetBase<GmBaseModel>
    {
        public GmGiftTransUndoRequest(string transactionToken)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"transactionToken", transactionToken}
            };

            Configure("1.0", "giftTransUndo", request);
        }
    }
}

/*
 * Sends free text as a reportIssue request under "0.0", the only one here with that string.
 */
using System.Collections.Generic;
using AlteTro.Models;

namespace AlteTro.Requests
{
    public class GmErrorReportRequest : GmNetBase<GmBaseModel>
    {
        public GmErrorReportRequest(string text)
        {
            Dictionary<string, object> request = new Dictionary<string,object>
            {
                {"text", text}
            };
            Configure("0.0", "reportIssue", request);
            // Error reporting is switched off for this request alone, after Configure has set it
            // up.
            SetErrorReporting(false);
        }
    }
}

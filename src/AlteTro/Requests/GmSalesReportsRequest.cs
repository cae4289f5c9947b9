/*
 * Builds a salesReports request under "2.0" from an id and a uid, with optional report settings.
 * When settings are given, GmSalesReportParams is turned into a params JObject holding a period
 * word and a one-element range array. Dates become dd.MM.yyyy text through formatDate, with the
 * end date stamped to the last second of its day.
 */
using System;
using System.Collections.Generic;
using AlteTro.Models.Responses;
using Newtonsoft.Json.Linq;

namespace AlteTro.Requests
{
    /// <summary>
    /// Only Day and Month exist; the request maps them to "day" and "month".
    /// </summary>
    public enum GmSalesReportPeriodTypes
    {
        Day, Month
    }

    public class GmSalesReportParams
    {
        public GmSalesReportPeriodTypes Period;
        public DateTime RangeFrom;
        public DateTime RangeTo;

        /// <summary>
        /// Defaults to a daily report from now to now in local time; after formatting, both ends
        /// fall on the same day, from its date to 23:59:59.
        /// </summary>
        public GmSalesReportParams()
        {
            Period = GmSalesReportPeriodTypes.Day;
            RangeFrom = DateTime.Now;
            RangeTo = DateTime.Now;
        }
    }


    public class GmSalesReportsRequest : GmNetBase<GmSalesReportsResponseModel>
    {
        public GmSalesReportsRequest(string id, string uid, GmSalesReportParams parameters = null)
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                {"id", id},
                {"uid", uid}
            };

            // Without parameters the params key is left out altogether, not sent empty.
            if (parameters != null)
            {
                JToken paramsObj = new JObject();

                // Any value other than Day, including an out-of-range cast, produces "month".
                if (parameters.Period == GmSalesReportPeriodTypes.Day)
                {
                    paramsObj["period"] = "day";
                }
                else
                {
                    paramsObj["period"] = "month";
                }

                JObject range = new JObject();

                // from is date only while to gets 23:59:59, so equal dates still cover that whole
                // day.
                range["from"] = formatDate(parameters.RangeFrom, false);
                range["to"] = formatDate(parameters.RangeTo, true);
                range["type"] = "basic";

                // A single range is still wrapped in a JArray, typed "basic".
                JArray ranges = new JArray();
                ranges.Add(range);
                paramsObj["range"] = ranges;

                request.Add("params", paramsObj);
            }

            Configure("2.0", "salesReports", request);
        }

        /// <summary>
        /// Formats with a fixed dd.MM.yyyy pattern whose dots are literal; day 5 of month 3 gives
        /// "05.03." plus the four-digit year, and addHours appends " 23:59:59".
        /// </summary>
        private string formatDate(DateTime date, bool addHours)
        {
            string str = date.ToString("dd.MM.yyyy");
            if (addHours)
            {
                return str + " 23:59:59";
            }
            return str;
        }
    }
}

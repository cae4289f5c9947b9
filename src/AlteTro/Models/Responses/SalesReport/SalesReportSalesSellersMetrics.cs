/*
 * Seller metric row with the same JSON keys and property types as SalesReportSalesCommon, read
 * through Json.NET attributes mapping idx, qty and the others.
 */
using Newtonsoft.Json;

namespace AlteTro.Models.Responses.SalesReport
{
    public class SalesReportSalesSellersMetrics
    {
        [JsonProperty("idx")]
        public string Index { get; set; }
        
        [JsonProperty("order")]
        public int Order { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("fact")]
        public double Fact { get; set; }

        [JsonProperty("plan")]
        public double Plan { get; set; }

        [JsonProperty("qty")]
        public double Quantity { get; set; }

        /// <summary>
        /// Like fact, plan and qty, this defaults to zero, here NotSet, when the key is absent from
        /// the JSON.
        /// </summary>
        [JsonProperty("datatype")]
        public GmDataType Datatype { get; set; }
    }
}

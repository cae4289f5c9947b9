/*
 * Maps a sales report reply whose data.basic object groups the plan, KPI, sellers and trade points
 * sections, each typed from SalesReport.
 */
using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    public class GmSalesReportsResponseModel: GmBaseModel
    {
        [JsonProperty("data")]
        public SalesReportData Data { get; set; }
    }

    public class SalesReportData {
        /// <summary>
        /// Reaching these sections needs two null checks, since Data or Basic stays null when its
        /// key is missing from the JSON.
        /// </summary>
        [JsonProperty("basic")]
        public SalesReportBasic Basic { get; set; }
    }

    public class SalesReportBasic {
        [JsonProperty("plan")]
        public SalesReport.SalesReportsPlanModel Plan { get; set; }

        [JsonProperty("kpi")]
        public SalesReport.SalesReportKpiModel Kpi { get; set; }

        [JsonProperty("sellers")]
        public SalesReport.SalesReportSellersModel Sellers { get; set; }

        [JsonProperty("tradepoints")]
        public SalesReport.SalesReportTradePointsModel TradePoints { get; set; }

    }
}

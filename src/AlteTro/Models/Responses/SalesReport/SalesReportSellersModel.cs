/*
 * Holds a sellers sales report read from JSON by Newtonsoft.Json: a top object with one entry per
 * period, and each entry has a name, a list of common rows and a list of per-seller rows with
 * their own metric lists. The objects have no logic; each property binds to the JSON key in its
 * attribute, and keys missing from the input leave the property null.
 */
namespace AlteTro.Models.Responses.SalesReport
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Only day, week and month are mapped here; with default settings other period keys in the
    /// JSON are ignored, and absent periods stay null.
    /// </summary>
    public class SalesReportSellersModel
    {
        private SalesReportsSellersData day;
        private SalesReportsSellersData week;
        private SalesReportsSellersData month;

        [JsonProperty("day")]
        public SalesReportsSellersData Day
        {
            get { return this.day; }

            set { this.day = value; }
        }

        [JsonProperty("week")]
        public SalesReportsSellersData Week
        {
            get { return this.week; }

            set { this.week = value; }
        }

        [JsonProperty("month")]
        public SalesReportsSellersData Month
        {
            get { return this.month; }

            set { this.month = value; }
        }
    }

    public class SalesReportsSellersData
    {
        private string name;
        private List<SalesReportSalesCommon> common;
        private List<SalesReportSalesSellers> sellers;

        [JsonProperty("name")]
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        [JsonProperty("common")]
        public List<SalesReportSalesCommon> Common
        {
            get { return this.common; }

            set { this.common = value; }
        }

        [JsonProperty("sellers")]
        public List<SalesReportSalesSellers> Sellers
        {
            get { return this.sellers; }

            set { this.sellers = value; }
        }
    }

    /// <summary>
    /// Id is typed as a string, so a numeric id in the JSON is read as its text; Metrics stays
    /// null, not empty, when its key is missing.
    /// </summary>
    public class SalesReportSalesSellers
    {
        private string id;
        private string name;
        private List<SalesReportSalesSellersMetrics> metrics;

        [JsonProperty("id")]
        public string Id
        {
            get { return this.id; }

            set { this.id = value; }
        }

        [JsonProperty("name")]
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        [JsonProperty("metrics")]
        public List<SalesReportSalesSellersMetrics> Metrics
        {
            get { return this.metrics; }

            set { this.metrics = value; }
        }
    }
}

/*
 * Maps a trade points sales report read from JSON into a tree: one section per period from hour to
 * year, each with a name and a list of common entries, and each entry with its own list of numeric
 * metric rows. Newtonsoft.Json fills the tree from the top down by the keys in the attributes; a
 * level the JSON leaves out stays null, and a missing number stays 0.
 */
namespace AlteTro.Models.Responses.SalesReport
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Unlike the sellers model, this one also has hour and year sections; each is independent, so
    /// callers must check every period for null before reading it.
    /// </summary>
    public class SalesReportTradePointsModel
    {
        private SalesReportTradePointsData hour;
        private SalesReportTradePointsData day;
        private SalesReportTradePointsData week;
        private SalesReportTradePointsData month;
        private SalesReportTradePointsData year;

        [JsonProperty("hour")]
        public SalesReportTradePointsData Hour
        {
            get { return this.hour; }

            set { this.hour = value; }
        }

        [JsonProperty("day")]
        public SalesReportTradePointsData Day
        {
            get { return this.day; }

            set { this.day = value; }
        }

        [JsonProperty("week")]
        public SalesReportTradePointsData Week
        {
            get { return this.week; }

            set { this.week = value; }
        }

        [JsonProperty("month")]
        public SalesReportTradePointsData Month
        {
            get { return this.month; }

            set { this.month = value; }
        }

        [JsonProperty("year")]
        public SalesReportTradePointsData Year
        {
            get { return this.year; }

            set { this.year = value; }
        }
    }

    public class SalesReportTradePointsData
    {
        private string name;
        private List<SalesReportTradePointsCommon> common;

        [JsonProperty("name")]
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        [JsonProperty("common")]
        public List<SalesReportTradePointsCommon> Common
        {
            get { return this.common; }

            set { this.common = value; }
        }
    }

    public class SalesReportTradePointsCommon
    {
        private int id;
        private string name;
        private int calc;
        private CommonColor color;
        private List<SalesReportTradePointsMetrics> metrics;

        /// <summary>
        /// Id and This are int, so a JSON null in either key makes deserialization throw, while a
        /// missing key leaves 0.
        /// </summary>
        [JsonProperty("id")]
        public int Id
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

        /// <summary>
        /// The JSON key "this" binds to the property This and is stored in the field calc; renaming
        /// the field or the property is harmless, but changing the key string breaks the binding.
        /// </summary>
        [JsonProperty("this")]
        public int This
        {
            get { return this.calc; }

            set { this.calc = value; }
        }

        [JsonProperty("color")]
        public CommonColor Color
        {
            get { return this.color; }

            set { this.color = value; }
        }

        [JsonProperty("metrics")]
        public List<SalesReportTradePointsMetrics> Metrics
        {
            get { return this.metrics; }

            set { this.metrics = value; }
        }
    }

    /// <summary>
    /// Metric rows keep their own order value, but list position comes from the JSON array, so any
    /// sorting by Order is up to the reader.
    /// </summary>
    public class SalesReportTradePointsMetrics
    {
        private string index;
        private int order;
        private double rate;
        private string label;
        private double fact;
        private double plan;
        private double quantity;
        private GmDataType datatype;

        /// <summary>
        /// The short JSON keys idx and qty map to Index and Quantity, so those attribute strings
        /// must match the input keys exactly as written.
        /// </summary>
        [JsonProperty("idx")]
        public string Index
        {
            get { return this.index; }

            set { this.index = value; }
        }

        [JsonProperty("order")]
        public int Order
        {
            get { return this.order; }

            set { this.order = value; }
        }

        /// <summary>
        /// Rate, fact, plan and quantity are doubles, so an integer such as 3 in the JSON is read
        /// as 3.0, and fractional values keep their digits.
        /// </summary>
        [JsonProperty("rate")]
        public double Rate
        {
            get { return this.rate; }

            set { this.rate = value; }
        }

        [JsonProperty("label")]
        public string Label
        {
            get { return this.label; }

            set { this.label = value; }
        }

        [JsonProperty("fact")]
        public double Fact
        {
            get { return this.fact; }

            set { this.fact = value; }
        }

        [JsonProperty("plan")]
        public double Plan
        {
            get { return this.plan; }

            set { this.plan = value; }
        }

        [JsonProperty("qty")]
        public double Quantity
        {
            get { return this.quantity; }

            set { this.quantity = value; }
        }

        [JsonProperty("datatype")]
        public GmDataType Datatype
        {
            get { return this.datatype; }

            set { this.datatype = value; }
        }
    }
}

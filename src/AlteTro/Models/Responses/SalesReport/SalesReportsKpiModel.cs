/*
 * Maps a KPI sales report read from JSON: one section per period from hour to year, each with a
 * cheque count, a date string and a list of rule rows. Each rule row carries plan, fact, count and
 * prediction figures with their grouping and ordering values. Newtonsoft.Json binds each property
 * through its attribute key. Nothing here computes or checks values, so any relation between the
 * plan, fact and prediction figures is left to the code that reads them.
 */
namespace AlteTro.Models.Responses.SalesReport
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Each period section is optional in the input; a missing one leaves its property null rather
    /// than an empty section.
    /// </summary>
    public class SalesReportKpiModel
    {
        private SalesReportsKpiData hour;
        private SalesReportsKpiData day;
        private SalesReportsKpiData week;
        private SalesReportsKpiData month;
        private SalesReportsKpiData year;

        [JsonProperty("hour")]
        public SalesReportsKpiData Hour
        {
            get { return this.hour; }

            set { this.hour = value; }
        }

        [JsonProperty("day")]
        public SalesReportsKpiData Day
        {
            get { return this.day; }

            set { this.day = value; }
        }

        [JsonProperty("week")]
        public SalesReportsKpiData Week
        {
            get { return this.week; }

            set { this.week = value; }
        }

        [JsonProperty("month")]
        public SalesReportsKpiData Month
        {
            get { return this.month; }

            set { this.month = value; }
        }

        [JsonProperty("year")]
        public SalesReportsKpiData Year
        {
            get { return this.year; }

            set { this.year = value; }
        }
    }

    public class SalesReportsKpiData
    {
        private long chequeCount;
        private List<SalesReportsKpiDataRule> rules;
        private string date;

        /// <summary>
        /// ChequeCount is a long, so counts above the int range still fit; a JSON null here throws,
        /// and a missing key leaves 0.
        /// </summary>
        [JsonProperty("chequeCount")]
        public long ChequeCount
        {
            get { return this.chequeCount; }

            set { this.chequeCount = value; }
        }

        [JsonProperty(propertyName: "rules")]
        public List<SalesReportsKpiDataRule> Rules
        {
            get { return this.rules; }

            set { this.rules = value; }
        }

        /// <summary>
        /// Date is typed as a string, so no DateTime conversion or format checking happens in this
        /// class.
        /// </summary>
        [JsonProperty("date")]
        public string Date
        {
            get { return this.date; }

            set { this.date = value; }
        }

    }

    /// <summary>
    /// Rule rows carry many flat figures with lowercase JSON keys such as cpacount and sellfact;
    /// the attribute strings, not the property names, decide the binding, so renaming a property is
    /// safe but editing a key string is not.
    /// </summary>
    public class SalesReportsKpiDataRule
    {
        private string x;
        private string rid;
        private int type;
        private long parentId;
        private int period;
        private double cpaCount;
        private double sellFact;
        private double cpaFact;
        private long group;
        private double cpaPlan;
        private double corrPlan;
        private double sellPlan;
        private int order;
        private double cpaPredict;
        private GmDataType datatype;

        [JsonProperty("x")]
        public string X
        {
            get { return this.x; }

            set { this.x = value; }
        }

        [JsonProperty("rid")]
        public string Rid
        {
            get { return this.rid; }

            set { this.rid = value; }
        }

        /// <summary>
        /// Type, Period and Order are int, and ParentId and Group are long; a JSON null in any of
        /// them makes deserialization throw, and a missing key leaves 0.
        /// </summary>
        [JsonProperty("type")]
        public int Type
        {
            get { return this.type; }

            set { this.type = value; }
        }

        [JsonProperty("parentId")]
        public long ParentId
        {
            get { return this.parentId; }

            set { this.parentId = value; }
        }

        [JsonProperty("period")]
        public int Period
        {
            get { return this.period; }

            set { this.period = value; }
        }

        /// <summary>
        /// All cpa and sell figures are doubles, so a JSON value of 12 arrives as 12.0, and a
        /// missing one arrives as 0.0, which cannot be told apart from a real zero.
        /// </summary>
        [JsonProperty("cpacount")]
        public double CpaCount
        {
            get { return this.cpaCount; }

            set { this.cpaCount = value; }
        }

        [JsonProperty("sellfact")]
        public double SellFact
        {
            get { return this.sellFact; }

            set { this.sellFact = value; }
        }

        [JsonProperty("cpafact")]
        public double CpaFact
        {
            get { return this.cpaFact; }

            set { this.cpaFact = value; }
        }

        [JsonProperty("group")]
        public long Group
        {
            get { return this.group; }

            set { this.group = value; }
        }

        [JsonProperty("cpaplan")]
        public double CpaPlan
        {
            get { return this.cpaPlan; }

            set { this.cpaPlan = value; }
        }

        [JsonProperty("corrplan")]
        public double CorrPlan
        {
            get { return this.corrPlan; }

            set { this.corrPlan = value; }
        }

        [JsonProperty("sellplan")]
        public double SellPlan
        {
            get { return this.sellPlan; }

            set { this.sellPlan = value; }
        }

        [JsonProperty("order")]
        public int Order
        {
            get { return this.order; }

            set { this.order = value; }
        }

        [JsonProperty("cpapredict")]
        public double CpaPredict
        {
            get { return this.cpaPredict; }

            set { this.cpaPredict = value; }
        }

        [JsonProperty("datatype")]
        public GmDataType Datatype
        {
            get { return this.datatype; }

            set { this.datatype = value; }
        }
    }
}

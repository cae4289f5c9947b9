/*
 * Maps a sales plan report read from JSON: one section per period from hour to year, each holding
 * a plan total and a fact total with a list of per-seller plan and fact rows keyed by a uid
 * string. Newtonsoft.Json fills the objects through the attribute keys. No totals are summed or
 * compared here, so section figures and seller figures are each taken as the input gives them.
 */
namespace AlteTro.Models.Responses.SalesReport
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class SalesReportsPlanModel
    {
        private SalesReportsPlanData hour;
        private SalesReportsPlanData day;
        private SalesReportsPlanData week;
        private SalesReportsPlanData month;
        private SalesReportsPlanData year;

        [JsonProperty("hour")]
        public SalesReportsPlanData Hour
        {
            get { return this.hour; }

            set { this.hour = value; }
        }

        [JsonProperty("day")]
        public SalesReportsPlanData Day
        {
            get { return this.day; }

            set { this.day = value; }
        }

        [JsonProperty("week")]
        public SalesReportsPlanData Week
        {
            get { return this.week; }

            set { this.week = value; }
        }

        [JsonProperty("month")]
        public SalesReportsPlanData Month
        {
            get { return this.month; }

            set { this.month = value; }
        }

        [JsonProperty("year")]
        public SalesReportsPlanData Year
        {
            get { return this.year; }

            set { this.year = value; }
        }
    }

    public class SalesReportsPlanData
    {
        private string x;
        private double plan;
        private double fact;
        private List<SalesReportPlanSellers> sellers;

        [JsonProperty("x")]
        public string X
        {
            get { return this.x; }

            set { this.x = value; }
        }

        /// <summary>
        /// Plan and Fact are doubles that default to 0.0 when the key is missing, so a section with
        /// no data reads as zero plan and zero fact.
        /// </summary>
        [JsonProperty("plan")]
        public double Plan
        {
            get { return this.plan; }

            set { this.plan = value; }
        }

        [JsonProperty("fact")]
        public double Fact
        {
            get { return this.fact; }

            set { this.fact = value; }
        }

        /// <summary>
        /// Sellers stays null when the key is absent and is an empty list for an empty array, so
        /// loops over it need a null check.
        /// </summary>
        [JsonProperty("sellers")]
        public List<SalesReportPlanSellers> Sellers
        {
            get { return this.sellers; }

            set { this.sellers = value; }
        }
    }

    public class SalesReportPlanSellers
    {
        private double plan;
        private double fact;
        private string name;
        private string uid;

        [JsonProperty("plan")]
        public double Plan
        {
            get { return this.plan; }

            set { this.plan = value; }
        }

        [JsonProperty("fact")]
        public double Fact
        {
            get { return this.fact; }

            set { this.fact = value; }
        }

        [JsonProperty("name")]
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        /// <summary>
        /// Uid is typed as a string, so a numeric id in the JSON is read as its text.
        /// </summary>
        [JsonProperty("uid")]
        public string Uid
        {
            get { return this.uid; }

            set { this.uid = value; }
        }
    }
}

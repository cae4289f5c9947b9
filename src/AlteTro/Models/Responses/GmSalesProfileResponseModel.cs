/*
 * Describes the JSON reply holding a sales profile: user details, plan and fact targets, NPS
 * figures, balance, session and a last check value. Each nested class binds its keys through
 * JsonProperty. Absent keys leave objects null and numbers zero.
 */
using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    public class GmSalesProfileResponseModel: GmBaseModel {
        [JsonProperty("user")]
        public SalesProfileUser User { get; set; }

        [JsonProperty("plan")]
        public SalesProfilePlan Plan { get; set; }

        [JsonProperty("fact")]
        public SalesProfileFact Fact { get; set; }

        [JsonProperty("nps")]
        public SalesProfileNPS NPS { get; set; }

        [JsonProperty("balance")]
        public SalesProfileBalance Balance { get; set; }

        [JsonProperty("session")]
        public SalesProfileSession Session { get; set; }

        /// <summary>
        /// Read straight into a long, so values beyond the int range still bind.
        /// </summary>
        [JsonProperty("lastCheck")]
        public long LastCheck { get; set; }
    }

    public class SalesProfileUser {
        [JsonProperty("uid")]
        public string UID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("pic")]
        public string Pic { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }
    }

    public class SalesProfilePlan {
        [JsonProperty("day")]
        public double Day { get; set; }

        [JsonProperty("week")]
        public double Week { get; set; }

        [JsonProperty("month")]
        public double Month { get; set; }
    }

    public class SalesProfileFact {
        [JsonProperty("day")]
        public double Day { get; set; }

        [JsonProperty("week")]
        public double Week { get; set; }

        [JsonProperty("month")]
        public double Month { get; set; }
    }

    public class SalesProfileNPS {
        [JsonProperty("average")]
        public double Average { get; set; }

        [JsonProperty("complaints")]
        public double Complaints { get; set; }

        [JsonProperty("count")]
        public double Count { get; set; }
    }

    /// <summary>
    /// Only the total key is mapped here. A got key like the one the sale session start reply
    /// carries would be skipped under default deserializer settings.
    /// </summary>
    public class SalesProfileBalance {
        [JsonProperty("total")]
        public double Total { get; set; }
    }

    /// <summary>
    /// SID is text here but a long in SaleSessionStartSession, so code moving an id between the two
    /// must convert it.
    /// </summary>
    public class SalesProfileSession {
        [JsonProperty("sid")]
        public string SID { get; set; }

        [JsonProperty("ttl")]
        public long TTL { get; set; }
    }
}

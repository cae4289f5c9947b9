/*
 * Describes the JSON reply to starting a sale session, with one nested object per top-level key:
 * user, balance, plan, fact, nps and session. These classes mirror the ones in
 * GmSalesProfileResponseModel but are separate types. A key missing from the reply leaves its
 * object property null or its number at zero.
 */
using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    public class GmSaleSessionStartResponseModel: GmBaseModel
    {
        [JsonProperty("user")]
        public SaleSessionStartUser User { get; set; }

        [JsonProperty("balance")]
        public SaleSessionStartBalance Balance { get; set; }

        [JsonProperty("plan")]
        public SaleSessionStartPlan Plan { get; set; }

        [JsonProperty("fact")]
        public SaleSessionStartFact Fact { get; set; }

        [JsonProperty("nps")]
        public SaleSessionStartNPS NPS { get; set; }

        [JsonProperty("session")]
        public SaleSessionStartSession Session { get; set; }
    }

    public class SaleSessionStartUser {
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

    /// <summary>
    /// Unlike SalesProfileBalance, this balance carries a got value next to the total.
    /// </summary>
    public class SaleSessionStartBalance {
        [JsonProperty("total")]
        public double Total { get; set; }

        [JsonProperty("got")]
        public double Got { get; set; }
    }

    /// <summary>
    /// Plan and fact share the day, week and month keys. Each is a double, so both integer and
    /// fractional JSON numbers bind.
    /// </summary>
    public class SaleSessionStartPlan {
        [JsonProperty("day")]
        public double Day { get; set; }

        [JsonProperty("week")]
        public double Week { get; set; }

        [JsonProperty("month")]
        public double Month { get; set; }
    }

    public class SaleSessionStartFact {
        [JsonProperty("day")]
        public double Day { get; set; }

        [JsonProperty("week")]
        public double Week { get; set; }

        [JsonProperty("month")]
        public double Month { get; set; }
    }

    public class SaleSessionStartNPS {
        [JsonProperty("average")]
        public double Average { get; set; }

        [JsonProperty("complaints")]
        public double Complaints { get; set; }

        [JsonProperty("count")]
        public double Count { get; set; }
    }

    /// <summary>
    /// SID is a long here, while SalesProfileSession keeps it as a string, so code passing an id
    /// between the two replies must convert it.
    /// </summary>
    public class SaleSessionStartSession {
        [JsonProperty("sid")]
        public long SID { get; set; }

        [JsonProperty("ttl")]
        public long TTL { get; set; }
    }
}

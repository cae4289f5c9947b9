namespace AlteTro.Models.Responses {
    using Newtonsoft.Json;

    /// <summary>
    ///     Model for GmSaleExtAccount Response
    /// </summary>
    public class GmSalesExtAccountResponseModel : GmBaseModel
    {
        /// <summary>
        ///     Gift Code UID
        /// </summary>
        [JsonProperty("uid")]
        public string UID { get; set; }

        /// <summary>
        ///      Email
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        [JsonProperty("phone")]
        public string phone { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}

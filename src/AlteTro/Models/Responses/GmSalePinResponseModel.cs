namespace AlteTro.Models.Responses {
    using Newtonsoft.Json;

    /// <summary>
    ///     Model for GmSalePin Response
    /// </summary>
    public class GmSalePinResponseModel : GmBaseModel
    {
        /// <summary>
        ///     Gift Code UID
        /// </summary>
        [JsonProperty("uid")]
        public string UID { get; set; }
    }
}

using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    /// <summary>
    /// PersonalShiftSession
    /// </summary>
    public class PersonalShiftSession
    {
        /// <summary>
        /// Active
        /// </summary>
        public static readonly int Status_Active = 1;

        /// <summary>
        ///  Finished
        /// </summary>
        public static readonly int Status_Finished = 20;

        /// <summary>
        ///   Expired
        /// </summary>
        public static readonly int Status_Expired = 10;

        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Start
        /// </summary>
        [JsonProperty("start")]
        public long Start { get; set; }

        /// <summary>
        /// Stop
        /// </summary>
        [JsonProperty("stop")]
        public long Stop { get; set; }
    }
}

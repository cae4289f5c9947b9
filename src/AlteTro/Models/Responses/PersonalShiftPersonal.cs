using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    /// <summary>
    /// PersonalShiftPersonal
    /// </summary>
    public class PersonalShiftPersonal
    {
        /// <summary>
        /// UID
        /// </summary>
        [JsonProperty("uid")]
        public string UID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        [JsonProperty("login")]
        public string Login { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// Role
        /// </summary>
        [JsonProperty("role")]
        public string Role { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// When
        /// </summary>
        [JsonProperty("when")]
        public string When { get; set; }

        /// <summary>
        /// Session
        /// </summary>
        [JsonProperty("session")]
        public PersonalShiftSession Session { get; set; }
    }
}

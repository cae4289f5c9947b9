using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    /// <summary>
    ///     GmPersonalShiftResponseModel
    /// </summary>
    public class GmPersonalShiftResponseModel : GmBaseModel
    {
        /// <summary>
        /// List of personal
        /// </summary>
        [JsonProperty("personal")]
        public List<PersonalShiftPersonal> Personal { get; set; }
    }
}

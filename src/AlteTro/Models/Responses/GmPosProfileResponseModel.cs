/*
 * Holds a profile reply read from JSON by Newtonsoft.Json: nested shop, support, show and staff
 * objects plus scalar settings, each bound to its JSON key through JsonProperty. It extends
 * GmBaseModel, so any members declared there are filled from the same document.
 */
using System.Collections.Generic;
using AlteTro.Models;
using Newtonsoft.Json;

namespace AlteTro.Models.Responses
{
    public class GmPosProfileResponseModel: GmBaseModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("lang")]
        public string Lang { get; set; }

        [JsonProperty("shop")]
        public PosProfileShop Shop { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("mankey")]
        public string ManKey { get; set; }

        [JsonProperty("manpin")]
        public string ManPin { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("generalMode")]
        public string GeneralMode { get; set; }

        [JsonProperty("support")]
        public PosProfileSupport Support { get; set; }


        [JsonProperty("show")]
        public PosProfileShow Show { get; set; }
        

        /// <summary>
        /// Kept as a long so that numeric timestamps beyond the int range still bind.
        /// </summary>
        [JsonProperty("ts")]
        public long TimeStamp { get; set; }

        [JsonProperty("chequepicker")]
        public int ChequePicker { get; set; }


        /// <summary>
        /// Flags like this one arrive as 0/1 numbers. IntBooleanConverter turns 1 into true and
        /// writes true back as 1, so serialized output stays numeric.
        /// </summary>
        [JsonProperty("kkmgui")]
        [JsonConverter(typeof(IntBooleanConverter))]
        public bool KKMGui { get; set; }


        [JsonProperty("bonususe")]
        [JsonConverter(typeof(IntBooleanConverter))]
        public bool BonusUse { get; set; }

        [JsonProperty("loyaltyenable")]
        [JsonConverter(typeof(IntBooleanConverter))]
        public bool LoyaltyEnable { get; set; }

        [JsonProperty("chequebindtimeout")]
        public int ChequeBindTimeout { get; set; }

        [JsonProperty("enableClientRegister")]
        [JsonConverter(typeof(IntBooleanConverter))]
        public bool EnableClientRegister { get; set; }

        /// <summary>
        /// Stays null when the JSON has no personal key, because the deserializer only sets
        /// properties whose keys are present.
        /// </summary>
        [JsonProperty("personal")]
        public List<PosProfilePersonal> Personal { get; set; }

        [JsonProperty("muxer")]
        public int Muxer { get; set; }
    }
}

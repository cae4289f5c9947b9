/*
 * Holds profile data read from or written to JSON with Newtonsoft.Json. It defines four
 * independent classes: a shop, support contacts, a "show" link with a version, and a person. Each
 * class exposes read/write properties over private fields. The JsonProperty attributes fix each
 * property's JSON key, so renaming a C# property keeps the wire format, but editing an attribute
 * string changes it. No setter validates or copies, so values are kept exactly as parsed. Keys
 * missing from the JSON leave fields at their defaults.
 */
namespace AlteTro.Models.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class PosProfileShop
    {
        private string name;
        private string bannerURL;
        private string city;
        /// <summary>
        /// This stays null when the JSON has no "addresses" key. The getter returns the same list
        /// object, so a caller that adds or removes entries changes this shop's data.
        /// </summary>
        private List<string> addresses;

        [JsonProperty("name")]
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        [JsonProperty("bannerURL")]
        public string BannerURL
        {
            get { return this.bannerURL; }

            set { this.bannerURL = value; }
        }

        [JsonProperty("city")]
        public string City
        {
            get { return this.city; }

            set { this.city = value; }
        }

        [JsonProperty("addresses")]
        public List<string> Addresses
        {
            get { return this.addresses; }

            set { this.addresses = value; }
        }
    }
    public class PosProfileSupport
    {
        private string voicePhone;
        private string smsPhone;
        private string email;

        [JsonProperty("voicePhone")]
        public string VoicePhone
        {
            get { return this.voicePhone; }

            set { this.voicePhone = value; }
        }

        /// <summary>
        /// This key starts with capitals, unlike the camelCase keys around it, and serialization
        /// writes "SMSPhone" exactly as spelled.
        /// </summary>
        [JsonProperty("SMSPhone")]
        public string SMSPhone
        {
            get { return this.smsPhone; }

            set { this.smsPhone = value; }
        }

        [JsonProperty("email")]
        public string Email
        {
            get { return this.email; }

            set { this.email = value; }
        }
    }
    public class PosProfileShow
    {
        private string url;
        private int version;

        [JsonProperty("url")]
        public string URL
        {
            get { return this.url; }

            set { this.url = value; }
        }

        /// <summary>
        /// The JSON key is the single letter "v", not "version". Because the type is int, a missing
        /// key leaves 0 rather than null.
        /// </summary>
        [JsonProperty("v")]
        public int Version
        {
            get { return this.version; }

            set { this.version = value; }
        }
    }
    public class PosProfilePersonal
    {
        private string name;
        private string uid;
        private string login;
        private string phone;
        /// <summary>
        /// The token is kept and returned as the raw string from the JSON, with no trimming or
        /// checks.
        /// </summary>
        private string token;
        private string role;

        [JsonProperty("name")]
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        [JsonProperty("uid")]
        public string UID
        {
            get { return this.uid; }

            set { this.uid = value; }
        }

        [JsonProperty("login")]
        public string Login
        {
            get { return this.login; }
            
            set { this.login = value; }
        }

        [JsonProperty("phone")]
        public string Phone
        {
            get { return this.phone; }

            set { this.phone = value; }
        }

        [JsonProperty("token")]
        public string Token
        {
            get { return this.token; }

            set { this.token = value; }
        }

        [JsonProperty("role")]
        public string Role
        {
            get { return this.role; }

            set { this.role = value; }
        }
    }
}

namespace AlteTro
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Json query for invoking AlteTro method
    /// </summary>
    public class JsonRpcSend
    {
        /// <summary>
        /// id of the request.
        /// </summary>
        public string Id { private get; set; }

        /// <summary>
        /// API method that must be invoked
        /// </summary>
        public string Method { private get; set; }

        /// <summary>
        /// API method's parameters
        /// </summary>
        public Dictionary<string, object> Param { private get; set; }

        /// <summary>
        /// Request signature that is passed to Mirilor alongside all the other parameters
        /// </summary>
        public string Signature { private get; set; }

        /// <summary>
        /// Formats JSON object to "plain" text
        /// </summary>
        public string Format()
        {

            var json = new Dictionary<string, object>() { { "jsonrpc", "2.0" }, { "id", this.Id }, { "method", this.Method }, { "params", this.Param } };
                
            if(Signature!=null)
            json.Add("signature", this.Signature);
                
                 
            try {
                return JsonConvert.SerializeObject(json);
            } catch (Exception) {
                return null;
            }
        }
    }
}

/*
 * Builds and sends one JSON-RPC call per instance, then turns the reply into a typed model or a
 * GmError. The constructor copies the API settings from GmApiConfig, a subclass calls Configure to
 * set the URL, method and parameters, and Execute (or ExecuteAsync on a worker task) signs the
 * request and POSTs it. Execute then checks the reply's id, error and optional signature before
 * deserialising "result" into T. Any failure goes through SetError, which logs it, stores it in
 * Error and can send a report. Callers read the outcome through Error, Model and RawModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using AlteTro.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlteTro
{
    /// <summary>
    ///     Class used to send requests over AlteTro
    /// </summary>
    public abstract class GmNetBase<T> where T : GmBaseModel
    {
        /// <summary>
        /// Full endpoint URL; it is set only by Configure, so Execute needs Configure to have run
        /// first.
        /// </summary>
        private string _uri;
        private string _host;
        /// <summary>
        /// Settings copied from GmApiConfig in the constructor, so later changes to the config do
        /// not affect an instance that already exists.
        /// </summary>
        private readonly int _posid;
        private readonly string _posSecret;
        private readonly string _posPublicKey;
        private readonly bool _useHttps;
        private readonly int _port80;
        private readonly int _port443;

        /// <summary>
        /// Method name and parameters from Configure. If they are null, Execute throws at the
        /// parameter loop before any request is sent.
        /// </summary>
        private string _method;
        private Dictionary<string, object> _parameters;

        /// <summary>
        /// Starts true, but the constructor turns it off through SetErrorReporting(false).
        /// </summary>
        private bool _reportErrors = true;

        /// <summary>
        /// The outcome of the last Execute: the raw "result" token, the model deserialised from it,
        /// and the last recorded error.
        /// </summary>
        private JToken _result;
        private T _model;
        private GmError _error;
        private bool _enableSignatureVerification;
        /// <summary>
        /// True only while Execute is running. Every return path sets it back to false.
        /// </summary>
        private bool _isActive = false;

        /// <summary>
        /// Kept in a field so that Stop can abort the request from another thread.
        /// </summary>
        private HttpWebRequest _request;


        #region Errors
        /// <summary>
        ///     Api not configured error
        /// </summary>
        public static readonly int Code_ApiNotSet = -1;

        /// <summary>
        ///     Network error
        /// </summary>
        public static readonly int Code_Network = -31500;

        /// <summary>
        ///     Server error
        /// </summary>
        public static readonly int Code_ServerError = -31501;

        /// <summary>
        ///     Empty answer
        /// </summary>
        public static readonly int Code_EmptyAnswer = -31600;

        /// <summary>
        ///     JSON decoding error
        /// </summary>
        public static readonly int Code_DecodeError = -31601;

        /// <summary>
        ///     Invalid JSON response
        /// </summary>
        public static readonly int Code_InvalidAnswer = -31602;

        /// <summary>
        ///     Invalid answer data
        /// </summary>
        public static readonly int Code_InvalidAnswerDataset = -31603;

        /// <summary>
        ///     Request and response ids are not equal
        /// </summary>
        public static readonly int Code_InvalidAnwerId = -31604;

        /// <summary>
        ///     Invalid secret
        /// </summary>
        public static readonly int Code_InvalidSecret = -31605;

        /// <summary>
        ///     Offset of Mirilor error codes
        /// </summary>
        public static readonly int Mirilor_Error_Offset = -32000;

        #endregion

        /// <summary>
        ///     @internal
        /// </summary>
        protected GmNetBase() {
            // A process-wide ServicePointManager setting, so it also changes other HTTP requests
            // in the same application.
            ServicePointManager.Expect100Continue = true;
            _posid = GmApiConfig.PosId;
            _posSecret = GmApiConfig.PosSecret;
            _host = GmApiConfig.Host;
            _posPublicKey = GmApiConfig.PosPublicKey; 
            _useHttps = GmApiConfig.UseHttps;
            _port80 = GmApiConfig.Port80;
            _port443 = GmApiConfig.Port443;
            // Reporting is off unless the caller turns it on after construction.
            SetErrorReporting(false);
        }

        /// <summary>
        /// Enables/Disables signature verification on the SDK side (disabled by default).
        /// <para>
        /// This is a debug feature, do not use in production!
        /// </para>
        /// </summary>
        public void SetSignatureVerification(bool enable) {
            // When a public key is set, Execute switches this off again whatever is passed here.
            _enableSignatureVerification = enable;
        }

        /// <summary>
        /// Adds ":port" only for a port that differs from the default. For example, HTTPS with port
        /// 8443 gives ":8443", and HTTPS with port 443 gives "".
        /// </summary>
        private string AppendPort()
        {
            if (_useHttps)
            {
                if (_port443 != GmApiConfig.DefaultHttpsPort) return ":" + Convert.ToString(_port443);
            }
            else
            {
                if (_port80 != GmApiConfig.DefaultHttpPort) return ":" + Convert.ToString(_port80);
            }
            return "";
        }

        /// <summary>
        ///     @internal
        /// </summary>
        protected void Configure(string apiversion, string method, Dictionary<string, object> parameters) {
            string scheme = _useHttps ? "https" : "http";
            if (!string.IsNullOrEmpty(_posPublicKey))
                _uri = scheme + "://" + GmApiConfig.Host +AppendPort() + "/device/" + _posPublicKey;
            else
                _uri = scheme + "://" + GmApiConfig.Host +AppendPort() + "/api/" + apiversion + "?posid=" + _posid +
                       "&strictjson=1";
            _method = method;
            _parameters = parameters;
        }

        /// <summary>
        ///     Enables or disables automatic error reporting.
        ///     <para>
        ///         If automatic error reporting is enabled errors will be continuously reported to the Mirilor infrastructure.
        ///     </para>
        /// </summary>
        /// <param name="report">if true error reporting will be enabled</param>
        public void SetErrorReporting(bool report) {
            _reportErrors = report;
        }

        /// <summary>
        /// Every failure path in Execute goes through here. A later call replaces the stored error,
        /// which is why a 500 reply ends up as Code_ServerError and not Code_Network.
        /// </summary>
        private void SetError(int code, string message) {
            GmApiLogger.Error(this, "Error: " + code + ", " + message);
            _error = new GmError(code, message);

            if (!_reportErrors) return;
            // Whole seconds since the Unix epoch, in UTC.
            int ts = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            // The report body is "#w#<seconds>#<class name> - C# driver#<posid>#<code>". The
            // message text itself is not sent.
            string body = "#w#" + ts + "#" + GetType().Name + " - C# driver#" + _posid + "#" + code;
            AlteTro.Requests.GmErrorReportRequest rq = new AlteTro.Requests.GmErrorReportRequest(body);
            // Sent synchronously, so reporting adds a second network call to the failing request.
            rq.Execute();
        }

        /// <summary>
        /// Sends API query synchronously
        /// </summary>
        public bool Execute(){
            _isActive = true;

            // At least one credential is required: the secret for the /api URL or the public key
            // for the /device URL.
            if (string.IsNullOrEmpty(_posSecret) && string.IsNullOrEmpty(_posPublicKey)) {
                SetError(Code_ApiNotSet, "API не настроено!");
                _isActive = false;
                return false;
            }

            // A fresh id for each call. The reply must echo it, which is checked later.
            string id = RequestIdManager.GetNextRequestId();
            // Built from the raw parameters. CreateSignature sorts the keys itself, so the order
            // of _parameters does not matter here.
            string signature = GmEncryptionHelpers.CreateSignature(_parameters);
            var key_names = new List<string>();

            foreach (string key in _parameters.Keys) {
                key_names.Add(key);
            }

            // The sorted copy only fixes the key order of "params" in the JSON that is sent.
            key_names.Sort();

            var sorted_values = new Dictionary<string, object>();

            foreach (string key in key_names) {
                sorted_values.Add(key, _parameters[key]);
            }

            string hash = null;
            // Only secret-based requests carry a hash. It is the SHA-256 of id + method +
            // parameter signature + secret. Device requests send no signature, and reply
            // verification is skipped for them.
            if (string.IsNullOrEmpty(_posPublicKey)){
            hash = GmEncryptionHelpers.ComputeSha256(id + _method + signature + _posSecret);
            }
            else
            {
                _enableSignatureVerification = false;
            }

            var rpc = new JsonRpcSend {Id = id, Method = _method, Param = sorted_values, Signature = hash};

            string requestBody = rpc.Format();

            if (string.IsNullOrEmpty(_posPublicKey))
                GmApiLogger.Info(this, "OUT: " + requestBody + " on " + _uri);
            else
                GmApiLogger.Info(this, "OUT: " + requestBody);

            // The parameterless UTF8Encoding emits no byte-order mark, so the body starts directly
            // with the JSON text.
            var utf8WithoutBom = new UTF8Encoding();
            byte[] data = utf8WithoutBom.GetBytes(requestBody);

            string responseString;

            try {
                // Only the request setup and the network exchange are inside this try. Any
                // exception here becomes Code_Network, or Code_ServerError for HTTP 500.
                _request = (HttpWebRequest)WebRequest.Create(_uri);
                _request.Method = "POST";
                _request.ContentType = "application/json";
                _request.ContentLength = data.Length;
                _request.KeepAlive = true;
                using (Stream reqStream = _request.GetRequestStream()) {
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();

                    // BeginGetResponse followed at once by EndGetResponse blocks until the reply
                    // arrives, so this call stays synchronous.
                    using (var response =(HttpWebResponse) _request.EndGetResponse(_request.BeginGetResponse(null, null)))
                    using (Stream resStream = response.GetResponseStream()) {
                        if (resStream == null) {
                            SetError(Code_EmptyAnswer, "Не получен ответ");
                            _isActive = false;
                            return false;
                        }

                        using (StreamReader reader = new StreamReader(resStream)) {
                            responseString = reader.ReadToEnd();
                        }
                    }
                }
            } catch (Exception e) {
                GmApiLogger.Error(this, "Exception on WebRequest GetResponse: " + e.Message);

                // The reachability probe decides only the wording: the exception text, or a
                // no-connection message.
                string errMessage = IsGoogleReacheble() ? e.Message : "Отсутствует соединение с Интернет";
                SetError(Code_Network, errMessage);

                if (e is WebException) {
                    var wex = (WebException)e;
                    var resp = (HttpWebResponse)wex.Response;
                    if (resp != null) {
                        // Only status 500 is treated specially: it replaces the network error and
                        // is also passed to the replaceable GmApiErrorReporter.Handler.
                        if (resp.StatusCode == HttpStatusCode.InternalServerError) {
                            SetError(Code_ServerError, e.Message);
                            GmApiErrorReporter.Handler(this, resp.StatusCode, _uri, requestBody);
                        }
                    }
                }

                _isActive = false;
                return false;
            }

            GmApiLogger.Info(this, "IN: " + responseString);
            JToken answer;
            try {
                answer = (JToken) JsonConvert.DeserializeObject(responseString);
            } catch (Exception) {
                SetError(Code_DecodeError, "Ошибка обработки ответа");
                _isActive = false;
                return false;
            }

            if (answer == null) {
                SetError(Code_InvalidAnswer, "Некорректный ответ");
                _isActive = false;
                return false;
            }

            // The reply must echo the generated id exactly. A missing "id" reads as null and also
            // fails this check.
            if ((string) answer["id"] != id) {
                SetError(Code_InvalidAnwerId, "Некорректный ID ответа");
                _isActive = false;
                return false;
            }

            if (answer["error"] != null) {
                // A server-side error keeps the code and message the server sent, so Error.Code
                // can come from the server as well as from the constants above.
                int code = (int) answer["error"]["code"];
                string message = (string) answer["error"]["message"];
                SetError(code, message);
                _isActive = false;
                return false;
            } else {
                if (answer["result"] != null) {
                    // The reply is checked like the request: the "result" members go through
                    // CreateSignature, get the id and the secret added around them, and are
                    // hashed. The hash must equal "signature". A reply without "signature" passes.
                    if (_enableSignatureVerification) {
                        try {
                            string answerSignature = (string) answer["signature"];
                            var resultJson = (JObject) answer["result"];
                            var resultValues = new Dictionary<string, object>();

                            foreach (var pair in resultJson) {
                                resultValues.Add(pair.Key, pair.Value);
                            }
                            string responseSignature = GmEncryptionHelpers.CreateSignature(resultValues);
                            // filterChars turns "&quot;" back into a double quote before hashing.
                            string stringForSecretHash = (string) answer["id"] + filterChars(responseSignature) +
                                                         _posSecret;

                            string secretHash = GmEncryptionHelpers.ComputeSha256(stringForSecretHash);
                            if (answerSignature != null)
                                if (!answerSignature.Equals(secretHash)) {
                                    SetError(Code_InvalidSecret, "Невалидный секретный ключ");
                                    _isActive = false;
                                    return false;
                                }
                        } catch (Exception e) {
                            Console.WriteLine("Exception caught");
                            Console.WriteLine(e);
                        }
                    }
                    // RawModel + "" turns the JToken back into JSON text for the typed
                    // deserialisation.
                    _result = answer["result"];
                    try {
                        // Only JsonSerializationException becomes Code_DecodeError. Other
                        // exceptions from deserialisation escape Execute.
                        _model = JsonConvert.DeserializeObject<T>(RawModel+"");
                    } catch (JsonSerializationException) {
                        SetError(Code_DecodeError, "Ошибка обработки ответа");
                        _isActive = false;
                        return false;
                    }
                } else {
                    // This branch records Code_InvalidAnswerDataset, but it still falls through to
                    // the return below.
                    SetError(Code_InvalidAnswerDataset, "Неполный ответ");
                }
            }
            
            _isActive = false;
            return true;
        }

        /// <summary>
        /// Returns True if request is currently ongoing
        /// </summary>
        public bool IsActive() {
            return _isActive;
        }

        /// <summary>
        /// Cancels an ongoing http request
        /// </summary>
        public void Stop()
        {
            if (_request != null)
            {
                _request.Abort();
            }
        }

        /// <summary>
        /// Sends API query asynchronously
        /// </summary>
        /// <param name="callback">callback invoked upon finishing the request</param>
        public void ExecuteAsync(GmNetworkAsyncResponse callback) {
            // With a null callback nothing runs, not even the request.
            if (callback == null) return;

            // The LongRunning option asks the scheduler for its own thread, because Execute blocks
            // on the network.
            Task.Factory.StartNew(delegate {
                DateTime t1 = DateTime.Now;
                try
                {
                    Execute();
                }
                catch (Exception e)
                {
                    GmApiLogger.Error(this, "ExecuteAsync error: "+e);
                    // The exception is rethrown inside the task, so the callback is not invoked in
                    // that case.
                    throw;
                }
                

                DateTime t2 = DateTime.Now;
                // The model is passed only when Error is null. The elapsed time is in seconds, for
                // example 1500 ms gives 1.5.
                callback(Error, Error == null ? Model : null, (t2 - t1).TotalMilliseconds / 1000);
            }, TaskCreationOptions.LongRunning);
        }

        private string filterChars(string str)
        {
            // Only the "&quot;" entity is replaced. Any other entity stays as it is.
            return str.Replace("&quot;", "\"");
        }

        /// <summary>
        ///     API Error
        /// </summary>
        public GmError Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Raw response. Every keys is the same as it is described in response data structure format.
        /// </summary>
        public JToken RawModel
        {
            get { return _result; }
        }

        /// <summary>
        /// Response model.
        /// </summary>
        public T Model
        {
            get { return _model; }
        }

        /// <summary>
        ///     Returns True if google result is reachable using HTTP(S) protocol
        /// </summary>
        public bool IsGoogleReacheble()
        {
            try
            {
                var req = (HttpWebRequest)WebRequest.Create("http://g.cn/generate_204");
                req.UserAgent = "Android";
                req.KeepAlive = false;
                // Gives up after 1.5 s. It reports true only for an empty 204 reply, and any
                // exception counts as unreachable.
                req.Timeout = 1500;
                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp.ContentLength == 0 && resp.StatusCode == HttpStatusCode.NoContent)
                        return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }
    }
}

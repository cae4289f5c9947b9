// Stand-in for the AlteTro API server (the real one can't be had here): a small JSON-RPC server on
// HttpListener whose state is loaded from a JSON data file. This file holds the envelope: POS and
// device checks, request and result signatures, errors; the methods are in *Methods.cs beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using AlteTro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlteTroServer
{
    /// <summary>
    ///     An API error answered in the JSON-RPC error object
    /// </summary>
    public class StubError : Exception
    {
        public StubError(int code, string message) : base(message)
        {
            Code = code;
        }

        public int Code { get; }
    }

    public partial class StubServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Func<JObject, JObject>> _methods;
        private readonly JObject _state;
        private readonly JObject _pos;
        private readonly Random _random = new Random();
        private Thread _thread;

        /// <summary>
        ///     Texts received by reportIssue, in order
        /// </summary>
        public List<string> Reports { get; } = new List<string>();

        /// <summary>
        ///     PINs "sent" by getPIN (by phone) and salePIN (by uid)
        /// </summary>
        public Dictionary<string, string> Pins { get; } = new Dictionary<string, string>();

        public StubServer(int port, string dataFile)
        {
            _state = JObject.Parse(File.ReadAllText(dataFile));
            _pos = (JObject)_state["pos"];
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _methods = new Dictionary<string, Func<JObject, JObject>>();
            AddClientMethods();
            AddStaffMethods();
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
            _thread.Join();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Write(context.Response, 500, e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var request = JObject.Parse(body);
            string id = (string)request["id"];
            string method = (string)request["method"];
            var parameters = request["params"] as JObject ?? new JObject();
            var answer = new JObject { ["jsonrpc"] = "2.0", ["id"] = request["id"] };
            try
            {
                CheckCaller(context.Request.Url, id, method, parameters, (string)request["signature"]);
                Func<JObject, JObject> work;
                if (method == null || !_methods.TryGetValue(method, out work))
                    throw new StubError(-32601, "Метод не найден: " + method);
                JObject result = work(parameters);
                answer["result"] = result;
                answer["signature"] = GmEncryptionHelpers.ComputeSha256(id + GmEncryptionHelpers.CreateSignature(Values(result)) + (string)_pos["secret"]);
            }
            catch (StubError e)
            {
                answer["error"] = new JObject { ["code"] = e.Code, ["message"] = e.Message };
            }
            Write(context.Response, 200, answer.ToString(Formatting.None));
        }

        private void CheckCaller(Uri url, string id, string method, JObject parameters, string signature)
        {
            string[] path = url.AbsolutePath.Trim('/').Split('/');
            if (path.Length == 2 && path[0] == "device")
            {
                if (path[1] != (string)_pos["key"]) throw new StubError(-32001, "Неизвестный ключ устройства");
                return;
            }
            if (path.Length != 2 || path[0] != "api") throw new StubError(-32601, "Неизвестный адрес: " + url.AbsolutePath);
            string posid = System.Web.HttpUtility.ParseQueryString(url.Query)["posid"];
            if (posid != (string)_pos["id"]) throw new StubError(-32001, "Неизвестная касса: " + posid);
            string expected = GmEncryptionHelpers.ComputeSha256(id + method + GmEncryptionHelpers.CreateSignature(Values(parameters)) + (string)_pos["secret"]);
            if (signature != expected) throw new StubError(-32001, "Неверная подпись запроса");
        }

        private static JObject Pick(JObject source, params string[] keys)
        {
            var picked = new JObject();
            foreach (var key in keys) picked[key] = source[key];
            return picked;
        }

        private static Dictionary<string, object> Values(JObject obj)
        {
            return obj.Properties().ToDictionary(p => p.Name, p => (object)p.Value);
        }

        private static void Write(HttpListenerResponse response, int status, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private void NewPin(string owner)
        {
            string pin = _random.Next(1000, 10000).ToString();
            Pins[owner] = pin;
            Console.WriteLine("PIN for " + owner + ": " + pin);
        }

        private void CheckPin(string owner, string pin)
        {
            string issued;
            if (owner == null || !Pins.TryGetValue(owner, out issued) || issued != pin)
                throw new StubError(-32003, "Неверный PIN");
        }

        private JObject Find(string list, string key, string value)
        {
            return _state[list].Children<JObject>().FirstOrDefault(o => value != null && (string)o[key] == value);
        }

        private JObject Need(string list, string key, string value)
        {
            var found = Find(list, key, value);
            if (found == null) throw new StubError(-32002, "Не найдено: " + key + " " + value);
            return found;
        }
    }
}

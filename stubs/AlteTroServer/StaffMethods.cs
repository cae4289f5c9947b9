// Stand-in for the AlteTro API server: the POS profile, staff, seller sessions, registration and
// sales reports, worked from the state loaded from the data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AlteTroServer
{
    public partial class StubServer
    {
        private readonly Dictionary<string, JObject> _sessions = new Dictionary<string, JObject>();
        private long _lastSid;

        private IEnumerable<JObject> Personal
        {
            get { return _state["personal"].Children<JObject>(); }
        }

        private void AddStaffMethods()
        {
            _state["partners"] = _state["partners"] ?? new JArray();
            foreach (var user in Personal) Touch(user);

            _methods["userAuth"] = p =>
            {
                var user = Need("personal", "uid", (string)p["uid"]);
                if ((string)user["token"] != (string)p["token"]) throw new StubError(-32003, "Неверный токен");
                return Pick(user, "uid", "name", "role");
            };
            _methods["userProfile"] = p => Pick(Need("personal", "uid", (string)p["uid"]), "uid", "name", "login", "phone", "email", "pic", "role");
            _methods["POSProfile"] = p =>
            {
                var profile = (JObject)_pos.DeepClone();
                profile.Remove("secret");
                profile.Remove("key");
                profile.Remove("sessionTtl");
                profile["id"] = (string)_pos["id"];
                profile["ts"] = Now();
                profile["personal"] = new JArray(Personal.Select(u => Pick(u, "uid", "name", "login", "phone", "token", "role")));
                return profile;
            };
            _methods["personalShift"] = p => new JObject
            {
                ["personal"] = new JArray(Personal.Select(u =>
                {
                    var shift = Pick(u, "uid", "name", "login", "phone", "token", "role", "status", "when");
                    JObject session;
                    if (_sessions.TryGetValue((string)u["uid"], out session))
                        shift["session"] = new JObject { ["status"] = SessionStatus(session), ["start"] = session["start"], ["stop"] = session["stop"] };
                    return shift;
                }))
            };
            _methods["salePIN"] = p =>
            {
                var user = Need("personal", "uid", (string)p["uid"]);
                NewPin((string)user["uid"]);
                return new JObject { ["uid"] = user["uid"] };
            };
            _methods["saleSessionStart"] = p =>
            {
                var user = PinnedUser(p);
                var session = new JObject { ["sid"] = ++_lastSid, ["start"] = Now(), ["stop"] = 0, ["status"] = 1 };
                _sessions[(string)user["uid"]] = session;
                Touch(user);
                var result = SellerState(user);
                result["balance"] = user["balance"];
                result["session"] = new JObject { ["sid"] = session["sid"], ["ttl"] = _pos["sessionTtl"] };
                return result;
            };
            _methods["saleSessionStop"] = p =>
            {
                var user = Need("personal", "uid", (string)p["uid"]);
                CheckPin((string)user["uid"], (string)p["pin"]);
                JObject session;
                if (!_sessions.TryGetValue((string)user["uid"], out session) || SessionStatus(session) != 1)
                    throw new StubError(-32004, "Нет открытой смены");
                session["status"] = 20;
                session["stop"] = Now();
                Touch(user);
                return new JObject { ["uid"] = user["uid"], ["status"] = "finished" };
            };
            _methods["salesProfile"] = SalesProfile;
            _methods["salesRegister"] = p =>
            {
                if (Find("personal", "phone", (string)p["phone"]) != null) throw new StubError(-32004, "Телефон уже зарегистрирован");
                var zero = new JObject { ["day"] = 0, ["week"] = 0, ["month"] = 0 };
                var user = new JObject
                {
                    ["uid"] = "u" + Guid.NewGuid().ToString("N").Substring(0, 8), ["name"] = p["name"], ["login"] = null,
                    ["phone"] = (string)p["phone"], ["email"] = "", ["pic"] = "", ["token"] = Guid.NewGuid().ToString("N"),
                    ["role"] = "seller", ["status"] = 1, ["plan"] = zero, ["nps"] = new JObject { ["average"] = 0, ["complaints"] = 0, ["count"] = 0 },
                    ["balance"] = new JObject { ["total"] = 0, ["got"] = 0 }
                };
                Touch(user);
                ((JArray)_state["personal"]).Add(user);
                return Pick(user, "uid", "name", "phone");
            };
            _methods["salesExtAccount"] = p =>
            {
                var user = Need("personal", "login", (string)p["login"]);
                user["extAccount"] = p["id"];
                user["phone"] = p["params"]?["phone"];
                Touch(user);
                return Pick(user, "uid", "email", "phone", "name");
            };
            _methods["partnerRegister"] = p =>
            {
                string login = (string)p["login"];
                if (Find("partners", "login", login) != null || Find("personal", "login", login) != null)
                    throw new StubError(-32004, "Логин уже занят");
                var partner = new JObject
                {
                    ["uid"] = "p" + Guid.NewGuid().ToString("N").Substring(0, 8), ["login"] = login,
                    ["name"] = p["name"], ["phone"] = p["phone"], ["email"] = p["email"]
                };
                ((JArray)_state["partners"]).Add(partner);
                return partner;
            };
            _methods["salesReports"] = SalesReports;
        }

        private static double Total(IEnumerable<JObject> sales)
        {
            return sales.Sum(s => (double)s["sum"]);
        }

        private static void Touch(JObject user)
        {
            user["when"] = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static DateTime Day(string date)
        {
            return DateTime.ParseExact(date.Substring(0, 10), "dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        private int SessionStatus(JObject session)
        {
            if ((int)session["status"] == 1 && Now() >= (long)session["start"] + (long)_pos["sessionTtl"]) return 10;
            return (int)session["status"];
        }

        private JObject PinnedUser(JObject p)
        {
            var user = Need("personal", "uid", (string)p["uid"]);
            if (p["pin"] != null) CheckPin((string)user["uid"], (string)p["pin"]);
            return user;
        }

        private List<JObject> SalesOf(string uid)
        {
            return _state["sales"].Children<JObject>().Where(s => (string)s["uid"] == uid).ToList();
        }

        private JObject SellerState(JObject user)
        {
            var today = DateTime.Today;
            var sales = SalesOf((string)user["uid"]);
            Func<Func<DateTime, bool>, double> sum = within => Total(sales.Where(s => within(Day((string)s["date"]))));
            return new JObject
            {
                ["user"] = Pick(user, "uid", "name", "phone", "email", "pic", "role"),
                ["plan"] = user["plan"],
                ["fact"] = new JObject
                {
                    ["day"] = sum(d => d == today),
                    ["week"] = sum(d => d > today.AddDays(-7) && d <= today),
                    ["month"] = sum(d => d.Year == today.Year && d.Month == today.Month)
                },
                ["nps"] = user["nps"]
            };
        }

        private JObject SalesProfile(JObject p)
        {
            var user = PinnedUser(p);
            var result = SellerState(user);
            result["balance"] = new JObject { ["total"] = user["balance"]["total"] };
            JObject session;
            if (_sessions.TryGetValue((string)user["uid"], out session) && SessionStatus(session) == 1)
                result["session"] = new JObject
                {
                    ["sid"] = (string)session["sid"],
                    ["ttl"] = (long)session["start"] + (long)_pos["sessionTtl"] - Now()
                };
            var dates = SalesOf((string)user["uid"]).Select(s => Day((string)s["date"])).ToList();
            result["lastCheck"] = dates.Count == 0 ? 0 : new DateTimeOffset(dates.Max(), TimeSpan.Zero).ToUnixTimeSeconds();
            return result;
        }

        private JObject SalesReports(JObject p)
        {
            if ((string)p["id"] != (string)_pos["id"]) throw new StubError(-32001, "Неизвестная касса: " + p["id"]);
            Need("personal", "uid", (string)p["uid"]);
            var range = p["params"]?["range"]?[0];
            string period = (string)p["params"]?["period"] ?? "day";
            DateTime from = range == null ? DateTime.Today : Day((string)range["from"]);
            DateTime to = range == null ? DateTime.Today : Day((string)range["to"]);
            string x = from.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            var sales = _state["sales"].Children<JObject>().Where(s => Day((string)s["date"]) >= from && Day((string)s["date"]) <= to).ToList();
            var sellers = Personal.Where(u => (string)u["role"] == "seller").ToList();
            Func<JObject, double> plan = u => (double)u["plan"][period];
            Func<JObject, List<JObject>> salesOf = u => sales.Where(s => (string)s["uid"] == (string)u["uid"]).ToList();
            Func<List<JObject>, double, JObject> metric = (some, target) => new JObject
            {
                ["idx"] = "sales", ["order"] = 1, ["label"] = "Продажи", ["fact"] = Total(some),
                ["plan"] = target, ["qty"] = some.Count, ["datatype"] = 2
            };
            double planTotal = sellers.Sum(plan), factTotal = Total(sales);
            string shop = (string)_pos["shop"]["name"];
            var basic = new JObject
            {
                ["plan"] = new JObject
                {
                    [period] = new JObject
                    {
                        ["x"] = x, ["plan"] = planTotal, ["fact"] = factTotal,
                        ["sellers"] = new JArray(sellers.Select(u => new JObject
                        {
                            ["uid"] = u["uid"], ["name"] = u["name"], ["plan"] = plan(u), ["fact"] = Total(salesOf(u))
                        }))
                    }
                },
                ["kpi"] = new JObject { [period] = new JObject { ["chequeCount"] = sales.Count, ["date"] = x } },
                ["sellers"] = new JObject
                {
                    [period] = new JObject
                    {
                        ["name"] = shop, ["common"] = new JArray(metric(sales, planTotal)),
                        ["sellers"] = new JArray(sellers.Select(u => new JObject
                        {
                            ["id"] = u["uid"], ["name"] = u["name"], ["metrics"] = new JArray(metric(salesOf(u), plan(u)))
                        }))
                    }
                },
                ["tradepoints"] = new JObject
                {
                    [period] = new JObject
                    {
                        ["name"] = shop,
                        ["common"] = new JArray(new JObject
                        {
                            ["id"] = _pos["id"], ["name"] = _pos["name"], ["this"] = 1, ["color"] = factTotal >= planTotal ? 10 : 30,
                            ["metrics"] = new JArray(metric(sales, planTotal))
                        })
                    }
                }
            };
            return new JObject { ["data"] = new JObject { ["basic"] = basic } };
        }
    }
}

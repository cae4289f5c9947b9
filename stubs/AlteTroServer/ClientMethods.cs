// Stand-in for the AlteTro API server: the loyalty clients, gift cards and error reports,
// worked from the state loaded from the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AlteTroServer
{
    public partial class StubServer
    {
        private readonly Dictionary<string, string> _giftTransactions = new Dictionary<string, string>();

        private void AddClientMethods()
        {
            _methods["getPIN"] = p =>
            {
                NewPin((string)p["phone"]);
                return new JObject { ["phone"] = p["phone"] };
            };
            _methods["checkinPhone"] = p =>
            {
                CheckPin((string)p["phone"], (string)p["pin"]);
                return ClientRecord(Need("clients", "phone", (string)p["phone"]), (int?)p["history"] == 1);
            };
            _methods["checkinToken"] = p => ClientRecord(Need("clients", "token", (string)p["token"]), (int?)p["history"] == 1);
            _methods["checkinChequeToken"] = p => ClientRecord(Need("clients", "token", (string)p["token"]), (int?)p["opts"]?["history"] == 1);
            _methods["bindToken"] = BindToken;
            _methods["bindGuest"] = p =>
            {
                if (Find("clients", "token", (string)p["token"]) != null) throw new StubError(-32004, "Токен уже привязан");
                return ClientRecord(NewClient(null, (string)p["token"]), false);
            };
            _methods["bonusSpend"] = BonusSpend;
            _methods["clientInventory"] = p =>
            {
                var client = Need("clients", "token", (string)p["token"]);
                if (p["pin"] != null) CheckPin((string)client["phone"], (string)p["pin"]);
                return ClientRecord(client, (int?)p["history"] == 1);
            };
            _methods["clientProfileSave"] = p =>
            {
                var client = Need("clients", "phone", (string)p["phone"]);
                foreach (JObject data in (JArray)p["data"])
                    ((JObject)client["profile"]).Merge(data);
                return ClientRecord(client, false);
            };
            _methods["giftValidate"] = p =>
            {
                var gift = ActiveGift(p);
                return new JObject { ["giftNumber"] = gift["number"], ["amount"] = gift["amount"], ["expiry"] = gift["expiry"], ["status"] = gift["status"] };
            };
            _methods["giftTransBegin"] = p =>
            {
                var gift = ActiveGift(p);
                gift["status"] = "locked";
                string token = Guid.NewGuid().ToString("N");
                _giftTransactions[token] = (string)gift["number"];
                return new JObject { ["transactionToken"] = token, ["giftNumber"] = gift["number"], ["amount"] = gift["amount"] };
            };
            _methods["giftTransEnd"] = p => EndGiftTransaction(p, "used");
            _methods["giftTransUndo"] = p => EndGiftTransaction(p, "active");
            _methods["giftActivate"] = GiftActivate;
            _methods["reportIssue"] = p =>
            {
                Reports.Add((string)p["text"]);
                Console.WriteLine("Issue reported: " + p["text"]);
                return new JObject { ["id"] = Reports.Count };
            };
        }

        private JObject ClientRecord(JObject client, bool history)
        {
            var record = Pick(client, "phone", "token", "name", "balance", "profile");
            if (history) record["history"] = client["history"] ?? new JArray();
            return record;
        }

        private JObject NewClient(string phone, string token)
        {
            var client = new JObject { ["phone"] = phone, ["token"] = token, ["name"] = "", ["balance"] = 0, ["profile"] = new JObject() };
            ((JArray)_state["clients"]).Add(client);
            return client;
        }

        private JObject BindToken(JObject p)
        {
            string token = (string)p["token"], phone = (string)p["phone"];
            var owner = Find("clients", "token", token);
            if (owner != null && (string)owner["phone"] != phone) throw new StubError(-32004, "Токен привязан к другому клиенту");
            var client = Find("clients", "phone", phone) ?? NewClient(phone, token);
            client["token"] = token;
            return ClientRecord(client, false);
        }

        private JObject BonusSpend(JObject p)
        {
            long amount = (long)p["amount"];
            if (amount <= 0) throw new StubError(-32602, "Неверная сумма списания");
            var client = Need("clients", "token", (string)p["token"]);
            if (amount > (long)client["balance"]) throw new StubError(-32004, "Недостаточно бонусов");
            client["balance"] = (long)client["balance"] - amount;
            if (client["history"] == null) client["history"] = new JArray();
            ((JArray)client["history"]).Add(new JObject { ["amount"] = amount, ["ts"] = Now() });
            return ClientRecord(client, false);
        }

        private JObject ActiveGift(JObject p)
        {
            var gift = Need("gifts", "number", (string)p["giftNumber"]);
            if (p["giftExpiry"] != null && (string)p["giftExpiry"] != (string)gift["expiry"])
                throw new StubError(-32003, "Неверный срок действия карты");
            if ((string)gift["status"] != "active") throw new StubError(-32004, "Карта не активна: " + gift["status"]);
            return gift;
        }

        private JObject EndGiftTransaction(JObject p, string status)
        {
            string number;
            if (!_giftTransactions.TryGetValue((string)p["transactionToken"] ?? "", out number))
                throw new StubError(-32002, "Транзакция не найдена");
            var gift = Need("gifts", "number", number);
            if ((string)gift["status"] != "locked") throw new StubError(-32004, "Карта не заблокирована транзакцией");
            gift["status"] = status;
            return new JObject { ["giftNumber"] = number, ["status"] = status };
        }

        private JObject GiftActivate(JObject p)
        {
            var gifts = ((JArray)p["giftNumber"]).Select(n => Need("gifts", "number", (string)n)).ToList();
            var used = gifts.FirstOrDefault(g => (string)g["status"] != "inactive");
            if (used != null) throw new StubError(-32004, "Карта уже активирована: " + used["number"]);
            foreach (var gift in gifts) gift["status"] = "active";
            return new JObject { ["giftNumber"] = new JArray(gifts.Select(g => g["number"])) };
        }
    }
}

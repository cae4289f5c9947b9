using System.Collections.Generic;
using System.Linq;
using AlteTro.Requests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlteTro.Tests
{
    public class ClientTests : StubTestBase
    {
        /// <summary>
        /// The assertions expect this client to start with a balance of 500 and a profile city of
        /// Москва.
        /// </summary>
        private const string Phone = "79991110001", Token = "client-token-1";

        [Fact]
        public void CheckinByPhoneNeedsTheIssuedPin()
        {
            Ok(new GmGetPinRequest(Phone));
            string pin = Server.Pins[Phone];

            // Stub PINs run from 1000 to 9999, so either fixed guess could match; using 2222 when
            // the issued PIN is 1111 guarantees a wrong one.
            Assert.Equal(-32003, Fails(new GmCheckinPhoneRequest(Phone, pin == "1111" ? "2222" : "1111", false)));
            var client = Ok(new GmCheckinPhoneRequest(Phone, pin, false));
            Assert.Equal(Token, (string)client["token"]);
            Assert.Equal(500, (int)client["balance"]);
        }

        [Fact]
        public void CheckinByTokenListsSpendsAndChequeTokenFindsTheSameClient()
        {
            Ok(new GmBonusSpendRequest(Token, 120));

            // History is returned only when the flag is set. The single entry is the 120 spent
            // above.
            var history = (JArray)Ok(new GmCheckinTokenRequest(Token, true))["history"];
            Assert.Equal(120, (int)history.Single()["amount"]);
            Assert.Null(Ok(new GmCheckinTokenRequest(Token, false))["history"]);
            // The cheque-token checkin reads its history flag from opts.history, not from the top
            // level, hence the nested object.
            var client = Ok(new GmCheckinChequeTokenRequest(Token, new JObject { ["history"] = 1 }));
            Assert.Equal(Phone, (string)client["phone"]);
            Assert.Single((JArray)client["history"]);
        }

        [Fact]
        public void BindingSetsTokensAndRefusesTakenOnes()
        {
            Ok(new GmBindTokenRequest("new-card", "79991110002"));
            Assert.Equal("79991110002", (string)Ok(new GmCheckinTokenRequest("new-card", false))["phone"]);

            var guest = Ok(new GmBindGuestRequest("guest-card"));
            // A guest client is stored with an explicit JSON null phone rather than a missing one,
            // so the token type is checked.
            Assert.Equal(JTokenType.Null, guest["phone"].Type);
            Assert.Equal(0, (int)Ok(new GmCheckinTokenRequest("guest-card", false))["balance"]);

            // Token is already bound to Phone, so rebinding it to another phone and binding it as
            // a guest are both refused.
            Assert.Equal(-32004, Fails(new GmBindTokenRequest(Token, "79991110002")));
            Assert.Equal(-32004, Fails(new GmBindGuestRequest(Token)));
        }

        [Fact]
        public void BonusSpendLowersTheBalanceWithinItsLimits()
        {
            Assert.Equal(300, (int)Ok(new GmBonusSpendRequest(Token, 200))["balance"]);
            Assert.Equal(300, (int)Ok(new GmCheckinTokenRequest(Token, false))["balance"]);

            // After 500 - 200 = 300, spending 301 exceeds the balance by one; 0 fails the amount
            // <= 0 check with a different code.
            Assert.Equal(-32004, Fails(new GmBonusSpendRequest(Token, 301)));
            Assert.Equal(-32602, Fails(new GmBonusSpendRequest(Token, 0)));

            Ok(new GmGetPinRequest(Phone));
            Assert.Equal(300, (int)Ok(new GmClientInventoryRequest(Token, Server.Pins[Phone]))["balance"]);
            // The PIN is checked only when one is given, and "0" can never equal a four-digit PIN.
            Assert.Equal(-32003, Fails(new GmClientInventoryRequest(Token, "0")));
        }

        [Fact]
        public void ProfileSaveMergesFields()
        {
            Ok(new GmClientProfileSaveRequest(Phone, new JArray(new JObject { ["email"] = "ivan@localhost" })));

            var profile = Ok(new GmCheckinTokenRequest(Token, false))["profile"];
            Assert.Equal("ivan@localhost", (string)profile["email"]);
            // Saving merges into the stored profile, so the existing city survives.
            Assert.Equal("Москва", (string)profile["city"]);
        }

        [Fact]
        public void GiftCardsGoThroughActivationAndTransactions()
        {
            // Card 1000000002 starts inactive. Activation succeeds only when every listed card is
            // inactive, so the second activation fails.
            Assert.Equal(-32004, Fails(new GmGiftValidateRequest("1000000002", null)));
            Ok(new GmGiftActivateRequest(new List<string> { "1000000002" }));
            Assert.Equal(3000, (int)Ok(new GmGiftValidateRequest("1000000002", "31.12.2027"))["amount"]);
            Assert.Equal(-32003, Fails(new GmGiftValidateRequest("1000000002", "01.01.2028")));
            Assert.Equal(-32004, Fails(new GmGiftActivateRequest(new List<string> { "1000000002" })));

            string token = (string)Ok(new GmGiftTransBeginRequest("1000000001", null))["transactionToken"];
            // Beginning a transaction locks the card, and both locked and used count as not active
            // for validation.
            Assert.Equal(-32004, Fails(new GmGiftValidateRequest("1000000001", null)));
            Assert.Equal("used", (string)Ok(new GmGiftTransEndRequest(token))["status"]);
            Assert.Equal(-32004, Fails(new GmGiftValidateRequest("1000000001", null)));

            token = (string)Ok(new GmGiftTransBeginRequest("1000000002", "31.12.2027"))["transactionToken"];
            // Undo returns the locked card to active, so it validates again.
            Assert.Equal("active", (string)Ok(new GmGiftTransUndoRequest(token))["status"]);
            Assert.Equal("active", (string)Ok(new GmGiftValidateRequest("1000000002", null))["status"]);
        }

        [Fact]
        public void FailingRequestReportsItsClassAndCode()
        {
            var request = new GmCheckinPhoneRequest(Phone, "0", false);
            // With reporting on, the failure is sent through reportIssue and collected in
            // Server.Reports. The text names the request class and ends with # and the code.
            request.SetErrorReporting(true);

            Assert.False(request.Execute());
            string report = Assert.Single(Server.Reports);
            Assert.Contains("GmCheckinPhoneRequest", report);
            Assert.EndsWith("#-32003", report);
        }
    }
}

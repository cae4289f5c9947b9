/*
 * Runs staff-related requests against the StubTestBase server and checks the typed models filled
 * from its data.json and from the state it keeps between calls. Typed fields come from
 * request.Model, raw ones from the JToken that Ok returns. The session test depends on call order.
 * A pin request fills Server.Pins, and start reads the pin from there. Shift and profile reads
 * come next, then stop, and the reads after stop must see the finished session. The report test
 * reuses one params object and changes its period and range between requests.
 */
using System;
using System.Linq;
using AlteTro.Models.Responses;
using AlteTro.Models.Responses.SalesReport;
using AlteTro.Requests;
using Xunit;

namespace AlteTro.Tests
{
    public class StaffTests : StubTestBase
    {
        [Fact]
        public void PosProfileCarriesShopFlagsAndStaff()
        {
            var request = new GmPosProfileRequest();
            Ok(request);

            Assert.Equal("1001", request.Model.Id);
            // Compares against the shop name in the same data file the server loads.
            Assert.Equal((string)Pos["shop"]["name"], request.Model.Shop.Name);
            Assert.True(request.Model.BonusUse);
            Assert.False(request.Model.EnableClientRegister);
            Assert.Equal(2, request.Model.Show.Version);
            // The UIDs of the personal list must come back in this exact order.
            Assert.Equal(new[] { "u1", "u2", "u3", "u4" }, request.Model.Personal.Select(p => p.UID));
        }

        [Fact]
        public void UserAuthChecksTheTokenAndProfileFindsTheUser()
        {
            Assert.Equal("seller", (string)Ok(new GmUserAuthRequest("u3", "token-vera"))["role"]);
            // A known user with another user's token gives -32003, while an unknown user gives
            // -32002.
            Assert.Equal(-32003, Fails(new GmUserAuthRequest("u3", "token-anna")));
            Assert.Equal(-32002, Fails(new GmUserAuthRequest("u9", "token-vera")));
            Assert.Equal("vera", (string)Ok(new GmUserProfileRequest("u3"))["login"]);
        }

        [Fact]
        public void SellerSessionStartsShowsAndStops()
        {
            // The pin request makes the server keep a pin for u3 in Server.Pins, which start and
            // stop read back.
            var pin = new GmSalePinRequest("u3");
            Ok(pin);
            Assert.Equal("u3", pin.Model.UID);

            var start = new GmSaleSessionStartRequest("u3", Server.Pins["u3"]);
            Ok(start);
            Assert.True(start.Model.Session.SID > 0);
            Assert.Equal(30000, start.Model.Plan.Month);
            Assert.Equal(500, start.Model.Balance.Total);

            var shift = new GmPersonalShiftRequest();
            Ok(shift);
            // u3 now has an active session. u4 never started one, so its Session is null rather
            // than inactive.
            Assert.Equal(PersonalShiftSession.Status_Active, shift.Model.Personal.Single(p => p.UID == "u3").Session.Status);
            Assert.Null(shift.Model.Personal.Single(p => p.UID == "u4").Session);

            var profile = new GmSalesProfileRequest("u3", null);
            Ok(profile);
            // The sales profile carries the SID as a string, so the numeric SID from start is
            // converted before comparing.
            Assert.Equal(start.Model.Session.SID.ToString(), profile.Model.Session.SID);
            // LastCheck is Unix seconds, so the expected value is converted the same way.
            Assert.Equal(new DateTimeOffset(2026, 11, 2, 0, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds(), profile.Model.LastCheck);

            // The wrong pin "0" gives -32003 and leaves the session running. The real pin then
            // stops it, and a second stop gives -32004.
            Assert.Equal(-32003, Fails(new GmSaleSessionStopRequest("u3", "0")));
            var stop = new GmSaleSessionStopRequest("u3", Server.Pins["u3"]);
            Ok(stop);
            Assert.Equal("finished", stop.Model.Status);
            Assert.Equal(-32004, Fails(new GmSaleSessionStopRequest("u3", Server.Pins["u3"])));

            // New request objects are needed to fetch state again after the stop.
            Ok(shift = new GmPersonalShiftRequest());
            Assert.Equal(PersonalShiftSession.Status_Finished, shift.Model.Personal.Single(p => p.UID == "u3").Session.Status);
            Ok(profile = new GmSalesProfileRequest("u3", null));
            Assert.Null(profile.Model.Session);
        }

        [Fact]
        public void RegistrationAddsSellersAccountsAndPartners()
        {
            // The uid returned by registration is used to read the new user back.
            string uid = (string)Ok(new GmSalesRegisterRequest("79995550101", "Дина Продавец"))["uid"];
            var user = Ok(new GmUserProfileRequest(uid));
            Assert.Equal("Дина Продавец", (string)user["name"]);
            Assert.Equal("79995550101", (string)user["phone"]);
            // Registering the same phone again fails with -32004.
            Assert.Equal(-32004, Fails(new GmSalesRegisterRequest("79995550101", "Другая")));

            // The external account is linked to an existing login, so the model reports u3 and the
            // phone given here.
            var account = new GmSalesExtAccountRequest("ext-1", "vera", "79995550000");
            Ok(account);
            Assert.Equal("u3", account.Model.UID);
            Assert.Equal("79995550000", account.Model.phone);

            Ok(new GmPartnerRegisterRequest("partner", "Партнёр", null, "partner@localhost"));
            // A second registration with the same partner login fails with -32004, even though the
            // other fields are null.
            Assert.Equal(-32004, Fails(new GmPartnerRegisterRequest("partner", null, null, null)));
        }

        [Fact]
        public void SalesReportsSumPlanAndFactOverTheRange()
        {
            // With Period left unset, the report fills the Day sections, which are checked first.
            var range = new GmSalesReportParams { RangeFrom = new DateTime(2026, 11, 1), RangeTo = new DateTime(2026, 11, 30) };
            var day = new GmSalesReportsRequest("1001", "u1", range);
            Ok(day);
            var basic = day.Model.Data.Basic;
            Assert.Equal(3000, basic.Plan.Day.Plan);
            // Fact 4700 for the point includes u3's 2200, against a plan of 3000.
            Assert.Equal(4700, basic.Plan.Day.Fact);
            Assert.Equal(2200, basic.Plan.Day.Sellers.Single(s => s.Uid == "u3").Fact);
            Assert.Equal(3, basic.Kpi.Day.ChequeCount);
            Assert.Equal(2, basic.Sellers.Day.Sellers.Single(s => s.Id == "u3").Metrics.Single().Quantity);
            // The trade-point color is Green for the day, where fact 4700 exceeds plan 3000.
            Assert.Equal(CommonColor.Green, basic.TradePoints.Day.Common.Single().Color);

            // Setting Period to Month fills the Month sections: plan 90000, fact 4700, and a Red
            // trade-point color.
            range.Period = GmSalesReportPeriodTypes.Month;
            var month = new GmSalesReportsRequest("1001", "u1", range);
            Ok(month);
            Assert.Equal(90000, month.Model.Data.Basic.Plan.Month.Plan);
            Assert.Equal(4700, month.Model.Data.Basic.Sellers.Month.Common.Single().Fact);
            Assert.Equal(CommonColor.Red, month.Model.Data.Basic.TradePoints.Month.Common.Single().Color);

            // A one-day range with no sales still succeeds and gives a fact of zero rather than an
            // error.
            range.RangeFrom = range.RangeTo = new DateTime(2026, 10, 1);
            var empty = new GmSalesReportsRequest("1001", "u1", range);
            Ok(empty);
            Assert.Equal(0, empty.Model.Data.Basic.Plan.Month.Fact);
        }
    }
}

// Example: points GmApiConfig at the API stand-in, prints the POS profile and staff, then validates a gift card.
// dotnet run --project example -- [GIFT_NUMBER [HOST [PORT [POS_ID [POS_SECRET]]]]]
using System;
using AlteTro;
using AlteTro.Requests;
using Newtonsoft.Json;

GmApiConfig.Host = args.Length > 1 ? args[1] : "localhost";
GmApiConfig.Port80 = args.Length > 2 ? int.Parse(args[2]) : 8080;
GmApiConfig.PosId = args.Length > 3 ? int.Parse(args[3]) : 1001;
GmApiConfig.PosSecret = args.Length > 4 ? args[4] : "stand-in-secret";

var profile = new GmPosProfileRequest();
if (!profile.Execute())
{
    Console.WriteLine("POS profile error " + profile.Error.Code + ": " + profile.Error.Message);
    return 1;
}
Console.WriteLine("Shop: " + profile.Model.Shop.Name + ", " + profile.Model.Shop.City + " (POS " + profile.Model.Name + ")");
foreach (var person in profile.Model.Personal)
    Console.WriteLine("  " + person.Role + ": " + person.Name + " (" + person.UID + ")");

var gift = new GmGiftValidateRequest(args.Length > 0 ? args[0] : "1000000001", null);
if (gift.Execute())
    Console.WriteLine("Gift card: " + gift.RawModel.ToString(Formatting.None));
else
    Console.WriteLine("Gift card error " + gift.Error.Code + ": " + gift.Error.Message);
return 0;

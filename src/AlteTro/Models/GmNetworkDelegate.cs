/*
 * Callback signature receiving an error, a GmBaseModel and a request time as a double.
 */
namespace AlteTro.Models
{
    public delegate void GmNetworkAsyncResponse(GmError error, GmBaseModel model, double requestTime);
}

using System.Net;

namespace AlteTro
{
    public delegate void ErrorDelegateHandler(object owner, HttpStatusCode statucCode, string url, string requestBody);
}

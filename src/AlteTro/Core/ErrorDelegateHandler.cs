/*
 * Signature for callbacks told of an HTTP failure, with status code, URL and request body.
 */
using System.Net;

namespace AlteTro
{
    public delegate void ErrorDelegateHandler(object owner, HttpStatusCode statusCode, string url, string requestBody);
}

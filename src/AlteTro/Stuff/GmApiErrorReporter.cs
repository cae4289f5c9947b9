namespace AlteTro {
    
    using System;
    using System.Diagnostics;
    using System.Net;

    /// <summary>
    ///     Default handler for http errors
    /// </summary>
    public static class GmApiErrorReporter {

        /// <summary>
        ///     This is default handler for http errors.
        ///     <para>
        ///         This handler prints error to the debug console.
        ///     </para>
        /// </summary>
        /// <param name="owner">Object that caused an error</param>
        /// <param name="statusCode">Http status code</param>
        /// <param name="url">URL that caused an error</param>
        /// <param name="requestBody">Request body</param>
        public static void DefaultErrorHandler(object owner, HttpStatusCode statusCode, string url, string requestBody) {
            Debug.WriteLine(owner.GetType().Name + ":" + requestBody + " on " + url + " with code " + statusCode);
        }

        /// <summary>
        ///     This is performed when http error occured.
        ///     <para>
        ///         The handler is reassignable: just overwrite the delegate.
        ///     </para>
        /// </summary>
        public static ErrorDelegateHandler Handler = DefaultErrorHandler;
    }
}

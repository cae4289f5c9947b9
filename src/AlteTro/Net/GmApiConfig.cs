namespace AlteTro
{
    using Newtonsoft.Json;

    /// <summary>
    ///     This class stores API settings
    /// </summary>
    public static class GmApiConfig
    {
        /// <summary>
        ///     Pos ID number assigned by the provider
        /// </summary>
        public static int PosId { get; set; }

        /// <summary>
        ///     Certificate (a.k.a. gateway ID)  assigned by the provider
        /// </summary>
        public static string PosSecret { get; set; }

        /// <summary>
        ///     Key (only for request in POS devices)
        /// </summary>
        public static string PosPublicKey { get; set; }

        /// <summary>
        ///     Allow to use https as default prococol
        /// </summary>
        public static bool UseHttps { get; set; }

        /// <summary>
        ///     Default http port.
        /// </summary>
        public static readonly int DefaultHttpPort = 80;

        /// <summary>
        ///     Default https port
        /// </summary>
        public static readonly int DefaultHttpsPort = 443;

        /// <summary>
        ///     Default http port.
        /// </summary>
        public static int Port80 = DefaultHttpPort;

        /// <summary>
        ///     Default https port
        /// </summary>
        public static int Port443 = DefaultHttpsPort;

        /// <summary>
        ///     Default host
        /// </summary>
        public static string Host { get; set; }
    }
}

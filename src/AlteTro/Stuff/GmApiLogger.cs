namespace AlteTro {
    using System.Diagnostics;

    /// <summary>
    ///     Default logger
    /// </summary>
    public static class GmApiLogger {
        /// <summary>
        ///     Default log
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="message"></param>
        public static void DefaultLoger(object owner, string message) {
            System.Diagnostics.Debug.WriteLine(owner.GetType().Name + ":" + message);
        }

        /// <summary>
        ///     Debug log.
        /// </summary>
        /// <example>
        ///     This sample shows how to call the <see cref="Debug"/> method.
        ///     <code>
        ///         GmApiLogger.Debug(this, "message");
        ///     </code>
        /// </example>
        public static LogDelegate Debug = DefaultLoger;

        /// <summary>
        ///     Information log
        /// </summary>
        public static LogDelegate Info = DefaultLoger;

        /// <summary>
        ///     Error log
        /// </summary>
        public static LogDelegate Error = DefaultLoger;

        /// <summary>
        ///     Fatal log
        /// </summary>
        public static LogDelegate Fatal = DefaultLoger;
    }
}

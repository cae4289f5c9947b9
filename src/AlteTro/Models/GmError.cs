namespace AlteTro.Models
{
    /// <summary>
    /// Errors
    /// </summary>
    public class GmError : GmBaseModel 
    {
        private readonly int _code;
        private readonly string _message;

        /// <summary>
        /// Creates instance of the GmError class
        /// </summary>
        /// <param name="errorCode">error code</param>
        /// <param name="errorMessage">error message</param>
        public GmError(int errorCode, string errorMessage)
        {
            _code = errorCode;
            _message = errorMessage;
        }

        /// <summary>
        /// API error code
        /// </summary>
        public int Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string Message
        {
            get { return _message; }
        }
    }
}

namespace ActivationResources
{
    /// <summary>
    /// Exit codes the windows end the application with, beside the ESError codes.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// The user closed the window without finishing (the registration was not sent).
        /// </summary>
        UserClosedApp = ESError.ES_RESPONSE_CANCELLED,
    }
}

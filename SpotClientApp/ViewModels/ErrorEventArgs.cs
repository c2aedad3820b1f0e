namespace SpotClientApp.ViewModels
{
    /// <summary>
    /// Reported through ErrorEventHandler.
    /// </summary>
    public enum ErrorCodes { NO_INTERNET, // There is no Internet
                             BAD_SPOT_URL, // The Spot Url for a local connection is not well formed
                             NULL_SPOT_URL, // The spot url is null for local or dynamic connections
                             SPOT_NOT_FOUND, // The spot specified is not found on dynamic connection
                             NULL_SPOT, // Spot is null when trying to connect
                             TIMEOUT, // Timeout when sending signaling to corporate signaling server
                             INVALID_DOMAIN, UNREGISTERED_NAME, DECLINED_BY_APP, DECLINED_BY_USER };

    public delegate void ErrorEventHandler(object sender, ErrorEventArgs args);
}

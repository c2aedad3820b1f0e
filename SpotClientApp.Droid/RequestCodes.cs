namespace SpotClientApp.Droid
{
    /// <summary>
    /// Codigos de solicitud
    /// </summary>
    enum RequestCodes
    {
        /// <summary>
        /// Solicitud de camara
        /// </summary>
        CameraRequestCode = 1,
        /// <summary>
        /// Solicitud de localización
        /// </summary>
        LocationRquestCode = 100,
        /// <summary>
        /// Solicitud de localización y apertura de ajustes
        /// </summary>
        LocationAndOpenSettingsRequestCode = 101
    }
}

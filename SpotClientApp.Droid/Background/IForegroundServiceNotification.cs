using Android.App;

namespace SpotClientApp.Droid.Background
{
    /// <summary>
    /// Interfaz para crear las notificaciones del servicio en plano
    /// </summary>
    public interface IForegroundServiceNotification
    {
        /// <summary>
        /// Servicio propietario de la notificación
        /// </summary>
        Service Service { get; set; }

        ///
        /// Crear la notificación del servicio en plano
        ///
        Notification CreateNotification();
    }
}

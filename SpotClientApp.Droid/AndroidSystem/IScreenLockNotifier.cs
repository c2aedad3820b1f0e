using System;

namespace SpotClientApp.Droid.AndroidSystem
{
    /// <summary>
    /// Clase que detecta cambios en el estado de bloqueo de la pantalla
    /// </summary>
    public interface IScreenLockNotifier
    {
        /// <summary>
        /// Evento pantalla bloqueada
        /// </summary>
        event EventHandler ScreenLocked;

        /// <summary>
        /// Evento pantalla desbloqueada
        /// </summary>
        event EventHandler ScreenUnlocked;
    }
}

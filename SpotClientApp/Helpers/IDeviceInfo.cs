/*
 * Exposes the system version as a Version, which supports ordered comparisons.
 */
using System;

namespace SpotClientApp.Helpers
{
    public interface IDeviceInfo
    {
        Version SystemVersion { get; }
    }
}

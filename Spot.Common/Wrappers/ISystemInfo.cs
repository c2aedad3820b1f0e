/*
 * Exposes the OS version as an OperatingSystem, whose platform, major version and build the Office
 * checker reads.
 */
using System;

namespace Spot.Common.Wrappers
{
    public interface ISystemInfo
    {
        OperatingSystem OSVersion { get; }
    }
}

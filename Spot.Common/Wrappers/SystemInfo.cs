/*
 * Returns Environment.OSVersion on each access without caching the value.
 */
using System;

namespace Spot.Common.Wrappers
{
    public class SystemInfo : ISystemInfo
    {
        public OperatingSystem OSVersion => Environment.OSVersion;
    }
}

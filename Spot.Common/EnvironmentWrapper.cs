/*
 * Exposes Environment.GetLogicalDrives behind IEnvironmentWrapper so callers can substitute it.
 */
using System;

namespace Spot.Common
{
    public class EnvironmentWrapper : IEnvironmentWrapper
    {
        public string[] GetLogicalDrives()
        {
            return Environment.GetLogicalDrives();
        }
    }
}

/*
 * Declares GetNetworkUtcTime, a single call that returns a DateTime value.
 */
using System;
using System.Net.Sockets;

namespace Spot.Common
{
    public interface INetworkTime
    {
        DateTime GetNetworkUtcTime();
    }
}

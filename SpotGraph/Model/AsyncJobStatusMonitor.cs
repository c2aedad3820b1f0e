/*
 * Holds a single monitor URL string, without any parsing or validation.
 */
using System;

namespace SpotGraph.Model
{
    public class AsyncJobStatusMonitor
    {
        public String MonitorUrl { get; set; }
    }
}

/*
 * Checks that Logger.GetLogger writes each event both to a Seq endpoint and to a rolling log file.
 * A stubs/Seq process stands in for the endpoint and records what it receives in a .clef file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Spot.Common;
using Xunit;

namespace Spot.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void GetLoggerWritesToSeqAndTheRollingFile()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var events = Path.Combine(dir, "seq.clef");
            // Logger names port 5341, so the test's stubs/Seq waits for it while another run holds it.
            StandIn seq = null;
            // Tries up to 31 times, 1 s apart; on attempt 30 the filter no longer matches, so the
            // TimeoutException fails the test.
            for (var attempt = 0; seq == null; attempt++)
            {
                seq = StandIn.Start("Seq", $"5341 \"{events}\"");
                try
                {
                    seq.WaitFor("Seq listening");
                }
                catch (TimeoutException) when (attempt < 30)
                {
                    seq.Dispose();
                    seq = null;
                    Thread.Sleep(1000);
                }
            }
            // The process is disposed at the end of the test.
            using var stop = seq;
            var marker = Guid.NewGuid().ToString();

            var logger = Logger.GetLogger(Path.Combine(dir, "spot.log"));
            logger.Information("Meeting {Marker} launched", marker);
            ((IDisposable)logger).Dispose();

            // Both files are read only after the logger has been disposed.
            Assert.Contains(marker, File.ReadAllText(events));
            // The rolling sink adds a suffix after "spot", so a pattern is needed; Single requires
            // exactly one file.
            Assert.Contains(marker, File.ReadAllText(Directory.GetFiles(dir, "spot*.log").Single()));
        }
    }
}

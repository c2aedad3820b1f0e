using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Spot.Tests
{
    /// <summary>
    /// A program of stubs/ (a stand-in server, the room device or the phone host) run as its own
    /// process for a test: its output is kept line by line, lines can be typed to it, and it is
    /// killed with the test.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public static readonly string Root = FindRoot();

        readonly Process process;
        readonly List<string> lines = new List<string>();
        int cursor;

        StandIn(Process process)
        {
            this.process = process;
            process.OutputDataReceived += (s, e) => Keep(e.Data);
            process.ErrorDataReceived += (s, e) => Keep(e.Data);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        /// <summary>Starts stubs/name/bin/Debug/net10.0/name.dll with the arguments and settings given.</summary>
        public static StandIn Start(string name, string arguments = "", IDictionary<string, string> environment = null)
        {
            var dll = Path.Combine(Root, "stubs", name, "bin", "Debug", "net10.0", name + ".dll");
            var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {arguments}")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Root
            };
            foreach (var setting in environment ?? new Dictionary<string, string>())
                info.Environment[setting.Key] = setting.Value;
            return new StandIn(Process.Start(info));
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public string Output
        {
            get { lock (lines) return string.Join("\n", lines); }
        }

        /// <summary>Types one line to the program's standard input.</summary>
        public void Type(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        /// <summary>
        /// Waits for a line holding the text among those printed since the last line waited for,
        /// and returns it; fails with all the output when it does not come.
        /// </summary>
        public string WaitFor(string text, int seconds = 30)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                lock (lines)
                {
                    for (var i = cursor; i < lines.Count; i++)
                        if (lines[i].Contains(text))
                        {
                            cursor = i + 1;
                            return lines[i];
                        }
                    if (DateTime.UtcNow > deadline || process.HasExited)
                        throw new TimeoutException($"'{text}' did not show; the output was:\n{string.Join("\n", lines.Skip(Math.Max(0, lines.Count - 200)))}");
                    Monitor.Wait(lines, 200);
                }
            }
        }

        /// <summary>Passes over what was printed so far: the next WaitFor sees only what comes after.</summary>
        public void Skip()
        {
            lock (lines) cursor = lines.Count;
        }

        void Keep(string line)
        {
            if (line == null)
                return;
            lock (lines)
            {
                lines.Add(line);
                Monitor.PulseAll(lines);
            }
        }

        public void Dispose()
        {
            try
            {
                process.Kill(true);
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
        }

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Spot.sln")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}

/*
 * Starts fake-device.sh under bash for one test, passing a port name unique in the process (COM61,
 * COM62, …), the file to play, the working folder and the line interval. The constructor waits up
 * to 5 s for the script to create COM<Port> in the working folder. Dispose kills the script, waits
 * for it and deletes that entry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ObsaNex.Tests
{
    // The device stand-in (stubs/serial/fake-device.sh) feeding a file, or one of its samples, on COM<Port> in the
    // working folder, a line every interval seconds; the run needs LD_PRELOAD=stubs/serial/ptyshim.so.
    internal sealed class SerialFeed : IDisposable
    {
        /// <summary>
        /// Incremented before use, so the first port is 61.
        /// </summary>
        private static int s_Port = 60;
        private static readonly string Stubs = FindStubs();
        public readonly int Port = Interlocked.Increment(ref s_Port);
        private readonly Process m_Process;
        private readonly string m_Link;

        /// <summary>
        /// Walks up from the output folder until one of its parents holds stubs/serial.
        /// </summary>
        private static string FindStubs()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "stubs", "serial")))
                d = d.Parent;
            return Path.Combine(d.FullName, "stubs", "serial");
        }

        public SerialFeed(string fileOrSample, string interval = "0.05")
        {
            m_Link = Path.Combine(Environment.CurrentDirectory, "COM" + Port);
            // Path.Combine returns the second path unchanged when it is rooted. A temporary file's
            // full path therefore passes through, while a bare sample name resolves in the stubs
            // folder.
            m_Process = Process.Start(new ProcessStartInfo("bash", $"\"{Stubs}/fake-device.sh\" COM{Port} \"{Path.Combine(Stubs, fileOrSample)}\" \"{Environment.CurrentDirectory}\" {interval}") { UseShellExecute = false });
            // No exception if the entry never appears; the test then fails when it opens the port.
            for (int i = 0; i < 100 && !File.Exists(m_Link); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            Process.Start("kill", m_Process.Id.ToString()).WaitForExit();
            m_Process.WaitForExit(5000);
            File.Delete(m_Link);
        }
    }
}

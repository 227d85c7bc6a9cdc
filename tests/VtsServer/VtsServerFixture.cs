using System;
using System.Diagnostics;
using System.IO;

namespace Tests.VtsServer
{
    /// <summary>Starts the version-control server replacement on 127.0.0.1 (a free port) for the client tests.</summary>
    public sealed class VtsServerFixture : IDisposable
    {
        private readonly Process process;
        public readonly int Port;

        public VtsServerFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs to the folder holding Parts.csproj.
            while (!File.Exists(Path.Combine(dir, "Parts.csproj")))
                dir = Path.GetDirectoryName(dir);
            string exe = Path.Combine(dir, "stubs", "VtsServer", "bin", "Release", "net48", "VtsServer.exe");
            // Port 0 makes the OS pick a free port; the server prints the bound port on its first
            // output line.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string line = process.StandardOutput.ReadLine(); // "VtsServer listening on 127.0.0.1:PORT"
            Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
        }
    }
}

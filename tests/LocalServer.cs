/*
 * Finds a free loopback port, starts a Node.js script from the repository on it, and blocks until
 * the server accepts connections. Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    /// <summary>
    /// Runs one of the Node.js servers that the tests need (Azurite, the Key Vault stand-in) on a
    /// free loopback port until the test disposes it.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly Process _process;

        public LocalServer(string script, string arguments)
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the node
            // process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _process = Process.Start(new ProcessStartInfo("node", "\"" + RepositoryPath(script) + "\" " + string.Format(arguments, Port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Polls every 100 ms while the process is alive, for up to 300 retries (about 30
            // seconds). After that, or if node exits, the SocketException leaves the constructor.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException) when (attempt < 300 && !_process.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public int Port { get; }

        public static string RepositoryPath(string relativePath)
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the output directory to the first folder holding package.json, which
            // must exist in the directory itself or an ancestor.
            while (!File.Exists(Path.Combine(folder.FullName, "package.json")))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, relativePath);
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }
}

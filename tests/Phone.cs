using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The app as the launcher starts it: each line sent is a link the page opens; each url loaded comes back.</summary>
    public sealed class Phone : IDisposable
    {
        readonly Process process;
        readonly BlockingCollection<string> lines = new BlockingCollection<string>();

        public Phone(string portalUrl = null)
        {
            process = Built.Start("Launcher", "", portalUrl);
            new Thread(() =>
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            Assert.Equal("http://portal.example/app/lead.html", Next());
        }

        /// <summary>Opens the link and gives the first line loaded after it that starts with the expected text.</summary>
        public string Open(string link, string expected)
        {
            Send(link);
            string line;
            while (!(line = Next()).StartsWith(expected)) { }
            return line;
        }

        public void Send(string line) => process.StandardInput.WriteLine(line);

        public string Next()
        {
            if (lines.TryTake(out var line, 20000)) return line;
            Dispose();
            throw new Exception("nothing loaded; stderr: " + process.StandardError.ReadToEnd());
        }

        /// <summary>Sends the last lines, closes the input and gives all that was loaded after them.</summary>
        public List<string> Close(params string[] last)
        {
            foreach (var line in last) Send(line);
            process.StandardInput.Close();
            Assert.True(process.WaitForExit(20000));
            Assert.Equal(0, process.ExitCode);
            return new List<string>(lines.GetConsumingEnumerable());
        }

        public bool Exited => process.WaitForExit(20000);

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
        }
    }

    /// <summary>The portal stand-in, started on a free loopback port.</summary>
    public sealed class Portal : IDisposable
    {
        readonly Process process;
        public readonly string Url;

        public Portal()
        {
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            process = Built.Start("Portal", "--urls " + Url, null);
            using var http = new HttpClient();
            for (int i = 0; ; i++)
            {
                try { http.GetStringAsync(Url + "app/lead.html").Wait(); return; }
                catch (Exception) when (i < 100) { Thread.Sleep(200); }
            }
        }

        public void Dispose() => process.Kill();
    }

    static class Built
    {
        /// <summary>Runs a project of stubs/ as built beside these tests.</summary>
        public static Process Start(string project, string args, string portalUrl)
        {
            var dir = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", project, "bin"));
            var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(dir, project + ".dll") + "\" " + args)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                StandardInputEncoding = new UTF8Encoding(false), StandardOutputEncoding = Encoding.UTF8
            };
            if (portalUrl != null) info.Environment["PORTAL_URL"] = portalUrl;
            return Process.Start(info);
        }
    }
}

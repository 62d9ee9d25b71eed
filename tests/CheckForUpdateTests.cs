using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// The test's App.config points apiBaseUri at 127.0.0.1:58123, where only the job's test
    /// starts the update service stand-in.
    /// </summary>
    public class CheckForUpdateTests
    {
        [Fact]
        public void CheckForUpdates_AsksTheServiceAtApiBaseUri()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateService.exe"), "http://127.0.0.1:58123/");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            using (Process service = Process.Start(startInfo))
            {
                try
                {
                    // The service prints its "Listening" line only after listener.Start. Blocking
                    // on this read keeps the requests below from racing its startup.
                    Assert.StartsWith("Listening", service.StandardOutput.ReadLine());
                    Assert.Equal("1.1.0.0", CheckForUpdate.CheckForUpdates("Windows", "1.0.0.0").LatestVersion);
                    Assert.Equal("", CheckForUpdate.CheckForUpdates("Windows", "1.1.0.0").LatestVersion);
                }
                finally
                {
                    // Kill ends the service's endless request loop, and WaitForExit holds the test
                    // until the process is gone.
                    service.Kill();
                    service.WaitForExit();
                }
            }
        }

        [Fact]
        public void CheckForUpdates_LogsAFailedRequest()
        {
            string folder = TestFolder.Create();
            string current = Environment.CurrentDirectory;
            // The log is expected in the current folder, so the test moves that folder to an empty
            // temp one and puts it back after, since the setting is process-wide.
            Environment.CurrentDirectory = folder;
            try
            {
                Assert.Null(CheckForUpdate.CheckForUpdates("Windows", "1.0.0.0").LatestVersion);
                Assert.Contains("Error Details", File.ReadAllText(Path.Combine(folder, "Vendor Control Panel.log")));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }
    }
}

/*
 * Runs InstallInfoGenerator.exe as a child process on its own copy of the generator's folder and
 * checks what it wrote to InstallInfo.xml. Each run gets a fresh dotnet root that holds only
 * sdk/6.0.428 and is passed in DOTNET_ROOT. That makes the expected flags False, False and True
 * whatever SDKs the machine has.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// Runs the generator as ReCheck does: in a copy of its folder, with the platform as one quoted
    /// argument, against a dotnet install that holds only a 6.0 SDK.
    /// </summary>
    public class InstallInfoGeneratorTests
    {
        /// <summary>
        /// Copies every file of Utilities/InstallInfoGenerator and lets the caller edit the copied
        /// InstallInfo.xml before the run. It returns the folder. The copy must contain
        /// InstallInfo.xml, or XDocument.Load throws.
        /// </summary>
        static string RunGenerator(Action<XDocument> changeInstallInfo)
        {
            string folder = TestFolder.Create();
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Utilities", "InstallInfoGenerator")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            string installInfo = Path.Combine(folder, "InstallInfo.xml");
            XDocument document = XDocument.Load(installInfo);
            changeInstallInfo(document);
            document.Save(installInfo);
            string dotnetRoot = TestFolder.Create();
            Directory.CreateDirectory(Path.Combine(dotnetRoot, "sdk", "6.0.428"));

            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(folder, "InstallInfoGenerator.exe"), "\"Blazor\"");
            startInfo.UseShellExecute = false;
            // The generator reads and writes InstallInfo.xml in its current folder, so the working
            // directory must be the copy.
            startInfo.WorkingDirectory = folder;
            // EnvironmentVariables take effect only with UseShellExecute false, and only for the
            // child process, so the test process's own DOTNET_ROOT is untouched.
            startInfo.EnvironmentVariables["DOTNET_ROOT"] = dotnetRoot;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                // Exit code 0 is required even when a child element is missing, as in the second
                // test.
                Assert.Equal(0, process.ExitCode);
            }
            return folder;
        }

        static string Flag(string folder, string name)
        {
            return XDocument.Load(Path.Combine(folder, "InstallInfo.xml")).Root.Element("SDK").Element(name).Value;
        }

        [Fact]
        public void Generator_StoresTheSdkFlags()
        {
            string folder = RunGenerator(document => { });
            Assert.Equal("False", Flag(folder, "ASPNETCore31"));
            Assert.Equal("False", Flag(folder, "NET50"));
            Assert.Equal("True", Flag(folder, "NET60"));
            // With every child element present, no InstallInfo.log is written.
            Assert.False(File.Exists(Path.Combine(folder, "InstallInfo.log")));
        }

        [Fact]
        public void Generator_LogsAMissingChildAndStoresTheOthers()
        {
            // With NET60 removed, the other two flags are still stored, and the missing one is
            // reported in InstallInfo.log.
            string folder = RunGenerator(document => document.Root.Element("SDK").Element("NET60").Remove());
            Assert.Equal("False", Flag(folder, "ASPNETCore31"));
            Assert.Equal("False", Flag(folder, "NET50"));
            Assert.Contains("Error Details", File.ReadAllText(Path.Combine(folder, "InstallInfo.log")));
        }
    }
}

/*
 * Exercises the Helper methods and the generator's SDK detection against process-wide state: the
 * HKLM registry, the DOTNET_ROOT variable and the current directory. Each test sets up that state
 * and restores it in a finally block. Because the whole process shares this state, the assembly
 * attribute below turns off parallel test runs. The registry tests need write access to HKLM.
 */
using InstallInfoGenerator;
using Launcher.CommonUtils;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    public class HelperTests
    {
        [Fact]
        public void GetHigherVersion_TakesTheHigherAndIgnoresAMissingOne()
        {
            Assert.Equal("20.2.0.1", Helper.GetHigherVersion("20.1.0.9", "20.2.0.1"));
            Assert.Equal("20.1.0.9", Helper.GetHigherVersion("20.1.0.9", "19.4.0.1"));
            Assert.Equal("20.1.0.9", Helper.GetHigherVersion("20.1.0.9", null));
        }

        [Fact]
        public void GetKeyPlatforms_MapsRegistryEntriesToDownloadKeys()
        {
            var keys = Helper.GetKeyPlatforms("1.0.0.0");
            // Each RegistryEntry of the embedded product list maps to its ShortName. The two can
            // differ, as Windows maps to windowsforms, or be the same, as with Flutter.
            Assert.Equal("windowsforms", keys["Windows"]);
            Assert.Equal("Flutter", keys["Flutter"]);
        }

        [Fact]
        public void GetInstalledPlatforms_ReadsTheVersionsSubkeysUpperCased()
        {
            string version = "99.9.9.9";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Vendor\" + version))
            {
                key.CreateSubKey("Windows").Close();
                key.CreateSubKey("Universal Windows").Close();
            }
            try
            {
                // GetSubKeyNames promises no order, so the result is sorted before comparing.
                // Names come back upper-cased with their spaces kept. A version that has no key
                // gives an empty list, not null.
                Assert.Equal(new[] { "UNIVERSAL WINDOWS", "WINDOWS" }, Helper.GetInstalledPlatforms(version).OrderBy(x => x));
                Assert.Empty(Helper.GetInstalledPlatforms("99.9.9.8"));
            }
            finally
            {
                // DeleteSubKeyTree removes the version key together with both subkeys created
                // above.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Vendor\" + version);
            }
        }

        [Fact]
        public void SDK_FindsTheSdkFoldersUnderDotnetRoot()
        {
            string root = TestFolder.Create();
            Directory.CreateDirectory(Path.Combine(root, "sdk", "6.0.100"));
            Directory.CreateDirectory(Path.Combine(root, "sdk", "3.1.426"));
            // Only the 6.0.100 and 3.1.426 folders exist, so the 5.0.* search finds nothing. A set
            // DOTNET_ROOT keeps SDK from looking in the dotnet folder under Program Files.
            Environment.SetEnvironmentVariable("DOTNET_ROOT", root);
            try
            {
                SDK sdk = new SDK();
                Assert.True(sdk.IsASPNETCore31Installed);
                Assert.False(sdk.IsNET50Installed);
                Assert.True(sdk.IsNET60Installed);
            }
            finally
            {
                // Setting the variable to null removes it from the process, so later SDK instances
                // fall back to Program Files.
                Environment.SetEnvironmentVariable("DOTNET_ROOT", null);
            }
        }

        [Fact]
        public void UpdateUWPSDKVersion_StoresTheInstalledSdkVersion()
        {
            string folder = TestFolder.Create();
            // The seeded value "old" shows whether UpdateUWPSDKVersion has overwritten the file in
            // the current folder.
            File.WriteAllText(Path.Combine(folder, "InstallInfo.xml"), "<InstallInfo><UWP><SDKVersion>old</SDKVersion></UWP></InstallInfo>");
            string keyPath = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v10.0";
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                // The false argument lets the delete pass when the key is already absent. With no
                // key, a null version is passed, and the test expects the stored value to stay
                // "old". Only once the key holds ProductVersion is the value replaced.
                Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
                Helper.UpdateUWPSDKVersion();
                Assert.Equal("old", SDKVersion(folder));

                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
                {
                    key.SetValue("ProductVersion", "10.0.19041");
                }
                Helper.UpdateUWPSDKVersion();
                Assert.Equal("10.0.19041", SDKVersion(folder));
            }
            finally
            {
                Environment.CurrentDirectory = current;
                Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
            }
        }

        /// <summary>
        /// Reads UWP/SDKVersion under the document root; this throws when either element is
        /// missing.
        /// </summary>
        static string SDKVersion(string folder)
        {
            return XDocument.Load(Path.Combine(folder, "InstallInfo.xml")).Root.Element("UWP").Element("SDKVersion").Value;
        }
    }

    static class TestFolder
    {
        public static string Create()
        {
            // GetRandomFileName gives each test a new, empty folder under the temp path. The
            // folder is not removed afterwards.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}

using System;
using System.IO;

namespace InstallInfoGenerator
{
    /// <summary>
    /// Finds the installed .NET SDKs from the version folders in the sdk folder of the dotnet
    /// install (DOTNET_ROOT, else the default install folder).
    /// </summary>
    public class SDK
    {
        public SDK()
        {
            string dotnetRoot = Environment.GetEnvironmentVariable("DOTNET_ROOT");
            if (string.IsNullOrEmpty(dotnetRoot))
            {
                dotnetRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "dotnet");
            }
            string sdkPath = Path.Combine(dotnetRoot, "sdk");
            if (Directory.Exists(sdkPath))
            {
                IsASPNETCore31Installed = Directory.GetDirectories(sdkPath, "3.1.*").Length > 0;
                IsNET50Installed = Directory.GetDirectories(sdkPath, "5.0.*").Length > 0;
                IsNET60Installed = Directory.GetDirectories(sdkPath, "6.0.*").Length > 0;
            }
        }

        public bool IsASPNETCore31Installed { get; private set; }
        public bool IsNET50Installed { get; private set; }
        public bool IsNET60Installed { get; private set; }
    }
}

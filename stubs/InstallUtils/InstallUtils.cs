// Stand-in for the vendor's install utilities, which are not available here: a log writer, the
// install folders (the launcher's own folder) and the flags of its detector of Windows tools. No
// Windows is here, so every flag is false unless a caller sets it.
using System;
using System.IO;

namespace Syncfusion.Install.Utils
{
    public static class Logger
    {
        public static void LogWriter(string message, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.AppendAllText(path, message + Environment.NewLine);
        }
    }

    public class StudioVersion
    {
        public string SamplesPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public string StudioPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
    }

    public static class EssentialStudio
    {
        public static StudioVersion CurrentVersion { get; } = new StudioVersion();
    }

    public static class OS
    {
        public static string Name { get { return Environment.OSVersion.ToString(); } }
        public static bool IsWindows10FallCreatorsOSOrLaterInstalled { get; set; }
        public static bool IsWindows10OSForMAUIInstalled { get; set; }
        public static bool IsWindows10OSForWinUIInstalled { get; set; }
    }

    public static class Framework
    {
        public static bool IsFramework20Installed { get; set; }
        public static bool IsFramework35Installed { get; set; }
        public static bool IsFramework35ServicePackOne { get; set; }
        public static bool IsFramework35ServicePackTwo { get; set; }
        public static bool IsFramework40Installed { get; set; }
        public static bool IsFramework45Installed { get; set; }
        public static bool IsFramework451Installed { get; set; }
        public static bool IsFramework46Installed { get; set; }
    }

    public static class IDE
    {
        public static bool IsVS2012Installed { get; set; }
        public static bool IsVS2013Installed { get; set; }
        public static bool IsVS2015Installed { get; set; }
        public static bool IsVS2015Update3Installed { get; set; }
        public static bool IsVS2017Installed { get; set; }
        public static bool IsVS2017UpdateVersionFifteenFourOrLaterInstalled { get; set; }
        public static bool IsVS2019Installed { get; set; }
        public static bool IsVS2022Installed { get; set; }
        public static bool IsVS2022StableVSInstalled { get; set; }
    }

    public static class SDK
    {
        public static bool IsASPNETCore2015RC2orHigherInstalled { get; set; }
        public static bool IsASPNETCore20Installed { get; set; }
        public static bool IsASPNETCore21Installed { get; set; }
        public static bool IsASPNETCore30Installed { get; set; }
        public static bool IsWindows10FallCreatorsUpdateSDKOrLaterInstalled { get; set; }
        public static bool IsWindows10FSDKForWinUIInstalled { get; set; }
    }

    public static class ASPMVC
    {
        public static bool IsMVC5Installed { get; set; }
        public static bool IsVS2017OrLaterMVCInstalled { get; set; }
    }

    public static class UWP
    {
        public static bool IsVS2017OrLaterUWPDevToolsInstalled { get; set; }
    }

    public static class Android
    {
        public static bool IsAndroidSDKInstalled { get; set; }
        public static bool IsAndroidStudioInstalled { get; set; }
        public static bool IsJDKInstalled { get; set; }
    }
}

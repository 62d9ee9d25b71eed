using InstallInfoGenerator;
using Launcher.Model;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Launcher.CommonUtils
{
    public static class Helper
    {
        /// <summary>
        /// Reads the product list embedded in the assembly. The name must equal the manifest
        /// resource name: otherwise the stream is null and Deserialize throws.
        /// </summary>
        public static Products GetProducts()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Products));
            return (Products)serializer.Deserialize(Assembly.GetExecutingAssembly().GetManifestResourceStream("Launcher.CommonUtils.ProductList.xml"));
        }

        /// <summary>
        /// Finds the product-list group and entry whose RegistryEntry is the platform, case and
        /// spaces aside, so that "File Formats" finds "FileFormats". Null when none is found.
        /// </summary>
        public static Product FindProduct(string platformName, out PlatformInfo platform)
        {
            foreach (Product product in GetProducts().Product)
            {
                platform = product.Platform.Find(x => string.Equals(x.RegistryEntry.Replace(" ", ""), platformName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase));
                if (platform != null)
                {
                    return product;
                }
            }
            platform = null;
            return null;
        }

        /// <summary>
        /// Maps each RegistryEntry of the product list to its download key.
        /// </summary>
        public static Dictionary<string, string> GetKeyPlatforms(string version)
        {
            return GetProducts().Product.SelectMany(x => x.Platform).ToDictionary(x => x.RegistryEntry, x => x.ShortName);
        }

        /// <summary>
        /// Opens the url, with the tracking query string appended, in the default browser.
        /// </summary>
        public static void LaunchURL(string url, string utm)
        {
            Process.Start(url + utm);
        }

        /// <summary>
        /// The group of the launcher's own platform: "DESKTOP", "WEB", "PHONE AND TABLET" or
        /// "FILE FORMATS"; empty when the platform is not in the product list.
        /// </summary>
        public static string GetPlatformGroup()
        {
            PlatformInfo platform;
            Product product = FindProduct(LauncherWindow.platformName, out platform);
            if (product == null)
            {
                return string.Empty;
            }
            if (product.PlatformGroup.StartsWith("WEB"))
            {
                return "WEB";
            }
            return product.PlatformGroup.Equals("Mobile") ? "PHONE AND TABLET" : product.PlatformGroup.ToUpperInvariant();
        }

        /// <summary>
        /// The upper-cased names of the platforms installed for the version: the subkeys of its
        /// registry key.
        /// </summary>
        public static List<string> GetInstalledPlatforms(string version)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Vendor\" + version))
            {
                return key == null ? new List<string>() : key.GetSubKeyNames().Select(x => x.ToUpperInvariant()).ToList();
            }
        }

        /// <summary>
        /// The higher of two versions; the first when the second is null or not a version.
        /// </summary>
        public static string GetHigherVersion(string version, string otherVersion)
        {
            Version first, second;
            if (Version.TryParse(version, out first) && Version.TryParse(otherVersion, out second) && second > first)
            {
                return otherVersion;
            }
            return version;
        }

        /// <summary>
        /// Stores the installed Windows 10 SDK version into InstallInfo.xml in the current folder.
        /// </summary>
        public static void UpdateUWPSDKVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v10.0"))
            {
                new XMLParser().XMLParses("UWP", "SDKVersion", key == null ? null : key.GetValue("ProductVersion") as string);
            }
        }
    }
}

/*
 * Builds the list shown in the launcher. It loads the product groups, moves the launcher's own
 * group to the top, removes the launching platform from its group, and drops a group that ends up
 * empty. For each remaining platform it marks installation, builds the download link and asks the
 * update service for a newer version, one request per platform. Installed platforms are then moved
 * to the front of their group. Any exception stops the work, logs its message to a file in the
 * working directory, and leaves the list as far as it was built.
 */
using Launcher.CommonUtils;
using Launcher.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using Syncfusion.Install.Utils;


namespace Launcher.ViewModel
{
    public class PlatformViewModel
    {
        /// <summary>
        /// Starts empty, so the view still binds to a list if loading fails before the first
        /// assignment.
        /// </summary>
        public Products collectionOfProducts = new Products();
        public void GetProductInfo()
        {
            try
            {
                // A product list that can't be read throws, and the error is logged below.
                collectionOfProducts = Helper.GetProducts();
                //Read the product .xml file
                #region DeserializingXML

                string originalLink = "https://www.vendor.example/account/downloads/";
                string currentLauncherPlatformGroup = Helper.GetPlatformGroup();
                // The group reported as "PHONE AND TABLET" is named "Mobile" in the product list.
                currentLauncherPlatformGroup = currentLauncherPlatformGroup.Equals("PHONE AND TABLET") ? "Mobile" : currentLauncherPlatformGroup;
                var productIndex = collectionOfProducts.Product.FindIndex(x => x.PlatformGroup.ToUpperInvariant().Equals(currentLauncherPlatformGroup.ToUpperInvariant()));
                // Index 0 is already first, and -1 means the group was not found; both leave the
                // order unchanged.
                if (productIndex > 0)
                {
                    var currentProduct = collectionOfProducts.Product[productIndex];
                    collectionOfProducts.Product.Remove(currentProduct);
                    collectionOfProducts.Product.Insert(0, currentProduct);
                }
                string currentVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                List<string> installedPlatformsList = Helper.GetInstalledPlatforms(currentVersion);
                // The "file formats" argument is matched to the registry entry "FileFormats";
                // other names are compared case-insensitively.
                String currentPlatform = LauncherWindow.platformName.ToLower().Equals("file formats") ? "FileFormats" : LauncherWindow.platformName;
                bool isAlreadyFound = false;
                int installCount = 0;
                for (int j = 0; j < collectionOfProducts.Product.Count; j++)
                {
                    isAlreadyFound = false;
                    installCount = 0;
                    //reorder the items in LHS
                    for (int k = 0; k < collectionOfProducts.Product[j].Platform.Count; k++)
                    {
                        // The launching platform is removed at most once per group, on that
                        // group's first pass; isAlreadyFound is reset for each group.
                        if (!isAlreadyFound)
                        {
                            var platformIndex = collectionOfProducts.Product[j].Platform.FindIndex(x => x.RegistryEntry.ToUpperInvariant().Equals(currentPlatform.ToUpperInvariant()));
                            if (platformIndex >= 0 && collectionOfProducts.Product[j].Platform.Count > platformIndex)
                            {
                                collectionOfProducts.Product[j].Platform.Remove(collectionOfProducts.Product[j].Platform[platformIndex]);
                                if (collectionOfProducts.Product[j].Platform.Count.Equals(0))
                                {
                                    // A group left with no platforms is removed.
                                    collectionOfProducts.Product.Remove(collectionOfProducts.Product[j]);
                                    // The next group takes index j; when none follows, the list is built.
                                    if (j.Equals(collectionOfProducts.Product.Count))
                                    {
                                        return;
                                    }
                                }
                                isAlreadyFound = true;
                            }
                        }
                        var registryName = collectionOfProducts.Product[j].Platform[k].RegistryEntry;
                        // Contains is case-sensitive, so a platform counts as installed only when
                        // its upper-cased registry name is in the list.
                        collectionOfProducts.Product[j].Platform[k].IsInstalled = (installedPlatformsList != null && installedPlatformsList.Contains(registryName.ToUpperInvariant())) ? "True" : "False";
                        if (collectionOfProducts.Product[j].Platform[k].IsInstalled.Equals("True"))
                            installCount++;
                        string originalDownLoadLink = string.Empty;
                        // Flutter keeps the DownloadLink from the product data; every other
                        // platform gets the downloads base plus ShortName and the current version.
                        if (collectionOfProducts.Product[j].Platform[k].ShortName.Equals("Flutter"))
                        {
                            originalDownLoadLink = collectionOfProducts.Product[j].Platform[k].DownloadLink;
                        }
                        else
                        {
                            originalDownLoadLink = originalLink + collectionOfProducts.Product[j].Platform[k].ShortName + "/" + currentVersion + "/";
                        }
                        collectionOfProducts.Product[j].Platform[k].DownloadLink = originalDownLoadLink;
                        //latest version
                        UpdaterResult result = CheckForUpdate.CheckForUpdates(collectionOfProducts.Product[j].Platform[k].RegistryEntry, currentVersion);
                        string latestVersion = result.LatestVersion;
                        string highVersion = Helper.GetHigherVersion(currentVersion, latestVersion);
                        collectionOfProducts.Product[j].Platform[k].CurrentVersion = currentVersion;
                        // Stays empty when GetHigherVersion returns the current version; otherwise
                        // it holds that higher version.
                        collectionOfProducts.Product[j].Platform[k].LatestVersion = currentVersion.Equals(highVersion) ? string.Empty : highVersion;
                    }
                    //reorder - installed products at 1st place
                    if (!installCount.Equals(collectionOfProducts.Product[j].Platform.Count))
                    {
                        // Each installed item moves to index 0 as the scan reaches it, so later
                        // ones end up ahead. For example, [A, B*, C, D*] with * installed becomes
                        // [B, A, C, D] and then [D, B, A, C].
                        for (int m = 0; m < collectionOfProducts.Product[j].Platform.Count; m++)
                        {
                            if (collectionOfProducts.Product[j].Platform[m].IsInstalled.Equals("True"))
                            {
                                var installedPlatform = collectionOfProducts.Product[j].Platform[m];
                                collectionOfProducts.Product[j].Platform.Remove(installedPlatform);
                                collectionOfProducts.Product[j].Platform.Insert(0, installedPlatform);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {

                // Only the exception message is logged, appended to the log file in the working
                // directory.
                File.AppendAllText("Vendor Control Panel.log", "\r\n" + "\r\n" + "Date Time : " + DateTime.Now.ToString() + "\r\n" + "\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n" + "\r\n" + new string('*', 65));

            }
        }


    }


}

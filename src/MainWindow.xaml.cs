/*
 * Shows the product launcher window and its update checker. LauncherWindow fills its product list
 * from PlatformViewModel, and its buttons open product links with a campaign query, start another
 * copy of this program for a chosen platform, or open the updates and recommended-products
 * windows. UpdatesView runs CheckForUpdate.CheckForUpdates on a background STA thread.
 * CheckForUpdates maps the platform name to a short name, requests the configured update service,
 * and parses the JSON reply into an UpdaterResult. The static LauncherWindow.latestVersion is
 * shared by every UpdatesView, so a version found once is reused without another request. All UI
 * changes from the worker thread go through Dispatcher.BeginInvoke.
 */
using Launcher.CommonUtils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Syncfusion.Install.Utils;
using System.Xml.Serialization;
using System.Configuration;
using System.Diagnostics;
using Launcher.Model;
using Launcher.ViewModel;
using LauncherGenerator;

namespace Launcher
{
    public partial class LauncherWindow : ChromelessWindow
    {
        /// <summary>
        /// Version of the entry assembly as four dot-separated parts (major.minor.build.revision);
        /// it is sent to the update service and used in download links.
        /// </summary>
        public static string currentVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
        /// <summary>
        /// Cache of the newest version. It is written by the UpdatesView worker thread and read by
        /// later UpdatesView constructors and their download and release-notes buttons. It stays
        /// empty until a check finds a newer version.
        /// </summary>
        public static string latestVersion = string.Empty;
        /// <summary>
        /// Campaign query passed to Helper.LaunchURL with each link the launcher opens, so those
        /// visits carry this tag.
        /// </summary>
        public static string utmCampaignURL = "?utm_source=launcher&utm_medium=desktop&utm_campaign=launcher";
        /// <summary>
        /// The first command-line argument, such as "Windows" or "File Formats".
        /// </summary>
        public static string platformName = Environment.GetCommandLineArgs().Length > 1 ? Environment.GetCommandLineArgs()[1] : string.Empty;

        /// <summary>
        /// Builds the product list synchronously; GetProductInfo makes one update request per
        /// platform, so the window waits for all of them before it is shown.
        /// </summary>
        public LauncherWindow()
        {
            InitializeComponent();
            PlatformViewModel viewModel = new PlatformViewModel();
            viewModel.GetProductInfo();
            // Read only after GetProductInfo, because that call replaces collectionOfProducts with
            // a new object.
            products.ItemsSource = viewModel.collectionOfProducts.Product;
        }

        private void downloadBtn_Click(object sender, RoutedEventArgs e)
        {
            // Each button sits in an item template, so its DataContext is the PlatformInfo of that
            // row.
            Helper.LaunchURL(((PlatformInfo)((Button)sender).DataContext).DownloadLink, utmCampaignURL);
        }
        private void learnMoreBtn_Click(object sender, RoutedEventArgs e)
        {
            Helper.LaunchURL(((PlatformInfo)((Button)sender).DataContext).FTLink, utmCampaignURL);
        }
        private void launchBtn_Click(object sender, RoutedEventArgs e)
        {
            // Starts another copy of this executable with the platform's RegistryEntry as its
            // first argument. The quotes keep names with spaces, such as "File Formats", as one
            // argument, which the new process reads into platformName.
            Process.Start(Assembly.GetEntryAssembly().Location, "\"" + ((PlatformInfo)((Button)sender).DataContext).RegistryEntry + "\"");
        }
        private void updatesBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created on every click; its close button only hides it.
            new UpdatesView(platformName, Title).Show();
        }
        private void recommendedBtn_Click(object sender, RoutedEventArgs e)
        {
            PlatformInfo ownPlatform;
            // FindProduct may leave ownPlatform null; then the raw argument is used as the
            // platform name and the edition gets an empty group name.
            Product ownProduct = Helper.FindProduct(platformName, out ownPlatform);
            Platform platform = new Platform { Name = ownPlatform == null ? platformName : ownPlatform.Name };
            Edition edition = new Edition { Name = ownProduct == null ? string.Empty : ownProduct.PlatformGroup, SelectedPlatform = platform };
            // Owner is set so the popup belongs to this window; CheckPlatforms and SetColor must
            // run before ShowDialog, which blocks until the popup closes.
            PopupWindow popup = new PopupWindow(Title, platformName) { Owner = this };
            popup.CheckPlatforms(edition, platform);
            popup.SetColor(edition, platform);
            popup.ShowDialog();
        }
    }

    public partial class UpdatesView : ChromelessWindow
    {
        /// <summary>
        /// Worker thread that runs the update request so the window stays responsive.
        /// </summary>
        Thread thread;
        #region Field Declaration
        /// <summary>
        /// Copied from LauncherWindow.currentVersion; it is shown in the window and sent with the
        /// update request.
        /// </summary>
        private string currentVersion = string.Empty;
        private string message = string.Empty;
        /// <summary>
        /// Platform name from the command line; it is the key into Helper.GetKeyPlatforms and the
        /// name sent to CheckForUpdates.
        /// </summary>
        private string platformName = string.Empty;
        string apiBaseUri = String.Empty;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run before Version.Text and the panels are touched. A cached
        /// latest version skips the request. An empty cache means either no check yet or no newer
        /// version found, so in the second case the request runs again.
        /// </summary>
        public UpdatesView(string platform,string appTitle)
        {
            currentVersion = LauncherWindow.currentVersion;
            platformName = platform;
            InitializeComponent();
            Version.Text = currentVersion;
            Title = appTitle;
            if (string.IsNullOrEmpty(LauncherWindow.latestVersion))
            {
                CheckUpdates();
            }
            else
            {

                CheckForUpdateVisibilityPanel("A new version v" + LauncherWindow.latestVersion + " is now available.");
            }
        }

        #endregion

        #region Event
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Hides instead of closing, so a running check still finds its controls when it posts
            // its result.
            Hide();
        }
        private void downloadBtn_Click(object sender, RoutedEventArgs e)
        {
            string latestVersion = LauncherWindow.latestVersion;
            // Maps platform names to download-page keys for this version.
            var platformKeys = Helper.GetKeyPlatforms(currentVersion);
            string platformKey = "studio";
            // On a missed lookup, TryGetValue overwrites platformKey with null, so the default
            // "studio" is set again.
            if (!platformKeys.TryGetValue(platformName, out platformKey))
            {
                platformKey = "studio";
            }
            // Opens the download page built from the platform key and the cached latest version.
            Helper.LaunchURL("https://www.vendor.example/account/downloads/" + platformKey + "/" + latestVersion, LauncherWindow.utmCampaignURL);
        }
        private void releaseNotesBtn_Click(object sender, RoutedEventArgs e)
        {
            // Opens the release notes page for "v" plus the cached latest version.
            Helper.LaunchURL("https://help.vendor.example/common/essential-studio/release-notes/v" + LauncherWindow.latestVersion, LauncherWindow.utmCampaignURL);
        }
        #endregion

        /// <summary>
        /// Windows Internet API call that reports whether the system has an Internet connection;
        /// the out value receives connection flags.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        /// <summary>
        /// Checks the connection on the UI thread first, so the worker only reads a captured bool.
        /// Each outcome ends in one of the two panel methods, which also stop the busy indicator.
        /// </summary>
        void CheckUpdates()
        {
            string noInternetMessage = "Cannot connect to server. Please check your Internet connection.";
            string errorMessage = "An unknown error has occurred. Please try again later.";
            bool internetConnection = InternetConnectionState();

            thread = new Thread(() =>
            {
                try
                {
                    if (internetConnection)
                    {
                        //Shows a Busy Indicator
                        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                                                                                            delegate ()
                                                                                            {
                                                                                                // The busy indicator belongs to the UI thread, so it
                                                                                                // is switched on through the dispatcher.
                                                                                                this.pictureBoxLoading.Visibility = Visibility.Visible;
                                                                                                this.pictureBoxLoading.IsBusy = true;
                                                                                            }));
                        // A failed request is logged inside CheckForUpdates and returns a result
                        // with a null LatestVersion, so it is shown as the error message.
                        UpdaterResult result = CheckForUpdate.CheckForUpdates(platformName, currentVersion);
                        // Written from the worker thread; later UpdatesView instances read it in
                        // their constructors.
                        LauncherWindow.latestVersion = result.LatestVersion;
                        message = result.Message;
                        // An empty LatestVersion without an "Invalid" message means the current
                        // version is the newest.
                        if (!string.IsNullOrEmpty(LauncherWindow.latestVersion))
                        {
                            CheckForUpdateVisibilityPanel("A new version v" + LauncherWindow.latestVersion + " is now available.");
                        }
                        else if (LauncherWindow.latestVersion != null && !message.Contains("Invalid"))
                        {
                            CheckForNoUpdateVisibilityPanel("No updates available.");
                        }
                        else if (!string.IsNullOrEmpty(message) && message.Contains("Invalid"))
                        {
                            CheckForNoUpdateVisibilityPanel("Invalid Version.");
                        }
                        else
                        {
                            if (internetConnection)
                            {
                                CheckForNoUpdateVisibilityPanel(errorMessage);
                            }
                            else
                            {
                                CheckForNoUpdateVisibilityPanel(noInternetMessage);
                            }
                        }

                    }
                    else
                    {
                        CheckForNoUpdateVisibilityPanel(noInternetMessage);
                    }
                }
                catch (Exception)
                {
                    if(internetConnection){
                        CheckForNoUpdateVisibilityPanel(errorMessage);
                    }
                    else{
                        CheckForNoUpdateVisibilityPanel(noInternetMessage);
                    }
                }
            });
            // SetApartmentState must be called before Start; calling it afterwards throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
        #region Private Methods
        /// <summary>
        /// Returns the API result unchanged; the connection flags in Description are not used.
        /// </summary>
        private bool InternetConnectionState()
        {
            int Description;
            if (!InternetGetConnectedState(out Description, 0))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Posts to the dispatcher, so it can be called from the worker thread; WPF controls may
        /// only be touched by the thread that owns them. It shows the message with the no-update
        /// panel and stops the busy indicator.
        /// </summary>
        private void CheckForNoUpdateVisibilityPanel(string message)
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                                                                                delegate ()
                                                                                {
                                                                                    updateContent.Text = message;
                                                                                    updateWindowPanel.Visibility = Visibility.Visible;
                                                                                    updatePanel.Visibility = Visibility.Collapsed;
                                                                                    noUpdatePanel.Visibility = Visibility.Visible;
                                                                                    this.pictureBoxLoading.Visibility = Visibility.Collapsed;
                                                                                    this.pictureBoxLoading.IsBusy = false;
                                                                                }));
        }
        /// <summary>
        /// Same as the no-update method, but shows the update panel instead.
        /// </summary>
        private void CheckForUpdateVisibilityPanel(string message)
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                                                                              delegate ()
                                                                              {
                                                                                  updateContent.Text = message;
                                                                                  updateWindowPanel.Visibility = Visibility.Visible;
                                                                                  updatePanel.Visibility = Visibility.Visible;
                                                                                  noUpdatePanel.Visibility = Visibility.Collapsed;
                                                                                  this.pictureBoxLoading.Visibility = Visibility.Collapsed;
                                                                                  this.pictureBoxLoading.IsBusy = false;
                                                                              }));
        }
        #endregion
    }
    #region Updater-Assembly
    /// <summary>
    /// To Check the product updates
    /// </summary>
    public class UpdaterResult
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UpdaterResult class.
        /// </summary>
        public UpdaterResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpdaterResult class with a JSON.
        /// </summary>
        /// <param name="json">JSON framed based on the update result, which contains the LatestVersion and Message for the update.</param>
        public UpdaterResult(string json)
        {
            // JObject.Parse throws on text that is not JSON. A missing key makes the indexer
            // return null, so ToString throws. CheckForUpdates catches both and returns its
            // default result with null fields.
            JObject jsonType = JObject.Parse(json);
            LatestVersion = jsonType["LatestVersion"].ToString();
            Message = jsonType["Message"].ToString();
        }

        #endregion

        /// <summary>
        /// To get latest version
        /// </summary>
        public string LatestVersion { get; set; }

        /// <summary>
        /// To get message
        /// </summary>
        public string Message { get; set; }
    }

    public static class CheckForUpdate
    {
        /// <summary>
        /// To Check the product updates
        /// </summary>
        /// <param name="platform">Platform to check updates with</param>
        /// <param name="currentVersion">Current version of the product</param>
        public static UpdaterResult CheckForUpdates(string platform, string currentVersion)
        {
            UpdaterResult result = new UpdaterResult();

            try
            {
                string platformShortName = string.Empty;
                // Matching is case-insensitive on the input. For example, "Windows" becomes
                // "windowsforms" and "File Formats" becomes "fileformats". Any unlisted name is
                // only lower-cased, so "WPF" becomes "wpf".
                if (platform.ToLower().Equals("asp.net mvc - ej2"))
                {
                    platformShortName = "aspnetmvc-js2";
                }
                else if (platform.ToLower().Equals("asp.net core - ej2"))
                {
                    platformShortName = "aspnetcore-js2";
                }
                else if (platform.ToLower().Equals("javascript - ej2"))
                {
                    platformShortName = "essential-js2";
                }
                else if (platform.ToLower().Equals("windows"))
                {
                    platformShortName = "windowsforms";
                }
                else if (platform.ToLower().Equals("universal windows"))
                {
                    platformShortName = "universalwindows";
                }
                else if (platform.ToLower().Equals("asp.net"))
                {
                    platformShortName = "aspnet-js1";
                }
                else if (platform.ToLower().Equals("asp.net mvc"))
                {
                    platformShortName = "aspnetmvc-js1";
                }
                else if (platform.ToLower().Equals("asp.net core"))
                {
                    platformShortName = "aspnetcore-js1";
                }
                else if (platform.ToLower().Equals("javascript"))
                {
                    platformShortName = "javascript-js1";
                }
                else if (platform.ToLower().Equals("file formats"))
                {
                    platformShortName = "fileformats";
                }
                else if (platform.ToLower().Equals(".net maui"))
                {
                    platformShortName = "maui";
                }
                else
                {
                    platformShortName = platform.ToLower();
                }
                {
                    string httpReqUrl = ConfigurationManager.AppSettings["apiBaseUri"] + "checkforupdates/v2/" + platformShortName + "/" + currentVersion;
                    var request = (HttpWebRequest)WebRequest.Create(httpReqUrl);
                    // GetResponse throws WebException for error status codes, so those replies
                    // also take the logging path.
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var jsonContent = reader.ReadToEnd();

                        result = new UpdaterResult(jsonContent);
                    }
                }

            }

            catch (Exception ex)
            {
                // Logging failures are swallowed, so CheckForUpdates still returns its default
                // result.
                try
                {
                    // Writes the stack trace to a log under the samples path's Config folder.
                    Logger.LogWriter("Stack Trace : ", EssentialStudio.CurrentVersion.SamplesPath + "Config\\Vendor Control Panel.log");
                    Logger.LogWriter(ex.ToString(), EssentialStudio.CurrentVersion.SamplesPath + "Config\\Vendor Control Panel.log");
                    // Also keeps a short log in the working directory. New entries are appended
                    // after blank lines; the first entry creates the file. Each entry ends with a
                    // row of 65 asterisks.
                    if (File.Exists("Vendor Control Panel.log"))
                    {
                        File.AppendAllText("Vendor Control Panel.log", "\r\n" + "\r\n" + "Date Time : " + DateTime.Now.ToString() + "\r\n" + "\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n" + "\r\n" + new string('*', 65));
                    }
                    else
                    {
                        File.WriteAllText("Vendor Control Panel.log", "Date Time : " + DateTime.Now.ToString() + "\r\n" + "\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n" + "\r\n" + new string('*', 65));
                    }
                }
                catch (Exception)
                {

                }

            }
            return result;
        }

    }
    #endregion
}

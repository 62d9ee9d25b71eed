/*
 * Shows a popup listing the software prerequisites for one product edition and platform, and lets
 * the user re-run a detection tool. CheckPlatforms first makes the matching platform panel
 * visible, then shows a label for each prerequisite the install checks report as missing, making
 * the window 25 units taller per label. SetColor stripes the visible panels and highlights the
 * panel that matches the selection; it reads panel visibility, so its striping follows whatever
 * CheckPlatforms last made visible. ReCheck closes the window and launches an external generator
 * with the platform name. Every handler catches its own exceptions and writes them to two log
 * files, and a failure while logging is ignored.
 */
using Launcher.CommonUtils;
using Syncfusion.Install.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using LauncherGenerator;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for PopupWindow.xaml
    /// </summary>
    public partial class PopupWindow
    {
        /// <summary>
        /// Edition last passed to SetColor or CheckPlatforms; both methods overwrite it before
        /// reading its Name.
        /// </summary>
        private Edition SelectedEdition;

        private Platform SelectedPlatform;
	
	/// <summary>
	/// Static, so one instance is shared by every PopupWindow. It supplies the ASP.NET Core 3.1,
	/// .NET 5 and .NET 6 checks, while other checks go through the SDK type used without
	/// qualification.
	/// </summary>
	static InstallInfoGenerator.SDK sdkProperty = new InstallInfoGenerator.SDK();
        /// <summary>
        /// Only calls the base implementation and adds no behaviour of its own.
        /// </summary>
        public override void OnApplyTemplate()
        {

            base.OnApplyTemplate();

        }

        /// <summary>
        /// Base folder for the first log file; each handler appends "Config\Syncfusion Control
        /// Panel.log" to it. It is empty until the constructor runs.
        /// </summary>
        string samplePath = string.Empty;
        string appTitle = string.Empty;
        /// <summary>
        /// Platform name given to the constructor. ReCheck passes it to the generator and compares
        /// it with "Universal Windows"; CheckPlatforms uses the Platform argument instead.
        /// </summary>
        string platform = string.Empty;
        /// <summary>
        ///     Initializes a new instance of the <see cref="PopupWindow" /> class.
        /// </summary>
        /// <param name="title">Represents title</param>
        /// <param name="platformName">Represents platform name</param>
        public PopupWindow(string title, string platformName)
        {
            // Read before InitializeComponent, so the log path is already set if any later handler
            // fails.
            samplePath =EssentialStudio.CurrentVersion.SamplesPath;
            appTitle = title;
            platform = platformName;
            InitializeComponent();
            // Set after InitializeComponent, so it replaces any title given in the markup.
            Title = appTitle;

            // Escape handling is attached in code here; the mouse and button handlers below are
            // wired elsewhere.
            KeyDown += PopupWindow_KeyDown;
        }

        /// <summary>
        /// Lets the user drag the borderless popup by pressing the left mouse button on it.
        /// </summary>
        private void PopupWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException when the left button is not actually
                // down; the catch below logs that case instead of letting it escape.
                this.DragMove();
            }
            catch (Exception ex)
            {
                // Same logging pattern as every handler here: two lines go to the Logger file
                // under samplePath, then a dated entry goes to a file named only by a relative
                // path. The empty inner catch ensures that a logging failure never leaves the
                // handler.
                try
                {
                    Logger.LogWriter("Dragging the Pop up window.", samplePath + "Config\\Syncfusion Control Panel.log");
                    Logger.LogWriter(ex.ToString(), samplePath + "Config\\Syncfusion Control Panel.log");
                    // The relative path resolves against the process's current directory. ReCheck
                    // changes that directory to the generator's folder, so later entries can land
                    // in a different file.
                    if (File.Exists("Syncfusion Control Panel.log"))
                    {
                        // An existing file gets two blank lines, the time, the exception message
                        // and a row of 65 asterisks. A new file gets the same text without the
                        // leading blank lines.
                        File.AppendAllText("Syncfusion Control Panel.log", "\r\n\r\n" + "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n"+ new string('*', 65));
                    }
                    else
                    {
                        File.WriteAllText("Syncfusion Control Panel.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n"+ new string('*', 65));
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        private void PopupWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Compares the key's enum name as a string; Key.Escape formats as "Escape", so
                // only the Escape key closes the window.
                if ((e.Key.ToString() == "Escape"))
                {
                    // Close ends this window for good, while the close button only hides it.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows any failure raised while closing, in the same way as the drag
                // handler.
                try
                {
                    Logger.LogWriter("Escape key is pressed.", samplePath + "Config\\Syncfusion Control Panel.log");
                    Logger.LogWriter(ex.ToString(), samplePath + "Config\\Syncfusion Control Panel.log");
                    if (File.Exists("Syncfusion Control Panel.log"))
                    {
                        File.AppendAllText("Syncfusion Control Panel.log", "\r\n\r\n" + "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n"+ new string('*', 65));
                    }
                    else
                    {
                        File.WriteAllText("Syncfusion Control Panel.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n"+ new string('*', 65));
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        ///     Sets color
        /// </summary>
        /// <param name="Edition">Represents edition</param>
        /// <param name="Platform">Represents platform</param>
        public void SetColor(Edition Edition, Platform Platform)
        {
            // Stores the selection, then walks every child of AllPanels once. Each visible panel
            // gets an alternating background, and the panel matching the selection is then painted
            // yellow over its stripe.
            this.SelectedEdition = Edition;
            this.SelectedPlatform = Platform;
            // Toggle for the stripe. It is false before a light-grey panel and true before a white
            // one, so the first visible panel is always grey.
            bool color = false;

            // Example with children A visible, B hidden, C visible and D visible: A turns grey and
            // the toggle becomes true, B is skipped, C turns white and the toggle becomes false,
            // and D turns grey.
            for (int i = 0; i < this.AllPanels.Children.Count; i++)
            {
                System.Windows.Controls.Panel panel = this.AllPanels.Children[i] as System.Windows.Controls.Panel;
                // Hidden panels match neither branch, so they keep their old background and do not
                // flip the toggle.
                if (panel.Visibility == Visibility.Visible && !color)
                {
                    System.Windows.Media.Color clr = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFF7F7F7");
                    panel.Background = new System.Windows.Media.SolidColorBrush(clr);
                    color = true;
                }
                else if (panel.Visibility == Visibility.Visible)
                {
                    panel.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                    color = false;
                }

                // Because && binds tighter than ||, this is one OR of six conditions. Web Forms,
                // Windows Forms, WPF and UWP match on the platform alone, while the two MVC panels
                // also need a specific edition name. The test does not check visibility, so a
                // hidden panel can be painted too.
                if (panel.Name == "aspPanel" && SelectedPlatform.Name == "ASP.NET Web Forms" || (panel.Name == "mvcPanel" && SelectedPlatform.Name == "ASP.NET MVC" && SelectedEdition.Name == "WEB (Essential JS 1)" || (panel.Name == "mvcej2Panel" && SelectedPlatform.Name == "ASP.NET MVC" && SelectedEdition.Name == "WEB" || (panel.Name == "wfPanel" && SelectedPlatform.Name == "Windows Forms" || (panel.Name == "wpfPanel" && SelectedPlatform.Name == "WPF" || panel.Name == "universalWindowsPanel" && SelectedPlatform.Name == "UWP")))))
                { // Sets highlighted color
                    // Runs after the stripe step in the same pass, so the highlight replaces that
                    // panel's grey or white.
                    System.Windows.Media.Color clr = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FCF188");
                    panel.Background = new System.Windows.Media.SolidColorBrush(clr);
                }
            }
        }

        /// <summary>
        ///     Checks platforms
        /// </summary>
        /// <param name="Edition">Represetns edition</param>
        /// <param name="Platform">Represents platform</param>
        public void CheckPlatforms(Edition Edition, Platform Platform)
        {
            // Works in two phases. An if/else chain picks one platform panel to show, and then a
            // try block shows a label for each missing prerequisite of that platform.
            this.SelectedEdition = Edition;
            this.SelectedPlatform = Platform;
            // Ordinal, case-sensitive matches, and the first match wins. ASP.NET MVC and ASP.NET
            // Core need the edition name to be exactly "WEB" or "WEB (Essential JS 1)", and
            // ASP.NET Core Blazor needs "WEB". A name that matches no branch leaves every panel's
            // visibility unchanged.
            if (string.Compare(SelectedPlatform.Name, "ASP.NET Web Forms", StringComparison.Ordinal) == 0)
            {
                // Each branch hides the shared panel set first, so the panel made visible on the
                // next line is the one that ends up shown among those.
                this.HighlightVisibilityForPlatformSelected();
                this.aspPanel.Visibility = Visibility.Visible;
            }
            else if (SelectedEdition.Name == "WEB (Essential JS 1)" && string.Compare(SelectedPlatform.Name, "ASP.NET MVC", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.mvcPanel.Visibility = Visibility.Visible;
            }
            else if (SelectedEdition.Name == "WEB" && string.Compare(SelectedPlatform.Name, "ASP.NET MVC", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.mvcej2Panel.Visibility = Visibility.Visible;
            }
            else if (SelectedEdition.Name == "WEB (Essential JS 1)" && string.Compare(SelectedPlatform.Name, "ASP.NET Core", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.mvcCorePanel.Visibility = Visibility.Visible;
            }
            else if (SelectedEdition.Name == "WEB" && string.Compare(SelectedPlatform.Name, "ASP.NET Core", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.mvcCoreej2Panel.Visibility = Visibility.Visible;
            }
	    else if (SelectedEdition.Name == "WEB" && string.Compare(SelectedPlatform.Name, "ASP.NET Core Blazor", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.aspnetcoreej2blazorPanel.Visibility = Visibility.Visible;
            }
	    else if (string.Compare(SelectedPlatform.Name, "Blazor", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.blazorPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, "Windows Forms", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.wfPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, "WPF", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.wpfPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, "UWP", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.universalWindowsPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, "WinUI", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.winuiPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, "JSP", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.jspPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, "Flutter", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.flutterPanel.Visibility = Visibility.Visible;
            }
            else if (string.Compare(SelectedPlatform.Name, ".NET MAUI", StringComparison.Ordinal) == 0)
            {
                this.HighlightVisibilityForPlatformSelected();
                this.mauiPanel.Visibility = Visibility.Visible;
            }
            // Second phase. In each branch a satisfied check hides its label, and a missing
            // prerequisite shows its label and adds 25 to the window height.
            try
            {
                // Lower-cased once here; only the UWP branch uses it, to search for the server OS
                // name.
                string osName = OS.Name.ToLower();
                // This phase tests the edition's own SelectedPlatform, not the Platform argument
                // used by the first phase, so the two can pick different branches if they
                // disagree.
                if (SelectedEdition.SelectedPlatform.Name == "Windows Forms")
                {

                    // Reads as: 2.0, or 3.5 with SP1 or SP2, or any of 4.0, 4.5, 4.5.1 or 4.6.
                    // Plain 3.5 without a service pack does not count, because the && groups 3.5
                    // with its service-pack test.
                    if (Framework.IsFramework20Installed || (Framework.IsFramework35Installed && (Framework.IsFramework35ServicePackOne || Framework.IsFramework35ServicePackTwo) || Framework.IsFramework40Installed || Framework.IsFramework45Installed || Framework.IsFramework451Installed || Framework.IsFramework46Installed))
                    {
                        this.WFFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.WFFWCtLB.Visibility = Visibility.Visible;
                        // The height is raised from its current value, so each missing item
                        // stacks. For example, three missing MVC items add 75, and calling the
                        // method again on the same window adds again.
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                } else if (SelectedEdition.Name == "WEB (Essential JS 1)" && SelectedEdition.SelectedPlatform.Name == "ASP.NET MVC") {
                    // Any one of the listed Visual Studio releases satisfies the IDE requirement.
                    if (IDE.IsVS2022Installed || IDE.IsVS2019Installed || IDE.IsVS2017Installed || IDE.IsVS2015Installed || IDE.IsVS2012Installed || IDE.IsVS2013Installed)
                    {
                        this.mvcVSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcVSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    // Same framework test as Windows Forms, except that .NET 2.0 alone no longer
                    // qualifies.
                    if (Framework.IsFramework35Installed && (Framework.IsFramework35ServicePackOne || Framework.IsFramework35ServicePackTwo) || Framework.IsFramework40Installed || Framework.IsFramework45Installed || Framework.IsFramework451Installed || Framework.IsFramework46Installed)
                    {
                        this.mvcDotFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcDotFWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    // The MVC label is also hidden when Visual Studio 2013 or 2015 is present,
                    // even if no MVC 5 install is detected.
                    if (ASPMVC.IsMVC5Installed || IDE.IsVS2013Installed || IDE.IsVS2015Installed || ASPMVC.IsVS2017OrLaterMVCInstalled)
                    {
                        this.mvcFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcFWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                } else if (SelectedEdition.Name == "WEB" && SelectedEdition.SelectedPlatform.Name == "ASP.NET MVC") {
                    // The WEB edition of MVC accepts only Visual Studio 2017, 2019 or 2022.
                    if (IDE.IsVS2017Installed|| IDE.IsVS2019Installed || IDE.IsVS2022Installed)
                    {
                        this.mvcej2VSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcej2VSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    // Requires .NET 4.5, 4.5.1 or 4.6; the older frameworks accepted by the other
                    // MVC branch do not count here.
                    if (Framework.IsFramework45Installed || Framework.IsFramework451Installed || Framework.IsFramework46Installed)
                    {
                        this.mvcej2DotFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcej2DotFWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    if (IDE.IsVS2013Installed || IDE.IsVS2015Installed || ASPMVC.IsVS2017OrLaterMVCInstalled)
                    {
                        this.mvcej2FWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcej2FWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }

                }
                else if (SelectedEdition.Name == "WEB (Essential JS 1)" && SelectedEdition.SelectedPlatform.Name == "ASP.NET Core")
                {
                    // Only .NET 4.6 hides the framework label for ASP.NET Core.
                    if (Framework.IsFramework46Installed)
                    {
                        this.mvcCoreDotFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcCoreDotFWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    // The last term groups Visual Studio 2015 Update 3 with the RC2-or-higher SDK,
                    // and both must be present. Any one of the other SDK checks is enough on its
                    // own.
                    if (SDK.IsASPNETCore21Installed || SDK.IsASPNETCore30Installed || sdkProperty.IsASPNETCore31Installed || sdkProperty.IsNET50Installed || IDE.IsVS2015Update3Installed && SDK.IsASPNETCore2015RC2orHigherInstalled)
                    {
                        this.NetCore21CtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.NetCore21CtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                } else if (SelectedEdition.Name == "WEB" && SelectedEdition.SelectedPlatform.Name == "ASP.NET Core") {
                    if (Framework.IsFramework46Installed)
                    {
                        this.mvcCoreej2DotFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvcCoreej2DotFWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    // Any ASP.NET Core SDK from 2.0 through .NET 6 hides this label.
                    if (SDK.IsASPNETCore20Installed || SDK.IsASPNETCore21Installed || SDK.IsASPNETCore30Installed || sdkProperty.IsASPNETCore31Installed || sdkProperty.IsNET50Installed || sdkProperty.IsNET60Installed)
                    {
                        this.mvc6RCej2CtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mvc6RCej2CtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
		else if (SelectedEdition.Name == "WEB" && SelectedEdition.SelectedPlatform.Name == "ASP.NET Core Blazor")
                {
                    // Blazor under the WEB edition needs Visual Studio 2019 or 2022, plus the 3.0
                    // SDK checked next.
                    if (IDE.IsVS2019Installed || IDE.IsVS2022Installed)
                    {
                        this.aspnetcoreej2blazorVSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.aspnetcoreej2blazorVSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                    if (SDK.IsASPNETCore30Installed)
                    {
                        this.aspnetcoreej2blazorsdkCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.aspnetcoreej2blazorsdkCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
		else if (SelectedEdition.SelectedPlatform.Name == "Blazor")

                {
                    // Standalone Blazor is satisfied by ASP.NET Core 3.1, .NET 5 or .NET 6.
                    if (sdkProperty.IsASPNETCore31Installed || sdkProperty.IsNET50Installed || sdkProperty.IsNET60Installed)
                    {
                        this.blazorCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.blazorCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
                else if (SelectedEdition.SelectedPlatform.Name == "ASP.NET Web Forms" || SelectedEdition.SelectedPlatform.Name == "WPF")
                {
                    // Web Forms and WPF share one framework test. Both labels are set together, so
                    // the one belonging to the other platform changes as well, and the window
                    // grows by 25 only once.
                    if (Framework.IsFramework35Installed && (Framework.IsFramework35ServicePackOne || Framework.IsFramework35ServicePackTwo) || Framework.IsFramework40Installed || Framework.IsFramework45Installed || Framework.IsFramework451Installed || Framework.IsFramework46Installed)
                    {
                        this.aspFWCtLB.Visibility = Visibility.Hidden;
                        this.wpfFWCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.aspFWCtLB.Visibility = Visibility.Visible;
                        this.wpfFWCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
                else if (SelectedEdition.SelectedPlatform.Name == "UWP")
                {
                    // Visual Studio here means 2017 update 15.4 or later, 2019 or 2022. If Visual
                    // Studio and the UWP tools are both present, both labels hide. If only Visual
                    // Studio is present, the tools label shows (+25). If only the tools are
                    // present, the Visual Studio label shows (+25). If neither is present, both
                    // labels show (+50).
                    if ((IDE.IsVS2017UpdateVersionFifteenFourOrLaterInstalled || IDE.IsVS2019Installed || IDE.IsVS2022Installed) && UWP.IsVS2017OrLaterUWPDevToolsInstalled)
                    {
                        this.universalWindowsVSCtLB.Visibility = Visibility.Hidden;
                        this.uwpDevelopmentToolsCtLB.Visibility = Visibility.Hidden;
                    }
                    else if ((IDE.IsVS2017UpdateVersionFifteenFourOrLaterInstalled || IDE.IsVS2019Installed || IDE.IsVS2022Installed) && !UWP.IsVS2017OrLaterUWPDevToolsInstalled)
                    {
                        this.uwpDevelopmentToolsCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                        this.universalWindowsVSCtLB.Visibility = Visibility.Hidden;
                    }
                    else if (!IDE.IsVS2017UpdateVersionFifteenFourOrLaterInstalled && !IDE.IsVS2019Installed && !IDE.IsVS2022Installed && UWP.IsVS2017OrLaterUWPDevToolsInstalled)
                    {
                        this.universalWindowsVSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                        this.uwpDevelopmentToolsCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.uwpDevelopmentToolsCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                        this.universalWindowsVSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }

                    // The OS label hides on Fall Creators Update or later, or when the lower-cased
                    // OS name contains "windows server 2016".
                    if (OS.IsWindows10FallCreatorsOSOrLaterInstalled || osName.ToLower().Contains("windows server 2016"))
                    {
                        this.universalWindowsOSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.universalWindowsOSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }

                    // Separate from the OS check, so a machine with a new enough OS can still be
                    // missing the SDK and show this label.
                    if (SDK.IsWindows10FallCreatorsUpdateSDKOrLaterInstalled)
                    {
                        this.uwpDevelopmentKitCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.uwpDevelopmentKitCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
                else if (SelectedEdition.SelectedPlatform.Name == "JSP")
                {
                    // JSP checks only for a JDK.
                    if (Android.IsJDKInstalled)
                    {
                        this.jspjdkLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.jspjdkLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
                // Starts a new if rather than continuing the chain above; since it compares a
                // different platform name, it adds no second branch for the same platform.
                if (SelectedEdition.SelectedPlatform.Name == "Flutter")
                {
                    // Either the Android SDK or Android Studio hides the Flutter label.
                    if (Android.IsAndroidSDKInstalled || Android.IsAndroidStudioInstalled) {
                        this.fluttersdk.Visibility = Visibility.Hidden;
                    } else {
                        this.fluttersdk.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
                if (SelectedEdition.SelectedPlatform.Name == ".NET MAUI")
                {
                    // .NET MAUI requires a stable Visual Studio 2022 and a qualifying Windows 10
                    // OS, each with its own label.
                    if (IDE.IsVS2022StableVSInstalled)
                    {
                        this.mauiVSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mauiVSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }

                    if (OS.IsWindows10OSForMAUIInstalled)
                    {
                        this.mauiOSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.mauiOSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                } else if (SelectedEdition.SelectedPlatform.Name == "WinUI") {
                    // WinUI has three independent checks (Visual Studio 2022, OS and SDK), so up
                    // to 75 can be added to the height.
                    if (IDE.IsVS2022Installed)
                    {
                        this.winuiVSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.winuiVSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }

                    if (OS.IsWindows10OSForWinUIInstalled)
                    {
                        this.winuiOSCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.winuiOSCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }

                    if (SDK.IsWindows10FSDKForWinUIInstalled)
                    {
                        this.winuiDevelopmentKitCtLB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.winuiDevelopmentKitCtLB.Visibility = Visibility.Visible;
                        this.popUpWindow.Height = this.popUpWindow.Height + 25;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from an install check stops the remaining checks. Labels and
                // height changes already applied stay in place, and the error is logged and
                // swallowed.
                try
                {
                    Logger.LogWriter("Dragging the Pop up window.", samplePath + "Config\\Syncfusion Control Panel.log");
                    Logger.LogWriter(ex.ToString(), samplePath + "Config\\Syncfusion Control Panel.log");
                    if (File.Exists("Syncfusion Control Panel.log"))
                    {
                        File.AppendAllText("Syncfusion Control Panel.log", "\r\n\r\n" + "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n"+ new string('*', 65));
                    }
                    else
                    {
                        File.WriteAllText("Syncfusion Control Panel.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n"+ new string('*', 65));
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        ///     Highlight requirements based on Desired Platform
        /// </summary>
        private void HighlightVisibilityForPlatformSelected()
        {
            // Hides six specific panels; the panels for MVC Core, Blazor, WinUI, JSP, Flutter and
            // MAUI are not touched here.
            this.aspPanel.Visibility = Visibility.Hidden;
	    this.aspnetcoreej2blazorPanel.Visibility = Visibility.Hidden;
            this.mvcPanel.Visibility = Visibility.Hidden;
            this.wfPanel.Visibility = Visibility.Hidden;
            this.wpfPanel.Visibility = Visibility.Hidden;
            this.universalWindowsPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        ///     Rechecks
        /// </summary>
        /// <param name="sender">Represents sender</param>
        /// <param name="e">Represents event args</param>
        private void ReCheck(object sender, RoutedEventArgs e)
        {
            // Reads the install root once; the generator path below is built from it.
            string StudioPath = EssentialStudio.CurrentVersion.StudioPath;
            try {
                // Closes the popup before anything else, so the generator runs and the message box
                // appears with this window already gone.
                this.Close();
                // When the generator is absent, no process or message follows, but the UWP update
                // below still runs.
                if (File.Exists(StudioPath + @"Utilities\InstallInfoGenerator\InstallInfoGenerator.exe")) {
                    Process process = new Process();
                    process.StartInfo.FileName = StudioPath + @"Utilities\InstallInfoGenerator\InstallInfoGenerator.exe";

                    // Quotes the platform name so that a name containing spaces reaches the
                    // generator as one argument.
                    process.StartInfo.Arguments = "\"" + this.platform + "\"";
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Changes the working directory for the whole process, not just the child.
                    // Later relative file access, including the log file in the catch blocks,
                    // resolves against this folder.
                    Environment.CurrentDirectory = Path.GetDirectoryName(process.StartInfo.FileName);
                    process.Start();
                    // Blocks the calling thread until the generator exits; the restart message is
                    // shown only after that.
                    process.WaitForExit();
                    process.Dispose();
                    this.MessageBoxShow("Please restart the " + appTitle + " to refresh the currently installed recommended software list.", appTitle, "OK");
                }
                    
                

                // Exact, case-sensitive comparison with the constructor's platform string. It runs
                // whether or not the generator existed, and after the generator has finished when
                // it did.
                if (this.platform.Equals("Universal Windows"))
                {
                    Helper.UpdateUWPSDKVersion();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // A failure anywhere in the recheck, including starting the process, is logged
                    // with the same two-file pattern and not rethrown.
                    Logger.LogWriter("Recheck is clicked.", samplePath + "Config\\Syncfusion Control Panel.log");
                    Logger.LogWriter(ex.ToString(), samplePath + "Config\\Syncfusion Control Panel.log");
                    if (File.Exists("Syncfusion Control Panel.log"))
                    {
                        File.AppendAllText("Syncfusion Control Panel.log", "\r\n\r\n" + "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n" + new string('*', 65));
                    }
                    else
                    {
                        File.WriteAllText("Syncfusion Control Panel.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\n" + "Error Details : " + ex.Message.ToString() + "\r\n\r\n" + new string('*', 65));
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        ///     Handles the Close event of the btnClose control.
        /// </summary>
        /// <param name="sender">Represents sender</param>
        /// <param name="e">Represents event args</param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Hides rather than closes, so the same window instance can be shown again with its
            // panels and height unchanged.
            this.Hide();
        }
        
        /// <summary>
        /// Represents method for message box
        /// </summary>
        /// <param name="content">Represents message's content</param>
        /// <param name="title">Represents title</param>
        /// <param name="btnContent">Represents button's content</param>
        private void MessageBoxShow(string content, string title, string btnContent)
        {
            // Builds a new message window each call and shows it modally, so the caller waits
            // until the user dismisses it.
            WPFMessageBox messageShow = new WPFMessageBox();
            messageShow.messageContent.Text = content;
            messageShow.messageText.Text = title;
            messageShow.messagebtnContent.Content = btnContent;
            messageShow.ShowDialog();
        }
    }
}

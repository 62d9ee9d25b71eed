/*
 * Four one-way WPF value converters turn a bound object's dynamic Name and, where used,
 * CurrentVersion members into tooltip or button text. Each converter follows the same path: reject
 * null or the empty-string instance, read the members late-bound, build text, and fall back to a
 * fixed generic string when the value is rejected or any step throws.
 */
using System;
using System.Windows.Data;

namespace Launcher
{
    /*MarkFor:
	{
	"Context" : "Essential Studio Control Panel",
	"Description" : "Tooltip for native product download button",
	}
	*MarkFor*/
    public class DownloadTooltipConverter : IValueConverter
    {
        /// <summary>
        /// Returns the download tooltip; the swallowed exception means a value without Name or
        /// CurrentVersion, or a null Name, yields the generic text rather than a binding error.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Member access is bound at run time, so any type exposing Name and CurrentVersion
                // works; a missing member throws a binder exception that the catch absorbs.
                dynamic latestInfo = value;
                // Casting to object makes this a reference comparison against string.Empty, not a
                // string content comparison.
                if (value != null && value != (object)string.Empty)
                {
                    string name = latestInfo.Name;
                    string version = latestInfo.CurrentVersion;
                    // Equals here is case-sensitive, so only "Flutter" exactly gets the packages
                    // wording; Name "WPF" gives "Click to download the Syncfusion Essential Studio
                    // for WPF v" followed by CurrentVersion and " setup".
                    string info = name.Equals("Flutter") ? "Click to get Syncfusion " + name + " packages" : "Click to download the Syncfusion Essential Studio for " + name + " v" + version + " setup";
                    return info;
                }
            }
            catch
            {

            }
            return "Click to download the latest version setup";
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // Throwing means these converters only support one-way bindings from source to target.
            throw new NotImplementedException();
        }
    }
    /*MarkFor:
	{
	"Context" : "Essential Studio Control Panel",
	"Description" : "Tooltip for learn more button",
	}
	*MarkFor*/
    public class LearnMoreTooltipConverter : IValueConverter
    {
        /// <summary>
        /// Same guard and fallback pattern as the download tooltip, but it reads only Name, so a
        /// missing CurrentVersion does not trigger the fallback.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                dynamic latestInfo = value;
                if (value != null && value != (object)string.Empty)
                {
                    string name = latestInfo.Name;
                    string info = name.Equals("Flutter") ? "Click to learn more about Syncfusion " + name : "Click to learn more about the Syncfusion Essential Studio for " + name + " setup";
                    return info;
                }
            }
            catch
            {

            }
            return "Click to learn more";
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    /*MarkFor:
	{
	"Context" : "Essential Studio Control Panel",
	"Description" : "Text for download button",
	}
	*MarkFor*/
    public class DownloadButtonContentConverter : IValueConverter
    {
        /// <summary>
        /// Both success and fallback paths produce "Download" except when Name is exactly
        /// "Flutter", which gives "Get Packages".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                dynamic latestInfo = value;
                if (value != null && value != (object)string.Empty)
                {
                    string productName = latestInfo.Name;
                    var info = productName.Equals("Flutter") ? "Get Packages" : "Download";
                    return info;
                }
            }
            catch
            {

            }
            return "Download";
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    /*MarkFor:
	{
	"Context" : "Essential Studio Control Panel",
	"Description" : "Tooltip for launch button",
	}
	*MarkFor*/
    public class LauncherTooltipConverter : IValueConverter
    {
        /// <summary>
        /// Unlike the other converters, it has no Flutter branch, so every product gets the same
        /// launch wording.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                dynamic latestInfo = value;
                if (value != null && value != (object)string.Empty)
                {
                    string name = latestInfo.Name;
                    string version = latestInfo.CurrentVersion;
                    return ("Click to launch the Syncfusion Essential Studio for " + name + " v" + version + " control panel");
                }
            }
            catch
            {

            }
            return "Click to launch the control panel";
        }
        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

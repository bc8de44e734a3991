using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace App
{
    /// <summary>
    /// The product's name, ids and the vendor's public keys are not part of this source, so they
    /// stay empty. ServerDateURL comes from App.config.
    /// </summary>
    internal static class ProductInfo
    {
        internal static readonly string productName = string.Empty;
        internal static readonly int productID = 0;
        internal static readonly string pk = string.Empty;
        internal static readonly string eccpk = string.Empty;

        internal static readonly string UserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "YouViewer");
        internal static readonly string LocalUserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "YouViewer");
        internal static readonly string CommonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "YouViewer");
        internal static readonly string FfmpegPath = Path.Combine(LocalUserPath, "ffmpeg");
        internal static readonly string LegacyLicenseDir = string.Empty;
        internal static readonly string licenseFilePath = Path.Combine(CommonPath, "license.lic");
        internal static readonly string CommonKeyFilePath = Path.Combine(CommonPath, "key.xml");

        internal static readonly string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        internal static string UserName;

        /// <summary>
        /// Length of the trial in days.
        /// </summary>
        internal static readonly int daysFree = 30;
        internal static int DaysSinceInstall;
        internal static DateTime installDate = DateTime.Now;
        internal static DateTime internetDate;

        /// <summary>
        /// Milliseconds that the date request may take.
        /// </summary>
        internal static readonly int ServerDateTimeOut = 5000;
        internal static readonly int DefaultConnectionLimit = 10;
        internal static readonly string ServerDateURL = ConfigurationManager.AppSettings["ServerDateURL"];
    }
}

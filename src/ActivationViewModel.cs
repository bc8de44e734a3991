/*
 * Holds the activation form's state (key, email, user name, hardware id, activation results and
 * the licence checker) in one shared object. The object is created on the first GetInstance call.
 * UserKey and UserEmail store nothing of their own and write through to LicenseKey and Email.
 * AboutViewModel uses the same single-instance pattern but holds only a user name.
 */
using System;
using SoftActivate.Licensing;

namespace App
{
    /// <summary>
    /// One instance serves the activation form and LicenseManager.
    /// </summary>
    public sealed class ActivationViewModel : ObservableBase
    {
        private static ActivationViewModel instance = null;

        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get an instance.
        /// </summary>
        private ActivationViewModel() { }

        public static ActivationViewModel GetInstance()
        {
            // The instance is created on the first call, and the same object is returned on every
            // later call, so every caller sees the same key and results.
            if (instance == null)
            {
                instance = new ActivationViewModel();
            }
            return instance;
        }

        public static string AppName
        {
            // The name is static and is read straight from ProductInfo.productName, which is empty
            // in ProductInfo.
            get { return ProductInfo.productName; }
        }

        public string LicenseKey { get; set; }

        /// <summary>
        /// The activation form's name for LicenseKey.
        /// </summary>
        public string UserKey
        {
            // Reading or writing UserKey reads or writes LicenseKey, so the two names always hold
            // the same value.
            get { return LicenseKey; }
            set { LicenseKey = value; }
        }

        public string Email { get; set; }

        /// <summary>
        /// The activation form's name for Email.
        /// </summary>
        public string UserEmail
        {
            // Like UserKey, this passes through to Email.
            get { return Email; }
            set { Email = value; }
        }

        public string UserName { get; set; }
        public string HardwareId { get; set; }
        public string ActivationKey { get; set; }
        public bool IsActivated { get; set; }
        public string ActivationResult { get; set; }
        public bool IsValidatingKey { get; set; }
        public string WarningMessage { get; set; }
        public LicenseChecker objLicense { get; set; }
        public string LicenseType { get; set; }
        /// <summary>
        /// This stays DateTime.MinValue until something sets it.
        /// </summary>
        public DateTime ExpirationDate { get; set; }
    }

    public sealed class AboutViewModel
    {
        private static AboutViewModel instance = null;

        private AboutViewModel() { }

        public static AboutViewModel GetInstance()
        {
            // This instance is separate from ActivationViewModel's, so the two user names are not
            // linked.
            if (instance == null)
            {
                instance = new AboutViewModel();
            }
            return instance;
        }

        public string UserName { get; set; }
    }
}

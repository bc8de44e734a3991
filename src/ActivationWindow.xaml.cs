/*
 * Runs a WPF license activation dialog whose state lives in one view model that every instance
 * shares through a static field. The user either picks a license file, which is loaded before the
 * window closes, or enters an email and key. The email must pass three checks before the key goes
 * to the licensing library's LicenseChecker for an asynchronous server check. Completion and error
 * callbacks registered on that checker record the outcome on the view model and save license
 * details on success. They then use the window's Dispatcher to update the controls and either
 * close the dialog or reset it for another try.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App
{
    /// <summary>
    /// Interaction logic for ActivationWindow.xaml
    /// </summary>
    public sealed partial class ActivationWindow : ModernWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every ActivationWindow binds to and updates the same view model, and a result
        /// or pending state set by one window is seen by the next.
        /// </summary>
        private static ActivationViewModel vm = null;
        /// <summary>
        /// Backing field for LicensePath, which stays null until a file is browsed for.
        /// </summary>
        private string licensePath;

        /// <summary>
        /// Runs once before the first window is built, so the view model and the four routed
        /// commands exist before any instance uses them.
        /// </summary>
        static ActivationWindow()
        {
            vm = ActivationViewModel.GetInstance();

            ActivateLicenseCommand = new RoutedUICommand("Activate", "ActivateLicenseCommand", typeof(ActivationWindow));
            RegisterLicenseCommand = new RoutedUICommand("Save", "RegisterLicenseCommand", typeof(ActivationWindow));
            CancelCommand = new RoutedUICommand("Cancel", "CancelCommand", typeof(ActivationWindow));
            SelectLicenseCommand = new RoutedUICommand("Select License", "SelectLicenseCommand", typeof(ActivationWindow));
        }

        public ActivationWindow()
        {
            this.InitializeComponent();
            this.DataContext = vm;
            // A check started from an earlier window may still be running, so inputs stay locked
            // and a second check cannot be launched over the shared objLicense.
            if (vm.IsValidatingKey)
            {
                this.emailTextBox.IsEnabled = false;
                this.licenseKeyTextBox.IsEnabled = false;
                this.activateButton.IsEnabled = false;
            }
        }

        public string LicensePath
        {
            get { return licensePath; }
            // Raising the notification lets any binding to LicensePath refresh after OnSelect
            // assigns it.
            set { licensePath = value; this.OnPropertyChanged("LicensePath"); }
        }

        #region INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // Null when nothing has subscribed, and the check avoids invoking an empty delegate.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion








        /// <summary>
        /// Each command is created in the static constructor, and its CanExecute handler below
        /// always sets true, so this class never disables any of them.
        /// </summary>
        public static RoutedUICommand ActivateLicenseCommand;
        public static RoutedUICommand RegisterLicenseCommand;
        public static RoutedUICommand CancelCommand;
        public static RoutedUICommand SelectLicenseCommand;

        private void ActivateLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        /// <summary>
        /// Only closes the window, because the server activation flow starts from OnActivate
        /// instead.
        /// </summary>
        private void ActivateLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }
        private void RegisterLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void RegisterLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Uses the path chosen through SelectLicenseCommand, and writes the result string to
            // the shared view model before closing so it outlives the window.
            LicenseManager.LoadLicense(this.LicensePath);
            vm.ActivationResult = EmbeddedStringReader.ReadString(42162);
            this.Close();
        }
        private void CancelCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CancelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }
        private void SelectLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        /// <summary>
        /// Delegates to OnSelect so the command and the direct event handler share one browse path.
        /// </summary>
        private void SelectLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.OnSelect(sender, e);
        }








        private void OnSelect(object sender, RoutedEventArgs e)
        {
            this.LicensePath = LicenseManager.BrowseLicenseFile();
        }
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // The result is recorded before DialogResult is set, because setting DialogResult
            // closes a window opened with ShowDialog and is only allowed on such a window.
            vm.ActivationResult = EmbeddedStringReader.ReadString(413);
            this.DialogResult = false;
            this.Close();
        }
        private void OnActivate(object sender, RoutedEventArgs e)
        {
            vm.WarningMessage = "Activating License Key";

            string email = this.emailTextBox.Text.Trim();

            // The local part is word characters plus a few symbols, and each domain label starts
            // and ends with a letter or digit and is at most 63 characters long. The address ends
            // in one or two dot suffixes of 2 to 6 letters each.
            var pattern = @"^ {0,}[\w-\+_']+(\.[\w-\+_']+)*@[A-Za-z0-9]([\w-]{0,61}[A-Za-z0-9])?(\.[A-Za-z0-9]([\w-]{0,61}[A-Za-z0-9])?)*(\.[A-Za-z]{2,6}){1,2}$";
            var match = System.Text.RegularExpressions.Regex.Match(email, pattern);
            // All three tests must pass: the pattern, non-blank text and MailAddress parsing. Any
            // failure shows the notice and returns without starting a check.
            if (!match.Success || string.IsNullOrWhiteSpace(this.emailTextBox.Text.Trim()) || !IsValidEmail(this.emailTextBox.Text.Trim()))
            {
                MessageBoxResult result = MessageBox.Show("A valid email must be entered. If your email address is not recognized, contact us to update your license. Also, use a reliable, tested email address,\r\n\r\ne.g. info@yourdomain.com", "Email", MessageBoxButton.OK, MessageBoxImage.Information);
                // Marks the routed event handled so it stops routing.
                e.Handled = true;
                return;
            }

            // Shown before the asynchronous check starts and hidden again by ActivateSucceeded,
            // ActivateComplete2 or ActivateError2.
            this.progressBar.Visibility = System.Windows.Visibility.Visible;
            this.ActivateKey();
        }

        private static bool IsValidEmail(string email)
        {
            try
            {
                // MailAddress throws on text it cannot parse, so only the absence of an exception
                // matters and the instance is discarded.
                var addr = new System.Net.Mail.MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void ActivateKey()
        {
            // Set first so that a window opened during the check starts with its inputs disabled.
            vm.IsValidatingKey = true;
            // Builds the checker from the app name, this machine's ID, the trimmed key and the
            // product ID, and stores it on the view model so the callbacks can query it.
            vm.objLicense = SoftActivate.Licensing.LicenseChecker.GetLicenseChecker(ActivationViewModel.AppName, SecondaryUtilities.getMachineID(), this.licenseKeyTextBox.Text.Trim(), null, ProductInfo.productID);

            SoftActivate.Licensing.LicenseChecker.tvmMethod(vm.objLicense, SoftActivate.Licensing.TIME_VALIDATION_METHOD.TIME_VALIDATION_CURRENT_TIME);
            // Both callbacks are attached before the server check starts, so any result the check
            // raises has a handler to reach.
            SoftActivate.Licensing.LicenseChecker.licenseExceptionThrown(vm.objLicense, new SoftActivate.Licensing.LicensingExceptionEventHandler(ActivateError));
            SoftActivate.Licensing.LicenseChecker.licenseCheckComplete(vm.objLicense, new SoftActivate.Licensing.LicensingCompleteEventHandler(ActivateComplete));
            SoftActivate.Licensing.LicenseChecker.asyncLicenseCheckFromServer(vm.objLicense);
        }

        /// <summary>
        /// On success it copies the license type, activation key and expiration date into both the
        /// saved LicenseInfo and the view model, then hands off to ActivateSucceeded. Otherwise it
        /// maps the license status to a message.
        /// </summary>
        private void ActivateComplete()
        {
            if (SoftActivate.Licensing.LicenseChecker.isLicensed(vm.objLicense))
            {
                YouViewer.LicenseInfo objLicenseInfo = YouViewer.LicenseInfo.GetLicenseInfo();
                // The email and key are read from the view model, not from the text boxes
                // directly.
                objLicenseInfo.Email = vm.UserEmail.Trim();
                objLicenseInfo.LicenseKey = vm.UserKey.Trim();
                objLicenseInfo.LicenseType = SoftActivate.Licensing.LicenseChecker.getLicenseType(vm.objLicense);
                vm.LicenseType = SoftActivate.Licensing.LicenseChecker.getLicenseType(vm.objLicense);
                objLicenseInfo.ActivationKey = SoftActivate.Licensing.LicenseChecker.getActivationKey(vm.objLicense);
                vm.ActivationKey = SoftActivate.Licensing.LicenseChecker.getActivationKey(vm.objLicense);
                objLicenseInfo.ExpirationDate = SoftActivate.Licensing.LicenseChecker.getExpirationDate(vm.objLicense);
                vm.ExpirationDate = SoftActivate.Licensing.LicenseChecker.getExpirationDate(vm.objLicense);
                LicenseManager.SaveLicense(objLicenseInfo);
                vm.IsActivated = EmbeddedDataReader.ReadInt32(5192) != 0;
                vm.ActivationResult = EmbeddedStringReader.ReadString(413);
                vm.IsValidatingKey = false;
                // Invoke runs ActivateSucceeded synchronously on the window's dispatcher thread,
                // so control changes and Close work whichever thread raised this callback. The
                // return skips the failure handling below.
                this.Dispatcher.Invoke(new SoftActivate.Licensing.LicensingCompleteEventHandler(ActivateSucceeded), new Object[] { });
                return;
            }

            // Cleared on failure too, so windows opened later are not left locked.
            vm.IsValidatingKey = false;
            string strMessage;
            SoftActivate.Licensing.LICENSE_STATUS licenseStatus = SoftActivate.Licensing.LicenseChecker.getLicenseStatus(vm.objLicense);
            switch(licenseStatus)
            {
                case SoftActivate.Licensing.LICENSE_STATUS.LICENSE_STATUS_EVALUATION_EXPIRED:	
                    strMessage = "Your evaluation period expired.";
                    break;

                case SoftActivate.Licensing.LICENSE_STATUS.LICENSE_STATUS_NOT_LICENSED:	
                    strMessage = "This is not a valid license key for this product.";
                    break;

                case SoftActivate.Licensing.LICENSE_STATUS.LICENSE_STATUS_EXPIRED:			
                    DateTime expDate = SoftActivate.Licensing.LicenseChecker.getExpirationDate(vm.objLicense);
                    // Month, day and year are joined with slashes and are not zero-padded.
                    String sExpDate = "Your license expired on " + expDate.Month + "/" + expDate.Day + "/" + expDate.Year + ".";
                    sExpDate += "\nIf this date isn't right, please set it correctly.";
                    strMessage = sExpDate;
                    break;

                // Covers every other status, including any the switch does not name.
                default:					
                    strMessage = "There is a problem with your license.";
                    strMessage += "\n\nPlease visit https://www.vendor.example/licensing/";
                    strMessage += " to check your license or contact us at our website.";
                    break;
            }

            // The version is appended to every failure message, and the progress bar is hidden
            // only after the box is dismissed.
            MessageBoxResult result = MessageBox.Show(strMessage + "\n\nVersion: " + ProductInfo.Version, "Licensing", MessageBoxButton.OK, MessageBoxImage.Information);
            this.Dispatcher.Invoke(new SoftActivate.Licensing.LicensingCompleteEventHandler(ActivateComplete2), new Object[] { });
        }

        /// <summary>
        /// Locks the inputs so the activated key cannot be sent again from this window, then closes
        /// after the confirmation is dismissed.
        /// </summary>
        private void ActivateSucceeded()
        {
            this.progressBar.Visibility = System.Windows.Visibility.Hidden;
            this.emailTextBox.IsEnabled = false;
            this.licenseKeyTextBox.IsEnabled = false;
            this.activateButton.IsEnabled = false;
            MessageBoxResult result = MessageBox.Show("Your license has been activated. Thank you!", "Activation", MessageBoxButton.OK, MessageBoxImage.Information);
            this.Close();
        }

        /// <summary>
        /// Only hides the progress bar, and the inputs stay enabled so the user can try again.
        /// </summary>
        private void ActivateComplete2()
        {
            this.progressBar.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Clears the pending flag here, then does the message and UI work through the dispatcher,
        /// passing the exception as the single argument.
        /// </summary>
        private void ActivateError(Exception e)
        {
            vm.IsValidatingKey = false;

            System.Windows.Threading.Dispatcher objDispatcher = this.Dispatcher;
            objDispatcher.Invoke(new SoftActivate.Licensing.LicensingExceptionEventHandler(ActivateError2), new Object[] { e });
        }

        private void ActivateError2(Exception e)
        {
            // The "smtp" test is case-sensitive, and a matching error shows a contact notice
            // instead of the raw message.
            if (e != null && !string.IsNullOrEmpty(e.Message) && e.Message.Contains("smtp"))
            {
                MessageBox.Show("If you want to know what's the remote host problem, contact us at support@vendor.example\n\nVersion: " + ProductInfo.Version, "Licensing", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(e.Message + "\n\nVersion: " + ProductInfo.Version, "Licensing", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            this.progressBar.Visibility = System.Windows.Visibility.Hidden;
        }
    }
}

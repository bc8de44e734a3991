// Stand-in for the SoftActivate licensing client, which no package registry serves here.
// It stands in for the vendor's licence server and always refuses: no key is ever valid.
using System;
using System.Threading.Tasks;

namespace SoftActivate.Licensing
{
    public enum TIME_VALIDATION_METHOD
    {
        TIME_VALIDATION_CURRENT_TIME
    }

    public enum LICENSE_STATUS
    {
        LICENSE_STATUS_NOT_LICENSED,
        LICENSE_STATUS_EXPIRED,
        LICENSE_STATUS_EVALUATION_EXPIRED
    }

    public delegate void LicensingExceptionEventHandler(Exception e);

    public delegate void LicensingCompleteEventHandler();

    public class LicenseTemplate
    {
        public LicenseTemplate(int value1, int value2, string publicKey, string privateKey, int value3, int value4, string productId)
        {
        }
    }

    public class LicensingClient
    {
        public LicensingClient(LicenseTemplate template, string licenseKey, string licenseKeyValidationData, string hardwareId, string activationKey)
        {
        }

        public TIME_VALIDATION_METHOD TimeValidationMethod { get; set; }

        public bool IsLicenseValid()
        {
            return false;
        }
    }

    /// <summary>
    /// One licence check. The asynchronous check refuses the key and reports through the completion
    /// handler on a worker thread.
    /// </summary>
    public class LicenseChecker
    {
        private LicensingCompleteEventHandler completeHandler;

        public static LicenseChecker GetLicenseChecker(string appName, string hardwareId, string licenseKey, string licenseKeyValidationData, int productId)
        {
            return new LicenseChecker();
        }

        public static void tvmMethod(LicenseChecker checker, TIME_VALIDATION_METHOD method)
        {
        }

        public static void licenseExceptionThrown(LicenseChecker checker, LicensingExceptionEventHandler handler)
        {
        }

        public static void licenseCheckComplete(LicenseChecker checker, LicensingCompleteEventHandler handler)
        {
            checker.completeHandler = handler;
        }

        public static void asyncLicenseCheckFromServer(LicenseChecker checker)
        {
            Task.Run(() => checker.completeHandler?.Invoke());
        }

        public static bool isLicensed(LicenseChecker checker)
        {
            return false;
        }

        public static LICENSE_STATUS getLicenseStatus(LicenseChecker checker)
        {
            return LICENSE_STATUS.LICENSE_STATUS_NOT_LICENSED;
        }

        public static string getLicenseType(LicenseChecker checker)
        {
            return null;
        }

        public static string getActivationKey(LicenseChecker checker)
        {
            return null;
        }

        public static DateTime getExpirationDate(LicenseChecker checker)
        {
            return DateTime.MinValue;
        }
    }
}

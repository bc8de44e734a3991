using System;
using System.Runtime.Serialization;
using App;

namespace YouViewer
{
    /// <summary>
    /// The key file that LicenseManager.SaveLicense writes and LoadStoredLicense reads.
    /// </summary>
    [DataContract]
    public sealed class LicenseInfo
    {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string LicenseKey { get; set; }
        [DataMember] public string HardwareId { get; set; }
        [DataMember] public string ActivationKey { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string LicenseType { get; set; }
        [DataMember] public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// A new licence for this machine, carrying the id that activation sends.
        /// </summary>
        public static LicenseInfo GetLicenseInfo()
        {
            return new LicenseInfo { HardwareId = SecondaryUtilities.getMachineID() };
        }
    }
}

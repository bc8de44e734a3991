// Stand-in for the General.Security licence-file library, which no package registry serves here.
// It loads a licence file but refuses every licence: Validate always throws.
using System;
using System.IO;

namespace General.Security
{
    public class License
    {
        private License()
        {
        }

        /// <summary>
        /// Throws when the file cannot be read.
        /// </summary>
        public static License Load(string path)
        {
            File.ReadAllBytes(path);
            return new License();
        }

        public static void Validate(License license, string publicKey, string productName)
        {
            throw new InvalidOperationException("The licence is not valid for this product.");
        }
    }

    public static class LicenseAuthorization
    {
        public class LicenseTerms
        {
            public string UserName { get; private set; }

            public static LicenseTerms GetMachineSpecificTerms(License license, string publicKey)
            {
                throw new InvalidOperationException("The licence holds no terms for this machine.");
            }
        }
    }
}

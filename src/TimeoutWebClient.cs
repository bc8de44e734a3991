using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    /// <summary>
    /// A WebClient whose requests give up after Timeout milliseconds.
    /// </summary>
    public class TimeoutWebClient : WebClient
    {
        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = this.Timeout;
            return request;
        }
    }

    public static class SecondaryUtilities
    {
        /// <summary>
        /// A hash of the machine's name, the same on every call on this machine.
        /// </summary>
        public static string getMachineID()
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}

/*
 * Validates a dongle license through native Dongler.dll calls: IsDonglerLicenseValid sets the
 * native timestamp, has CheckDongleClient fill a buffer for the client id, and accepts only when
 * the SHA-1 hex digest of that text equals the stored digest. Mismatches are logged and exceptions
 * yield false.
 */
using System;
using System.Text;
using System.Net.NetworkInformation;

using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace JalvaLin
{
    public class Dongler
    {
        /// <summary>
        /// Uppercase hex digest compared with Hash output by exact, case-sensitive string equality.
        /// </summary>
        static private readonly string SECRET_KEY_HASH = "F2FC828D27EDFB6C2E5107044BE722F028AC3DED";

        [System.Runtime.InteropServices.DllImport("Dongler.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CheckDongle(StringBuilder dongleRetCode, String appId, UInt64 clientId);

        [System.Runtime.InteropServices.DllImport("Dongler.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CheckDongleClient(StringBuilder dongleRetCode, UInt64 clientId);

        [System.Runtime.InteropServices.DllImport("Dongler.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetTimestamp();

        public static bool IsDonglerLicenseValid(ulong clientId)
        {
            bool ret = false;
            try
            {
                SetTimestamp();

                // Capacity 32 sets the buffer size the native call writes into.
                StringBuilder dongleRetCode = new StringBuilder(32);
                CheckDongleClient(dongleRetCode, clientId);
                
                if(Hash(dongleRetCode.ToString()) == SECRET_KEY_HASH)
                {
                    ret = true;
                } 
                else
                {
                    Logger.Log("Dongler: " + dongleRetCode.ToString());
                }
            } catch {}

            return ret;
        }

        private static String Hash(String text)
        {
            byte[] hash = new SHA1Managed().ComputeHash(System.Text.Encoding.ASCII.GetBytes(text));
            string ret = string.Empty;
            foreach (var x in hash)
            {
                // "X2" gives two uppercase hex digits per byte, so the 20-byte SHA-1 digest
                // becomes 40 characters in the same form as the stored digest.
                ret += x.ToString("X2");
            }

            return ret;
        }
    }
}

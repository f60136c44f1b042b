/*
 * Encrypts a string to Base64 text and decrypts it back with AES, using one fixed key and IV, so
 * any call can decrypt what another call produced.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace JalvaLin
{
    /// <summary>
    /// Encryption of the offline request and response files: AES over the UTF-8 text, stored as
    /// Base64.
    /// </summary>
    public static class AesCryptUtility
    {
        /// <summary>
        /// These are 32 ASCII bytes, so AES runs with a 256-bit key, and decryption works only with
        /// these same bytes.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("JalvaLin-OfflineLicenseFile-Key!");
        /// <summary>
        /// These are 16 bytes, which matches the AES block size that the IV must have.
        /// </summary>
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("JalvaLin-File-IV");

        public static String EncryptString(String plainText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            }
        }

        public static String DecryptString(String cipherText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                // Throws FormatException on text that isn't Base64, and cipher text made another
                // way usually fails the padding check in the next step.
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
            }
        }
    }
}

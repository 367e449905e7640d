/*
 * Encrypts and decrypts strings with AES in CBC mode, using one key that both methods derive in
 * the same way.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SharedLogic.Utilities
{
    /// <summary>
    /// AES for the settings file: a fresh IV is stored before the cipher text, all in base64.
    /// </summary>
    public static class EncryptionUtilities
    {
        /// <summary>
        /// The 32-byte SHA-256 hash of a fixed string, so AES runs with a 256-bit key.
        /// </summary>
        private static readonly byte[] KEY = SHA256.HashData(Encoding.UTF8.GetBytes("SharedLogic.Settings"));

        public static string Encrypt(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = KEY;
                // Aes.Create supplies a random IV, so encrypting the same text twice gives
                // different output; EncryptCbc pads with PKCS7.
                var cipherBytes = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                var result = new byte[aes.IV.Length + cipherBytes.Length];
                aes.IV.CopyTo(result, 0);
                cipherBytes.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string encryptedText)
        {
            var bytes = Convert.FromBase64String(encryptedText);
            using (var aes = Aes.Create())
            {
                aes.Key = KEY;
                // The first BlockSize/8 = 16 bytes are the IV that Encrypt wrote, and the rest is
                // cipher text. Text that is not base64, or is too short, throws.
                var iv = bytes.AsSpan(0, aes.BlockSize / 8);
                var plainBytes = aes.DecryptCbc(bytes.AsSpan(iv.Length), iv);
                return Encoding.UTF8.GetString(plainBytes);
            }
        }
    }
}

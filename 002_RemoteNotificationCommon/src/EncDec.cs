/*
 * Turns a string into Base64 of a fresh random salt followed by AES cipher text, and Decrypt
 * reverses this with the same pass phrase. CreateAes derives the key and IV from the phrase and
 * the salt, so decryption rebuilds them from the salt stored in the text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RemoteNotification.Common
{
    /// <summary>
    /// AES encryption of stored secrets, keyed by a pass phrase. The text form is Base64 of a
    /// random salt followed by the cipher text; null and empty text pass through unchanged.
    /// </summary>
    public static class EncDec
    {
        /// <summary>
        /// Encrypt writes, and Decrypt reads, exactly this many salt bytes ahead of the cipher
        /// text.
        /// </summary>
        private const int SaltSize = 16;

        public static string Encrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);

            using (MemoryStream output = new MemoryStream())
            {
                output.Write(salt, 0, salt.Length);
                using (Aes aes = CreateAes(key, salt))
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                // ToArray runs after the CryptoStream is disposed, which writes the final padded
                // block; with the default PKCS7 padding, "hello" gives 16 salt bytes plus 16
                // cipher bytes, which is 44 Base64 characters.
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string Decrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[SaltSize];
            // Text that decodes to fewer than 16 bytes makes this copy throw.
            Array.Copy(data, salt, SaltSize);

            using (Aes aes = CreateAes(key, salt))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] plain = decryptor.TransformFinalBlock(data, SaltSize, data.Length - SaltSize);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes CreateAes(string key, byte[] salt)
        {
            // PBKDF2 with 10000 iterations; the two GetBytes calls continue one output stream, so
            // the key is its first 32 bytes (AES-256) and the IV is the next 16.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, 10000))
            {
                Aes aes = Aes.Create();
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                return aes;
            }
        }
    }
}

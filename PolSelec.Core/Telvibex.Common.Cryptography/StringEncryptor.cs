/*
 * Encrypts strings with AES under a single key that is derived once with PBKDF2 (1000 iterations,
 * 32 bytes, so AES-256) and shared through the singleton Instance. The Base64 output is the random
 * IV followed by the ciphertext, and decryption splits it the same way, so both methods depend on
 * this layout.
 */
namespace Telvibex.Common.Cryptography
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// AES-Verschlüsselung eines Strings zu einem Base64-String und zurück (IV vor den Daten).
    /// </summary>
    public class StringEncryptor
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("Telvibex.Common.Cryptography");

        private readonly byte[] _key;

        private StringEncryptor()
        {
            using (var deriveBytes = new Rfc2898DeriveBytes("Telvibex.StringEncryptor", Salt, 1000))
                _key = deriveBytes.GetBytes(32);
        }

        public static StringEncryptor Instance { get; } = new StringEncryptor();

        public string EncryptStringToString_Aes(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                // A fresh IV per call makes equal inputs encrypt to different strings.
                aes.GenerateIV();
                using (var stream = new MemoryStream())
                {
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (var cryptoStream = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        // A null plainText throws here in GetBytes.
                        var data = Encoding.UTF8.GetBytes(plainText);
                        cryptoStream.Write(data, 0, data.Length);
                    }
                    // Runs only after the CryptoStream is disposed, which writes the final padded
                    // block: for "abc" the 3 bytes pad to 16, giving 16 + 16 = 32 bytes and 44
                    // Base64 characters.
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        public string DecryptStringFromString_Aes(string cipherText)
        {
            // Null or empty input returns null. Non-Base64 text throws FormatException, and data
            // shorter than the 16-byte IV throws in Array.Copy.
            if (string.IsNullOrEmpty(cipherText))
                return null;

            var data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}

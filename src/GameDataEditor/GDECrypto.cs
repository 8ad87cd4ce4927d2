/*
 * Decrypts a byte array into UTF-8 text with Rijndael in CBC mode. The key is derived from a
 * password and salt with PBKDF2. The public Salt, IV and Pass fields hold all the state, and they
 * must be set before Decrypt is called because the parameterless constructor leaves them unset.
 * Any failure is logged through Unity, and the method then returns an empty string instead of
 * throwing.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace GameDataEditor
{
    [Serializable]
    public class GDECrypto
    {
        public byte[] Salt;
        public byte[] IV;
        public string Pass;

        public const int KEY_LENGTH = 256;

        public GDECrypto()
        {
        }

        public string Decrypt(byte[] cipherTextBytes)
        {
            string plainText = string.Empty;
            try
            {
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(Pass, Salt);
                // 256 bits divided by 8 gives a 32-byte key, which selects a 256-bit Rijndael key
                // size.
                byte[] keyBytes = key.GetBytes(KEY_LENGTH / 8);
                // Sized to the ciphertext length, since CBC padding never makes the plaintext
                // longer than its ciphertext.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                using (RijndaelManaged symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, IV))
                    {
                        using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                                // Only the bytes actually read are decoded, so the unused tail of
                                // the buffer is dropped.
                                plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Debug.LogException(exp);
            }

            return plainText;
        }
    }
}

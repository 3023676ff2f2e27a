/*
 * Encrypts and decrypts strings with an AES key stored by name in the Windows software key storage
 * provider, and passes the ciphertext as Base64. encryptWithKey creates the named key if it does
 * not exist, so it must run before decryptWithKey can find that key. Both calls must get the same
 * IV string, and its ASCII bytes must be 16 long for AES. Separate helpers convert a string to and
 * from Base64 of its UTF-8 bytes without any key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FentaTec
{
    public static class CdbPass
    {
        public static string encryptWithKey(string plaintext, string keyName, string iv)
        {
            var provider = CngProvider.MicrosoftSoftwareKeyStorageProvider;
            // The key persists under keyName, so later calls and decryptWithKey reuse it rather
            // than making a new one.
            if (CngKey.Exists(keyName, provider) == false)
            {
                CngKeyCreationParameters creation = new CngKeyCreationParameters()
                {
                    Provider = provider
                };
                CngKey.Create(new CngAlgorithm("AES"), keyName, creation);
            }
            var aes = new AesCng(keyName, provider);
            aes.IV = Encoding.ASCII.GetBytes(iv);
            ICryptoTransform encryptor = aes.CreateEncryptor();
            byte[] data = Encoding.UTF8.GetBytes(plaintext);
            // Padding fills the last block, so for example 5 UTF-8 bytes become one 16-byte block,
            // which is 24 Base64 characters.
            byte[] encryptedData = encryptor.TransformFinalBlock(data, 0, data.Length);
            aes.Dispose();
            return Convert.ToBase64String(encryptedData);
        }

        public static string decryptWithKey(string ciphertext, string keyName, string iv)
        {
            var provider = CngProvider.MicrosoftSoftwareKeyStorageProvider;
            if (CngKey.Exists(keyName, provider) == false)
            {
                // A missing key is not created here, because a new key could not decrypt data made
                // with the earlier one.
                throw new Exception("cdb-key-not-exists");
            }
            var aes = new AesCng(keyName, provider);
            aes.IV = Encoding.ASCII.GetBytes(iv);
            ICryptoTransform decryptor = aes.CreateDecryptor();
            byte[] data = Convert.FromBase64String(ciphertext);
            byte[] decryptedData = decryptor.TransformFinalBlock(data, 0, data.Length);
            aes.Dispose();
            return System.Text.Encoding.UTF8.GetString(decryptedData);
        }

        public static string PWD()
        {
            return "S" + "e" + "6" + "d";
        }

        public static string EncodePasswordToBase64(string password)
        {
            // A null password throws inside the try and is rethrown with the "Error in
            // base64Encode" prefix.
            try
            {
                byte[] encData_byte = new byte[password.Length];
                encData_byte = Encoding.UTF8.GetBytes(password);
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        public static string DecodeFrom64(string encodedData)
        {
            System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
            System.Text.Decoder utf8Decode = encoder.GetDecoder();
            byte[] todecode_byte = Convert.FromBase64String(encodedData);
            // Counting the characters first sizes the array exactly, and invalid Base64 has
            // already thrown on the line above.
            int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
            char[] decoded_char = new char[charCount];
            utf8Decode.GetChars(todecode_byte,
                0, todecode_byte.Length, decoded_char, 0);
            string result = new String(decoded_char);
            return result;
        }

    }
}

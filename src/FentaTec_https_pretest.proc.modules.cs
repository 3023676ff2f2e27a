using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace FentaTec
{
    public static class CdbPass
    {
        public static string encryptWithKey(string plaintext, string keyName, string iv)
        {
            var provider = CngProvider.MicrosoftSoftwareKeyStorageProvider;
            // The key is stored under keyName in the software key storage provider. It is created
            // on the first encrypt, so later calls and decryptWithKey reuse the same key.
            if (CngKey.Exists(keyName, provider) == false)
            {
                CngKeyCreationParameters creation = new CngKeyCreationParameters()
                {
                    Provider = provider
                };
                CngKey.Create(new CngAlgorithm("AES"), keyName, creation);
            }
            var aes = new AesCng(keyName, provider);
            // The ASCII bytes of iv become the IV. AES needs 16 bytes, so iv must be 16 ASCII
            // characters or this setter throws. Decryption must use the same iv.
            aes.IV = Encoding.ASCII.GetBytes(iv);
            ICryptoTransform encryptor = aes.CreateEncryptor();
            byte[] data = Encoding.UTF8.GetBytes(plaintext);
            byte[] encryptedData = encryptor.TransformFinalBlock(data, 0, data.Length);
            aes.Dispose();
            return Convert.ToBase64String(encryptedData);
        }

        public static string decryptWithKey(string ciphertext, string keyName, string iv)
        {
            var provider = CngProvider.MicrosoftSoftwareKeyStorageProvider;
            // Decryption never creates a key, because a new key could not read old ciphertext.
            if (CngKey.Exists(keyName, provider) == false)
            {
                throw new Exception("cdb-key-not-exists");
            }
            var aes = new AesCng(keyName, provider);
            aes.IV = Encoding.ASCII.GetBytes(iv);
            ICryptoTransform decryptor = aes.CreateDecryptor();
            // The input must be Base64 produced by encryptWithKey. A different key or iv usually
            // makes TransformFinalBlock fail on padding.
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
            // Any failure, including a null password, is rethrown as a plain Exception with the
            // original message appended.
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
            // Invalid Base64 throws FormatException. Bytes that are not valid UTF-8 decode to
            // replacement characters instead of throwing.
            byte[] todecode_byte = Convert.FromBase64String(encodedData);
            int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
            char[] decoded_char = new char[charCount];
            int awd = utf8Decode.GetChars(todecode_byte,
                0, todecode_byte.Length, decoded_char, 0);
            string result = new String(decoded_char);
            return result;
        }

    }

    public static class CdbUpdate
    {


        public static void Run()
        {
            double oldversion = 0;
            double currentVersion = Cdb.ClientVersion;
            // Once the tag table exists, the create fails and the empty catch skips the insert, so
            // the tag row is only written on the first run.
            try
            {
                string sql = "create table  tag ( id nvarchar(50), name nvarchar(50))";
                DB.Query_execute(sql);
                DB.AddLog(DB.MyDictionary);
                DB.Insert("tag", DB.MyDictionary,
                    new List<string> { "id", "name" }
                    , new List<object> { Cdb.TagID, Cdb.ClientName });
                DB.GlobalUpdate("tag", new List<string> { "id", "name" }, 1);

            }
            catch
            {

            }
            oldversion = Stngs.ToDouble(CdbVersion.GetByTag());
            // Upgrade steps run only when the stored version is below ClientVersion. Each try
            // block is separate, so one failing step does not stop the others.
            if (oldversion < currentVersion)
            {

                try
                {
                    // The ALTER fails when the column already exists, which also skips the row for
                    // 205, so a rerun does not add it twice.
                    string sql5 = "ALTER TABLE cdbug ADD COLUMN yday_km DECIMAL DEFAULT 0";
                    DB.Query_execute(sql5);
                    DB.AddLog(DB.MyDictionary);
                    DB.Insert("cdbug", DB.MyDictionary,
                  new List<string> { "id", "value", "isMasterColumn" }
                  , new List<object> { 205, "yday_km", 0 });

                }
                catch
                {

                }
                try
                {
                    string sqlx2 = "update hours set id_unit=2 where id_unit is null;";
                    DB.Query_execute(sqlx2);
                    sqlx2 = "update units set photo1_commit=1;";
                    DB.Query_execute(sqlx2);
                }
                catch
                {

                }
                try
                {
                    string sql4 = "update cdbug set isMasterColumn=1 where id=201 or id=204 or id=202 or id=203;";
                    // If the insert of 259 fails, the rest of this block is skipped, including the
                    // user rights updates.
                    DB.Query_execute(sql4); string sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(259,'dnum_start',1)";
                    DB.Query_execute(sql41);
                    // This is nested so that title rows that already exist do not skip the user
                    // rights updates below.
                    try
                    {
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(261,'title_uc2',0)";
                        DB.Query_execute(sql41);
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(263,'title_uc3',0)";
                        DB.Query_execute(sql41);
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(265,'title_uc4',0)";
                        DB.Query_execute(sql41);
                        sql41 = "INSERT INTO cdbug(id ,value, isMasterColumn) VALUES(267,'title_uc5',0)";
                        DB.Query_execute(sql41);
                    }
                    catch
                    {

                    }

                    sql41 = "update users set levels='SA,insertUsers,insertCode,editCost,editStatus,logs,insertCost,handlarResult,ManageServices' where (email='admin@mail.example' OR email='test') AND no='1';";
                    DB.Query_execute(sql41);
                    sql41 = "update users set levels='editCost' where code=12;";
                    DB.Query_execute(sql41);
                }
                catch
                {

                }
            }


        }
    }
}

/*
 * Turns passwords and other strings into stored or transportable text. EncryptPassword chooses a
 * hash, DES or no change from a format name. The DES methods get their provider from Create, keyed
 * from the first 8 characters of the key and IV strings. DESEncrypt and DESDecrypt (and
 * DecryptDES, which reuses the key as IV) round-trip only with identical key and IV strings.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using DoMain.IRepository;

namespace DoMain.Repository
{
    /// <summary>
    /// 密码加密与 DES 字符串加解密；DES 的密钥和向量取字符串的前 8 个字节，密文为 Base64
    /// </summary>
    public class Rep_EncryptPassword : IRep_EncryptPassword
    {
        /// <summary>
        /// 站点的 DES 密钥，连接字符串与 Cookie 用它
        /// </summary>
        private const string DesKey = "CHANGEME";

        /// <summary>
        /// Format names are case-sensitive; any other value, including null, returns the password
        /// unchanged.
        /// </summary>
        public string EncryptPassword(string PasswordString, string PasswordFormat)
        {
            switch (PasswordFormat)
            {
                case "MD5":
                case "SHA1":
                    // Returns the uppercase hex digest from FormsAuthentication.
                    return FormsAuthentication.HashPasswordForStoringInConfigFile(PasswordString, PasswordFormat);
                case "DESEncrypt":
                    return DESEncrypt(PasswordString, DesKey, DesKey);
                default:
                    return PasswordString;
            }
        }

        public string DESEncrypt(string strPlain, string strDESKey, string strDESIV)
        {
            using (DESCryptoServiceProvider des = Create(strDESKey, strDESIV))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(strPlain);
                    cs.Write(plain, 0, plain.Length);
                }
                // Disposing the CryptoStream flushes the final padded block, so ms is read only
                // after that inner using ends.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string DESDecrypt(string strCipher, string strDESKey, string strDESIV)
        {
            using (DESCryptoServiceProvider des = Create(strDESKey, strDESIV))
            {
                byte[] cipher = Convert.FromBase64String(strCipher);
                // TransformFinalBlock removes the padding; a wrong key or IV typically fails here
                // with a CryptographicException.
                byte[] plain = des.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }

        /// <summary>
        /// DES 解密，密钥同时作向量
        /// </summary>
        public string DecryptDES(string cipher, string key)
        {
            return DESDecrypt(cipher, key, key);
        }

        private static DESCryptoServiceProvider Create(string key, string iv)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // A string shorter than 8 characters throws; characters past the eighth are ignored,
            // and a multi-byte character among the first eight makes the key longer than the 8
            // bytes DES takes.
            des.Key = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            des.IV = Encoding.UTF8.GetBytes(iv.Substring(0, 8));
            return des;
        }
    }
}

namespace DoMain.IRepository
{
    /// <summary>
    /// Password and DES string helpers.
    /// </summary>
    public interface IRep_EncryptPassword
    {
        /// <summary>
        /// 加密明文密码
        /// </summary>
        /// <param name="PasswordString">明文密码</param>
        /// <param name="PasswordFormat">密码格式(MD5, SHA1, DESEncrypt)</param>
        /// <returns>加密后的密码</returns>
        string EncryptPassword(string PasswordString, string PasswordFormat);

        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="strPlain">明文</param>
        /// <param name="strDESKey">密钥</param>
        /// <param name="strDESIV">向量</param>
        /// <returns>密文</returns>
        string DESEncrypt(string strPlain, string strDESKey, string strDESIV);

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="strCipher">密文</param>
        /// <param name="strDESKey">密钥</param>
        /// <param name="strDESIV">向量</param>
        /// <returns>明文</returns>
        string DESDecrypt(string strCipher, string strDESKey, string strDESIV);
    }
}

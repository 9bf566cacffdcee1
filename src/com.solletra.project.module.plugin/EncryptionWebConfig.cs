/*
 * Decrypt parses the two hex constants into key and IV on each call, decodes the Base64 input, and
 * returns the result as UTF-8 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.solletra.project.module.plugin
{
    /// <summary>
    /// 配置文件中连接字符串的解密: AES-CBC, Base64文本
    /// </summary>
    public class EncryptionWebConfig
    {
        private const string Key = "536f6c6c6574726150726f6a6563744b";
        private const string IV = "50726f6a656374436f6e6e6563744956";

        public string Decrypt(string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                // Each constant has 32 hex digits, giving 16 bytes: an AES-128 key and the 16-byte
                // IV that CBC requires.
                aes.Key = Convert.FromHexString(Key);
                aes.IV = Convert.FromHexString(IV);
                byte[] plain = aes.DecryptCbc(Convert.FromBase64String(cipherText), aes.IV);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Text;

namespace Framework.Tools
{
    public class Cryptography
    {
        /// <summary>
        /// Hash SHA-256 da senha, em hexadecimal;
        /// </summary>
        public string EncryptPwd(string password)
        {
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""))).Replace("-", "").ToLowerInvariant();
        }
    }
}

/*
 * Computes and checks the request signature. The token, timestamp and nonce are sorted, joined,
 * hashed with SHA1 and written as lowercase hex, and Check compares that text with the signature
 * that was sent.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Corn.Common
{
    public class CheckSignature
    {
        /// <summary>
        /// 与微信公众账号后台的Token设置保持一致，区分大小写。
        /// </summary>
        public const string Token = "weixin";

        /// <summary>
        /// SHA1 加密验证
        /// </summary>
        /// <param name="signature"></param>
        /// <param name="timestamp"></param>
        /// <param name="nonce"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static bool Check(string signature, string timestamp, string nonce, string token = null)
        {
            if (signature == GetSignature(timestamp, nonce, token))
                return true;
            else
                return false;
        }

        public static string GetSignature(string timestamp, string nonce, string token = null)
        {
            // A null token falls back to the default constant.
            token = token ?? Token;
            // Sorting makes the argument order irrelevant: "b", "c", "a" are joined as "abc".
            var arr = new[] { token, timestamp, nonce }.OrderBy(z => z).ToArray();
            var arrString = string.Join("", arr);

            byte[] sha1Arr;
            using (var sha1 = SHA1.Create())
            {
                sha1Arr = sha1.ComputeHash(Encoding.UTF8.GetBytes(arrString));
            }
            var enText = new StringBuilder();

            foreach (var b in sha1Arr)
            {
                // Each of the 20 SHA1 bytes becomes two lowercase hex digits, 40 characters in
                // all, which Check compares case-sensitively.
                enText.AppendFormat("{0:x2}", b);
            }
            return enText.ToString();
        }
    }
}

// Stand-in for the Masuit.Tools helper library (not served by any registry here):
// only the members this project calls, written from its call sites.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Masuit.Tools
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);

        public static string IfNullOrEmpty(this string s, string fallback) => string.IsNullOrEmpty(s) ? fallback : s;

        public static bool MatchPhoneNumber(this string s) => s != null && Regex.IsMatch(s, @"^1[3-9]\d{9}$");

        /// <summary>中国居民身份证：18 位带校验码，或 15 位旧号；出生日期须有效</summary>
        public static bool MatchIdentifyCard(this string s)
        {
            if (s == null) return false;
            if (Regex.IsMatch(s, @"^\d{15}$"))
                return DateTime.TryParseExact("19" + s.Substring(6, 6), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
            if (!Regex.IsMatch(s, @"^\d{17}[\dXx]$")
                || !DateTime.TryParseExact(s.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return false;
            int[] w = [7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2];
            int sum = 0;
            for (int i = 0; i < 17; i++) sum += (s[i] - '0') * w[i];
            return "10X98765432"[sum % 11] == char.ToUpperInvariant(s[17]);
        }

        public static int ToInt32(this string s, int defaultValue = 0) => int.TryParse(s, out var v) ? v : defaultValue;

        public static double ToDouble(this string s, double defaultValue = 0) => double.TryParse(s, out var v) ? v : defaultValue;
    }

    public static class NumberExtensions
    {
        public static decimal ToDecimal(this int i) => i;

        public static double ToDouble(this decimal d) => (double)d;
    }
}

namespace Masuit.Tools.Security
{
    public static class Encrypt
    {
        /// <summary>AES 加密，密钥由给定字符串经 SHA-256 得到，IV 取其前 16 字节；结果为 Base64，同输入同输出</summary>
        public static string AESEncrypt(string str, string key, CipherMode mode)
        {
            using var sha = SHA256.Create();
            byte[] k = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            using var aes = Aes.Create();
            aes.Key = k;
            aes.IV = k.Take(16).ToArray();
            aes.Mode = mode;
            aes.Padding = PaddingMode.PKCS7;
            byte[] data = Encoding.UTF8.GetBytes(str);
            using var enc = aes.CreateEncryptor();
            return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
        }
    }
}

// 项目中仅被 using 引用、未使用其成员的命名空间
namespace Masuit.Tools.Logging { internal static class NamespaceMarker { } }
namespace Masuit.Tools.Files { internal static class NamespaceMarker { } }
namespace Masuit.Tools.Reflection { internal static class NamespaceMarker { } }

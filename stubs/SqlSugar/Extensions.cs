// Part of the stand-in for the SqlSugar ORM: the ObjTo* conversions (SqlSugar.Extensions), a string ObjToInt and
// WhereIF over in-memory sequences (SqlSugar), and the provider namespaces some files import without using.
using System.Globalization;

namespace SqlSugar.Extensions
{
    public static class UtilExtensions
    {
        /// <summary>null/DBNull/non-numeric → 0.</summary>
        public static int ObjToInt(this object thisValue)
        {
            string s = Convert.ToString(thisValue, CultureInfo.InvariantCulture);
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? Convert.ToInt32(d) : 0;
        }

        /// <summary>null/DBNull/non-numeric → 0.</summary>
        public static decimal ObjToDecimal(this object thisValue) =>
            decimal.TryParse(Convert.ToString(thisValue, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? d : 0;

        /// <summary>DateTime as is, text parsed; otherwise DateTime.MinValue.</summary>
        public static DateTime ObjToDate(this object thisValue) =>
            thisValue is DateTime d ? d : DateTime.TryParse(Convert.ToString(thisValue), out d) ? d : DateTime.MinValue;

        /// <summary>null/DBNull → "".</summary>
        public static string ObjToString(this object thisValue) => thisValue?.ToString() ?? "";
    }
}

namespace SqlSugar
{
    public static class SugarExtensions
    {
        // More specific than the object overload, so files importing both namespaces still compile.
        public static int ObjToInt(this string thisValue) => Extensions.UtilExtensions.ObjToInt(thisValue);

        public static IEnumerable<T> WhereIF<T>(this IEnumerable<T> source, bool isWhere, Func<T, bool> predicate) => isWhere ? source.Where(predicate) : source;
    }
}

namespace Dm { internal static class Namespace { } }
namespace ZstdSharp.Unsafe { internal static class Namespace { } }

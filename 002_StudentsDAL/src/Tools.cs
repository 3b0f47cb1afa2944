/*
 * Static helpers: integer parsing with a fallback, sending a four-digit SMS verification code over
 * HTTP, comparing two DataTables by key columns, and ID-card format checking. No state is shared
 * apart from the SMS endpoint. CompareDt does the most work: it sorts both tables by their keys
 * and walks them side by side like a merge, putting rows found on only one side into an added
 * table or a removed table.
 */
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

using Masuit.Tools;

namespace StudentsDAL
{
    public class Tools
    {
        public class ParseInteger
        {
            public static int ParseInt(string intStr, int defaultValue = 0)
            {
                // TryParse fails on null, empty or non-numeric text and on values outside Int32,
                // so "12a" or "3000000000" give defaultValue.
                if (int.TryParse(intStr, out int result))
                {
                    return result;
                }
                return defaultValue;
            }
        }

        public class Phone
        {
            public static string PostUrl = "http://106.ihuyi.cn/webservice/sms.php?method=Submit";

            public static int PhoneNo(string phoneno)
            {
                string account = "YOUR_SMS_ACCOUNT";
                string pass = "YOUR_SMS_API_KEY";
                String mobile = phoneno;
                // The upper bound is exclusive, so codes run from 1000 to 9999 and always have
                // four digits; 0 can never be a sent code.
                int i = RandomNumberGenerator.GetInt32(1000, 10000);
                String content = "您的验证码是：" + i.ToString() + " 。请不要把验证码泄露给其他人。";
                String param = "account={0}&password={1}&mobile={2}&content={3}";
                UTF8Encoding encoding = new();
                byte[] bytes = encoding.GetBytes(string.Format(param, account, pass, mobile, content));
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(PostUrl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = bytes.Length;
                Stream reqstream = req.GetRequestStream();
                reqstream.Write(bytes, 0, bytes.Length);
                reqstream.Flush();
                reqstream.Close();
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                // Only an HTTP 200 reply returns the generated code, which the caller can compare
                // with what the user types.
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    string result = new StreamReader(res.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                    int endIndex1 = result.IndexOf("</code>");
                    int statIndex1 = result.IndexOf("<code>");
                    // The offsets 6 and 5 are the lengths of "<code>" and "<msg>", so each
                    // substring starts just after its opening tag; "<code>2</code>" yields "2".
                    string postCode = result.Substring(statIndex1 + 6, (endIndex1 - statIndex1 - 6));
                    int endIndex2 = result.IndexOf("</msg>");
                    int statIndex2 = result.IndexOf("<msg>");
                    string postMsg = result.Substring(statIndex2 + 5, (endIndex2 - statIndex2 - 5));
                    return i;
                }
                // 0 signals that no code was returned.
                return 0;
            }
        }

        /// <summary>
        /// 比较两个表的所有记录，比较结果放到两个表中。
        /// </summary>
        /// <param name="dtSrc">源表</param>
        /// <param name="dtDest">要对比的表</param>
        /// <param name="srcKeyFields">源表主键列名,通常源表是空的。</param>
        /// <param name="destKeyFields">目标表主键列名,通常目标表是要修改的</param>
        /// <returns>DataSet记录对比变化的两个表</returns>
        public static DataSet CompareDt(DataTable dtSrc, DataTable dtDest, string srcKeyFields, string destKeyFields)
        {
            // The early returns give a DataSet with no tables, so callers should check
            // Tables.Count before reading results.
            DataSet ds = new();
            DataTable dtAdd = new();
            DataTable dtDel = new();
            if (dtSrc == null || dtDest == null)
            {
                dtDel = null;
                dtAdd = null;
                return ds;
            }
            // Both result tables take dtSrc's schema, so dest rows copied by ItemArray must have
            // their columns in the same order with compatible types.
            dtDel = dtSrc.Clone();
            dtAdd = dtDel.Clone();
            if (string.IsNullOrEmpty(srcKeyFields) || string.IsNullOrEmpty(destKeyFields))
            {
                return ds;
            }
            // Each split piece is used directly as a column name, so key lists need no spaces
            // after commas; the two lists pair keys by position and must be the same length.
            string[] aSrc = srcKeyFields.Split(',');
            string[] aDest = destKeyFields.Split(',');
            if (aSrc.Length != aDest.Length)
            {
                return ds;
            }
            // The empty filter selects every row, and the sort string orders each side by its keys
            // so the loop below can advance like a merge.
            DataRow[] drSrc = dtSrc.Select("", srcKeyFields);
            DataRow[] drDest = dtDest.Select("", destKeyFields);
            int iSrcCount = drSrc.Length;
            int iDestCount = drDest.Length;
            int iSrcIndex = 0;
            int iDestIndex = 0;
            while (iSrcIndex < iSrcCount && iDestIndex < iDestCount)
            {
                int iCompare = 0;
                // 对两行的多个键进行比较
                for (int i = 0; i < aSrc.Length; i++)
                {
                    object objSrc = drSrc[iSrcIndex][aSrc[i]];
                    object objDest = drDest[iDestIndex][aDest[i]];
                    // DBNull sorts before any value, as in Select: null against null is equal, and
                    // null against a value is -1.
                    if (objSrc == DBNull.Value)
                    {
                        iCompare = objDest == DBNull.Value ? 0 : -1;
                    }
                    else
                    {
                        // 与 Select 排序一致：同类型按值比较，字符串按表的区域和大小写设置比较
                        iCompare = objDest == DBNull.Value
                            ? 1
                            : Math.Sign(objSrc is string || objSrc.GetType() != objDest.GetType()
                                ? string.Compare(objSrc.ToString(), objDest.ToString(), !dtSrc.CaseSensitive, dtSrc.Locale)
                                : System.Collections.Comparer.Default.Compare(objSrc, objDest));
                    }
                    if (iCompare != 0)
                    {
                        break;
                    }
                }
                // iCompare is always -1, 0 or 1. Example: src keys 1,3 and dest keys 2,3. 1<2 adds
                // 1 to dtAdd; 3>2 puts 2 in dtDel; 3=3 advances both. Result: added {1}, removed
                // {2}.
                switch (iCompare)
                {
                    // The src row has no equal in dest, so it counts as added.
                    case -1: // src小
                        dtAdd.Rows.Add(drSrc[iSrcIndex].ItemArray);
                        iSrcIndex++;
                        break;
                    case 0: // 相等
                        iSrcIndex++;
                        iDestIndex++;
                        break;
                    // The dest row has no equal in src, so it counts as removed.
                    case 1: // dest小
                        dtDel.Rows.Add(drDest[iDestIndex].ItemArray);
                        iDestIndex++;
                        break;
                }
            }
            // After the loop at most one side has rows left, and none of them has a counterpart.
            if (iDestIndex < iDestCount)
            {
                for (int j = iDestIndex; j < iDestCount; j++)
                {
                    dtDel.Rows.Add(drDest[j].ItemArray);
                }
            }
            else if (iSrcIndex < iSrcCount)
            {
                for (int j = iSrcIndex; j < iSrcCount; j++)
                {
                    dtAdd.Rows.Add(drSrc[j].ItemArray);
                }
            }
            dtAdd.TableName = "增加";
            dtDel.TableName = "减少";
            // The order is fixed: Tables[0] is 减少 and Tables[1] is 增加.
            ds.Tables.Add(dtDel);
            ds.Tables.Add(dtAdd);
            return ds;
        }

        /// <summary>
        /// 身份证验证
        /// </summary>
        /// <param name="idCard">身份证字符串</param>
        /// <returns></returns>
        public static bool IdCard(string idCard)
        {
            // Delegates to the Masuit.Tools ID-card pattern check.
            return idCard.MatchIdentifyCard();
        }
    }
}

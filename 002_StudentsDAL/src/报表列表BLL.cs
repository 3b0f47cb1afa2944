/*
 * Holds the settings a report run reads (year, xiang, cun, sheet name and column lists) and builds
 * age-column headers: for example 年龄列(3, 5) gives "3", "4", "5", "合计".
 */
using Microsoft.Data.Sqlite;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XWPF.UserModel;
using SqlSugar;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Contracts;
using System.Linq;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        public List<string> A;
        public List<string> B;
        public List<string> cun;
        public int nian;
        public string sheetName;
        public List<string> T;
        public string xiang;
        /// <summary>
        /// The same three letters in lower case and in upper case.
        /// </summary>
        private readonly string[] lkgh = new[] { "kgh", "KGH" };
        public 报表列表BLL()
        {
            // Selects rows whose 数据库年份 equals nian and whose 户口变动情况 is null, empty or contains 增加,
            // then narrows them to 周岁 from 0 to 25 inclusive.
            db.Queryable<AncardModel>()
                .Where(x => x.数据库年份 == nian && (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == ""))
              .Where(x => x.周岁 >= 0 && x.周岁 <= 25);
           
        }

        /// <summary>
        /// 年龄段各表的列名：起岁到止岁每岁一列，最后一列合计
        /// </summary>
        private static List<string> 年龄列(int 起岁, int 止岁) => Enumerable.Range(起岁, 止岁 - 起岁 + 1).Select(a => a.ToString()).Append("合计").ToList();
  
    }
}

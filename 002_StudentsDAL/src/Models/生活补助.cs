using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "生活补助"; rows join 学生 by 身份证号码.
    /// </summary>
    [SugarTable("生活补助")]
    public class 生活补助
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public string 身份证号码 { get; set; }
        public string 姓名 { get; set; }
        public string 开户银行 { get; set; }
        public string 银行卡号 { get; set; }
        public string 已领取年度 { get; set; }
    }
}

using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "成绩表": exactly these six fixed columns; subject columns are added after them at run time.
    /// </summary>
    [SugarTable("成绩表")]
    public class 成绩表Model
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public string 学校名称 { get; set; }
        public string 年级 { get; set; }
        public string 班级 { get; set; }
        public string 姓名 { get; set; }
        public string 身份证号码 { get; set; }
    }
}

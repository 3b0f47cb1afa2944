using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "学生变动情况"; the reports compare 变动时间 with 'yyyy-MM-dd' text.
    /// </summary>
    [SugarTable("学生变动情况")]
    public class 学生变动情况Model
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public DateTime? 变动时间 { get; set; }
        public string 变动类型 { get; set; }
        public string 现学校 { get; set; }
        public string 原学校 { get; set; }
        public string 性别 { get; set; }
        public string 民族 { get; set; }
    }
}

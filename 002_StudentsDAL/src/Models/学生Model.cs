/*
 * SqlSugar entity for one student row, with ID as the database-generated primary key, which
 * SqlSugar leaves out of inserts. Every column is text except 出生日期. Its nullable DateTime lets a
 * row without a birth date load as null rather than as a default date.
 */
using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "学生"; 出生日期 may be empty.
    /// </summary>
    [SugarTable("学生")]
    public class 学生Model
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public string 学校名称 { get; set; }
        public string 年级 { get; set; }
        public string 班级 { get; set; }
        public string 姓名 { get; set; }
        public string 性别 { get; set; }
        public string 民族 { get; set; }
        public string 身份证号码 { get; set; }
        public DateTime? 出生日期 { get; set; }
        public string 户籍 { get; set; }
        public string 学籍号 { get; set; }
        public string 在校状况 { get; set; }
        public string 住址 { get; set; }
        public string 电话 { get; set; }
        public string 备注 { get; set; }
        public string 户编号 { get; set; }
    }
}

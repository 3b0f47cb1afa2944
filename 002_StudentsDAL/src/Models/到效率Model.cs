/*
 * Maps rows of table 到效率, each tying a 身份证号码 to a 类别, a 原因 and a required 时间, under an identity
 * ID.
 */
using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    [SugarTable("到效率")]
    public class 到效率Model
    {

        public 到效率Model() 
        {
        }

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        public string 身份证号码 { get; set; }
        public string 类别 { get; set; }
        public string 原因 { get; set; }
        public DateTime 时间 { get; set; }
    }
}

using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "报表列表": the report catalogue shipped in the database.
    /// </summary>
    [SugarTable("报表列表")]
    public class 报表列表Model
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public string 类别 { get; set; }
        public string 统计项目 { get; set; }
        public string 花名册项目 { get; set; }
    }
}

/*
 * SqlSugar entity for school rows: ID is marked as the database-generated primary key, and every
 * other column is a plain string.
 */
using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "学校".
    /// </summary>
    [SugarTable("学校")]
    public class 学校Model
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public string 学校名称 { get; set; }
        public string 联系人 { get; set; }
        public string 联系电话 { get; set; }
        public string 标识码 { get; set; }
    }
}

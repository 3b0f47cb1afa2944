using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    /// <summary>
    /// Maps to table "照片".
    /// </summary>
    [SugarTable("照片")]
    public class 照片
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
    }
}

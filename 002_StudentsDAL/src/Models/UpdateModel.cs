/*
 * Maps rows of the Update table: an identity key, a 文件名 and MD5值 pair that start as empty strings,
 * and an optional Date.
 */
using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    [SugarTable("Update")]
    public class UpdateModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int? ID { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string 文件名 { get; set; } = string.Empty;

        public string MD5值 { get; set; } = string.Empty;

        public DateTime? Date { get; set; }
    }
}

/*
 * Maps rows of the user table to account records with an identity id, login and contact strings,
 * an access window from 开始时间 to 结束时间, a 状态 string and a nullable 最后登录时间.
 */
using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    [SugarTable("user")]
    public class User
    {
        public User()
        {

        }

        /// <summary>
        /// id
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int id { get; set; }

        public string 用户名 { get; set; }
        public string 姓名 { get; set; }
        public string 密码 { get; set; }
        public string 手机号 { get; set; }
        public DateTime 开始时间 { get; set; }
        public DateTime 结束时间 { get; set; }
        public string 状态 { get; set; }
        public DateTime? 最后登录时间 { get; set; }
        public string 机器码 { get; set; }
    }
}

/*
 * Handles login, registration and password recovery against the MySQL User table, plus small
 * helpers that encrypt a password, check a phone number and read the host name used as the machine
 * code. Each database method gets a new client from Sugar.MySql(), so Sugar.connectionString must
 * be set before any of them runs. Registration takes two calls: 注册 only checks that the user name,
 * phone and machine code are all unused, and 注册完成 then inserts the row. Most failures come back as
 * return values: null from Login, and false with a message from 注册 and 找回.
 */
using System.Net;
using System.Security.Cryptography;

using Masuit.Tools;
using Masuit.Tools.Security;

using SqlSugar;

using StudentsDAL.Models;

namespace StudentsDAL
{
    public class LoginBLL
    {
        private static readonly string Default_AES_Key = "YOUR_AES_KEY";

        public static void Login()
        {
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static string MD5(string pass)
        {
            // Leading and trailing spaces are trimmed first, so " abc " and "abc" are encrypted as
            // the same text; the result is AES in CBC mode under Default_AES_Key.
            return Encrypt.AESEncrypt(pass.Trim(), Default_AES_Key, CipherMode.CBC);
        }

        /// <summary>
        /// 判断电话号码格式是否正确
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        public static bool PhoneNumber(string tel)
        {
            // Delegates to the Masuit.Tools phone-number pattern check.
            return tel.MatchPhoneNumber();//判断格式是否正确
        }
        /// <summary>
        /// //获取本机识别号
        /// </summary>
        /// <returns></returns>
        public static string DiskInfo()
        {
            string machineId = Dns.GetHostName(); //得到本机名
            // The host name serves as the machine identifier; when it is blank, the fixed message
            // below is returned in its place.
            if (machineId.ToString().Trim() == "" || machineId == null)
            {
                return "暂时无法获取机器码";
            }
            return machineId.ToString().Trim();
        }

        /// <summary>
        /// 登陆账户
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public static List<User> Login(string Uid)
        {
            // Makes up to three attempts, and any exception moves on to the next one; after the
            // third failure null is returned. A query that succeeds but matches nothing returns an
            // empty list rather than null, so callers must check for both.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    var dt = Sugar.MySql().Queryable<User>().Where(it => it.用户名 == Uid).ToList();

                    return dt;
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return null;
        }

        public static bool 修改密码(string user, string pwd旧, string pwd新)
        {
            SqlSugarClient db = Sugar.MySql();
            // The user name and the old password must match together exactly as stored, so pwd旧
            // must be in the same form the password was saved in; First() yields null when no row
            // matches, which gives false.
            User u = db.Queryable<User>().Where(t1 => t1.用户名 == user && t1.密码 == pwd旧).First();
            if (u == null)
            {
                return false;
            }
            u.密码 = pwd新;
            // True only when the update changed at least one row.
            return db.Updateable(u).ExecuteCommandHasChange();
        }

        public static (bool b, string s) 注册(string userName, string tel, string diskinfo)
        {
            try
            {
                SqlSugarClient db = Sugar.MySql();
                //判断用户名是否存在
                if (db.Queryable<User>().Where(x => x.用户名 == userName).Any())
                {
                    return (false, "用户名已存在");
                }
                if (db.Queryable<User>().Where(x => x.手机号 == tel).Any())
                {
                    return (false, "手机号已存在");
                }
                if (db.Queryable<User>().Where(x => x.机器码 == diskinfo).Any())
                {
                    return (false, "机器码已存在");
                }


                return (true, "");
            }
            catch (Exception)
            {
                // Any exception from the three queries is reported with this same network-failure
                // message.
                return (false, "网络连接失败，请稍后再试！");
            }
        }
        public static void 注册完成(string userName, string userPwd, string name, string tel, string diskinfo)
        {
            // Exceptions are caught and ignored, so the method returns normally whether or not the
            // row was inserted.
            try
            {
                SqlSugarClient db = Sugar.MySql();
                // A new account gets a 30-minute window: registering at 10:00 sets 开始时间 to 10:00
                // and 结束时间 to 10:30, with status 新注册.
                User user = new()
                {
                    用户名 = userName,
                    姓名 = name,
                    密码 = userPwd,
                    手机号 = tel,
                    机器码 = diskinfo,
                    开始时间 = DateTime.Now,
                    结束时间 = DateTime.Now.AddMinutes(30),
                    状态 = "新注册"
                };
                //注册用户
                db.Insertable(user).ExecuteCommand();
            }
            catch (Exception)
            {
            }
        }
        public static (bool isSuccess, string Msg) 找回(string userName, string userPwd, string tel)
        {
            try
            {
                SqlSugarClient db = Sugar.MySql();



                // First() returns null for an unknown user name, which the next check reports.
                var list = db.Queryable<User>().Where(x => x.用户名 == userName).First();
                if (list is null)
                {
                    return (false, $@"用户名【{userName}】不存在");
                }
                // The phone must equal the stored value exactly; no formatting is normalised.
                if (list.手机号 != tel)
                {
                    return (false, $"手机号错误");
                }
                else
                {
                    // The new password is stored as passed in, and the status 已改密码 marks that the
                    // record was reset.
                    list.密码 = userPwd;
                    list.状态 = "已改密码";
                    return (db.Updateable(list).ExecuteCommandHasChange(), "");
                }
            }
            catch (Exception e)
            {
                // The exception text is appended after line breaks so it shows below the general
                // message.
                return (false, $"发生未知错误\r\n\n\n" + e.Message);
            }
        }
    }
}

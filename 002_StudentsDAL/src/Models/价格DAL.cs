/*
 * Maps table 价格 rows: a nullable 价格 per 月份, no key declared.
 */
using SqlSugar;

namespace StudentsDAL.Models
{
    [SugarTable("价格")]
    public class 价格DAL
    {
        public 价格DAL()
        {

        }

        public double? 价格 { get; set; }
        public string 月份 { get; set; }

    }
}

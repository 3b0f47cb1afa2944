/*
 * Maps one row of the Ancard table through SqlSugar to a flat record of a person, with an identity
 * key and one property per column named by its Chinese property name. The report methods of
 * 报表列表BLL filter a List of these records in memory by exact comparison of 周岁, 残疾, 性别, 学区, 文化程度 and
 * 就读学校 against fixed strings, so stored values must match those strings character for character.
 */
using SqlSugar;
using System;

namespace StudentsDAL.Models
{
    [SugarTable("Ancard")]
    public class AncardModel
    {
        public AncardModel()
        {
            
        }
        [SugarColumn(IsPrimaryKey =true, IsIdentity = true)]
        public int ID { get; set; }
        public string 姓名 { get; set; }
        public string 户籍 { get; set; }
        public string 性别 { get; set; }
        public string 民族 { get; set; }
        public string 关系 { get; set; }
        /// <summary>
        /// 出生日期, 周岁 and 数据库年份 are value types and hold DateTime.MinValue or 0 on a new instance;
        /// nothing in this class derives 周岁 from 出生日期.
        /// </summary>
        public DateTime 出生日期 { get; set; }
        public int 周岁 { get; set; }
        public string 学区 { get; set; }
        public string 年级 { get; set; }
        public string 班级 { get; set; }
        public string 残疾 { get; set; }
        public string 残疾类别 { get; set; }
        public string 文化程度 { get; set; }
        public string 毕业学校 { get; set; }
        /// <summary>
        /// 毕业时间, 村号 and 变动时间 are nullable and may stay null.
        /// </summary>
        public DateTime? 毕业时间 { get; set; }
        public string 户号 { get; set; }
        public string 家庭地址 { get; set; }
        public string 户口所在地 { get; set; }
        public string 就读学校 { get; set; }
        public string 备注 { get; set; }
        public int? 村号 { get; set; }
        public string 户口变动情况 { get; set; }
        public DateTime? 变动时间 { get; set; }
        public string 是否固定户口 { get; set; }
        public string 身份证号码 { get; set; }
        public string 联系电话 { get; set; }
        public int 数据库年份 { get; set; }
        public string 组号 { get; set; }
        public string 学籍号 { get; set; }
        public string 学校标识码 { get; set; }
        public string 是否国家干部 { get; set; }
        public string 是否留守儿童 { get; set; }
        public string 是否随迁子女 { get; set; }
        public string 是否进城务工随迁子女 { get; set; }
        public string 是否寄宿生 { get; set; }
        public string 是否孤儿 { get; set; }
        public string 门牌号 { get; set; }
        public string 公安户号 { get; set; }
        public string 落户乡镇 { get; set; }
        public string 落户村 { get; set; }
        public string 上一年就读学校 { get; set; }
        public string 上一年年级 { get; set; }
        public string 上一年班级 { get; set; }
        public string 详细残疾别 { get; set; }
        public string 残疾证号码 { get; set; }
        public string 是否建档立卡 { get; set; }

    }
}

/*
 * Builds age-based statistics rows from the in-memory list zhuce. Each method takes one 周岁 value,
 * runs a series of LINQ Count passes over zhuce that filter on 残疾, 性别, 学区, 文化程度 and 就读学校 by exact
 * string comparison, and writes the results as strings into the 性别 field of 统计行 rows that carry a
 * 就读学校 label and a 节点 of "1" or "2". The caller must assign zhuce first; both methods also test
 * 就读学校 with B.Contains, and 周岁法四类 with A.Contains and its list of 学区 codes. Neither method
 * modifies zhuce, and each Count walks the whole list once.
 */
using StudentsDAL.Models;
using System.Collections.Generic;
using System.Linq;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// 周岁法、周岁法四类所统计的儿童，由调用方传入
        /// </summary>
        public List<AncardModel> zhuce;

        #region 周岁法
        /// <summary>
        /// 特教
        /// </summary>
        public 统计行<int, string, string, string, string, string>[] 周岁法(int age)
        {
            // Counts records of this age whose 残疾 is exactly "s01"; a null or differently cased 残疾
            // fails the test.
            var zwhs = zhuce.Count(x => x.周岁 == age && x.残疾 == "s01");
            var nwhs = zhuce.Count(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "s01");

            // Records of this age with 残疾 exactly "c02"; this count is split by 文化程度 just below.
            var 齿残 = zhuce.Count(x => x.周岁 == age && x.残疾 == "c02");
            var 齿残女 = zhuce.Count(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "c02");

            // Complement of 齿残_在读 within 齿残: any 文化程度 other than "07", null included, lands here,
            // so 齿残_文盲 + 齿残_在读 always equals 齿残. For example 5 "c02" records, 2 of them with "07",
            // give 3 here and 2 in 齿残_在读.
            var 齿残_文盲 = zhuce.Count(x => x.周岁 == age && x.残疾 == "c02" && x.文化程度 != "07");
            var 齿残_文盲_女 = zhuce.Count(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "c02" && x.文化程度 != "07");

            // Only "c02" records whose 文化程度 is exactly "07".
            var 齿残_在读 = zhuce.Count(x => x.周岁 == age && x.残疾 == "c02" && x.文化程度 == "07");
            var 齿残_在读_女 = zhuce.Count(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "c02" && x.文化程度 == "07");

            //普通
            var ptzw = zhuce.Count(x => x.周岁 == age && (x.残疾 == "" || x.残疾 == null)); //普通
            var ptnw = zhuce.Count(x => x.周岁 == age && x.性别 == "女" && (x.残疾 == "" || x.残疾 == null)); //普通女

            // znb keeps records with null or empty 残疾, 学区 exactly "B2" and a 就读学校 for which
            // B.Contains returns false; records of any other 学区 never count here, so this figure
            // is at most the ptzw total and feeds the 小学 row.
            var znb = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && x.学区 == "B2"
            && !B.Contains(x.就读学校)
            ); //普通

            var znbn = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && x.学区 == "B2"
            && !B.Contains(x.就读学校)
            ); //普通女

            // No 学区 restriction applies here, unlike znb; the same count is written to both the
            // 小学_在读 and 小学_在读3 rows.
            var ptzw_在读 = zhuce.Count(x => x.周岁 == age
             && (x.残疾 == "" || x.残疾 == null)
             && x.文化程度 == "07"
             ); //普通

            var ptzw_在读_女 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && x.文化程度 == "07"
            ); //普通女

            // 文化程度 "10" and "07" are exclusive tests, so ptzw_在读 + ptzw_学龄儿童 never exceeds ptzw,
            // and records with any other 文化程度 fall into neither. With 20 such children, 12 at "07"
            // and 5 at "10", the two rows show 12 and 5 and the other 3 appear only in 普通.
            var ptzw_学龄儿童 = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && x.文化程度 == "10"
            ); //普通

            var ptzw_学龄儿童_女 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && x.文化程度 == "10"
            ); //普通女

            // 结果 starts empty and each Add result is assigned back to it, so output order is the
            // order of the calls below: for each label a node "1" row, then a node "2" row, 36
            // rows in all.
            统计行<int, string, string, string, string, string>[] 结果 = new 统计行<int, string, string, string, string, string>[0];


            // The 小计 row holds the text "总户数" in 性别, not a number; this method computes no overall
            // subtotal.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小计",
                性别 = "总户数",
                节点 = "1",
            });

            // Every node "2" row in this method puts the literal "女" in 性别, so none of its output
            // rows carries a count for girls.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小计",
                性别 = "女",
                节点 = "2",
            });

            // The 智残 row, like the 目残 row below, carries zwhs, the all-sex "s01" count.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "智残",
                性别 = zwhs.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "智残",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "目残",
                性别 = zwhs.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "目残",
                性别 = "女",
                节点 = "2",
            });

            // The 齿残 value equals the sum of the 齿残_文盲 and 齿残_在读 values in the rows that follow.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "齿残",
                性别 = 齿残.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "齿残",
                性别 = "女",
                节点 = "2",
            });

            // 齿残_文盲 and 齿残_在读 keep the underscore here; 虚拟数据 writes these two labels without it.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "齿残_文盲",
                性别 = 齿残_文盲.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "齿残_文盲",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "齿残_在读",
                性别 = 齿残_在读.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "齿残_在读",
                性别 = "女",
                节点 = "2",
            });

            // 普通 counts every record of this age with null or empty 残疾, whatever its 学区 or 文化程度,
            // so it bounds the 小学, 小学_在读 and 学龄儿童 values below.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "普通",
                性别 = ptzw.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "普通",
                性别 = "女",
                节点 = "2",
            });

            // 15中学 and 盐城中学 get label rows only: node "1" carries "总户数" and node "2" carries "女",
            // with no count computed for them here.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "15中学",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "15中学",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "盐城中学",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "盐城中学",
                性别 = "女",
                节点 = "2",
            });


            // The 小学 row shows znb, the B2-only figure, so children of other 学区 are absent from it
            // even when they are counted in 普通.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学",
                性别 = znb.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学",
                性别 = "女",
                节点 = "2",
            });

            // 小学_在读 and 小学_在读3 carry the same ptzw_在读 value.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读",
                性别 = ptzw_在读.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读3",
                性别 = ptzw_在读.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读3",
                性别 = "女",
                节点 = "2",
            });

            // 学龄儿童 here requires 文化程度 "10"; the 学龄儿童 row of 周岁法四类 uses a different filter with no
            // 文化程度 test.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "学龄儿童",
                性别 = ptzw_学龄儿童.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "学龄儿童",
                性别 = "女",
                节点 = "2",
            });

            // 开发区, 站前小学, 新兴小学, 崇学小学 and 新都小学 get text-only rows here; 周岁法四类 is where these labels
            // receive counts.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "开发区",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "开发区",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "站前小学",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "站前小学",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新兴小学",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新兴小学",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "崇学小学",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "崇学小学",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新都小学",
                性别 = "总户数",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新都小学",
                性别 = "女",
                节点 = "2",
            });
            // Returns 36 rows. With no matching records the count rows hold "0"; if zhuce is null
            // the first Count throws ArgumentNullException before any row exists.
            return 结果;
        }

        /// <summary>
        /// 周岁法四类
        /// </summary>
        public 统计行<int, string, string, string, string, string>[] 周岁法四类(int age, List<string> list)
        {
            //需要求学区划片的学校， 小学_在读， 小学_在读3，学龄儿童， 总户数，
            //重复的是盐城中学A2  开发区C  站前小学E   新兴小学D  崇学小学D  新都小学D 15中学A2  崇学中学D   

            var ptzw = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)); //总户数

            var ptnw = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)); //普通女

            // list holds the 学区 codes to include and is matched with exact List.Contains. Within
            // those districts, records with null or empty 残疾 are split by whether
            // B.Contains(x.就读学校) is true: this count feeds the 小学_良庄 and 小学_良庄3 rows, and the
            // complement below feeds 梁楼小学 and 小学_梁楼3. The two halves always add up to the district
            // total; for example 12 children give 7 here and 5 there.
            var ptzw_B_是_良庄 = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && B.Contains(x.就读学校)
            ); //小学_良庄 小学_良庄3 梁楼小学

            // Same filter limited to 性别 "女"; feeds node "2" of the two 良庄 label pairs.
            var ptnw_B_是_良庄 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && B.Contains(x.就读学校)
            ); //小学_良庄=学龄数据小学_良庄3=学龄数据小学_良庄_f

            // Exact complement of ptzw_B_是_良庄 within the list districts.
            var ptzw_B_不是_良庄 = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && !B.Contains(x.就读学校)
            ); //小学_梁楼_f小学_梁楼3_f = 学龄表小学_梁楼_f, 小学_梁楼3_f = 学龄表 小学_f

            // Female complement; node "2" of 梁楼小学 and 小学_梁楼3.
            var ptnw_B_不是_良庄 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && !B.Contains(x.就读学校)
            );

            ///////////////以上盐城中学A2 崇学中学d  15中学A2
            var ptzw_A_是_板仓 = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && A.Contains(x.就读学校)
            );

            // The A split is computed separately from the B split, so nothing in this method
            // forces the 板仓 and 良庄 counts to be disjoint or to add up to the total; this female
            // count feeds node "2" of three 板仓 label pairs.
            var ptnw_A_是_板仓 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && A.Contains(x.就读学校)
            );

            // Records of the list districts whose 就读学校 fails A.Contains; feeds the 小学_板仓_f and
            // 小学_板仓3_f rows.
            var ptzw_A_不是_板仓 = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && !A.Contains(x.就读学校)
            );

            // Female complement for the two _f label pairs.
            var ptnw_A_不是_板仓 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && !A.Contains(x.就读学校)
            );
            //所求的数据是总户数，女，小学_在读， 小学_在读3，学龄儿童
            var zaidu = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && x.文化程度 == "07"
            );

            var zaidu_nv = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && list.Contains(x.学区)
            && x.文化程度 == "07"
            );

            // The list districts plus every C/D/E 学区. A null 学区 throws inside Contains unless
            // list.Contains(x.学区) is already true.
            var xlertong = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == "" || x.残疾 == null)
            && (list.Contains(x.学区) ||
            x.学区.Contains('C') ||
            x.学区 .Contains('D') || 
            x.学区.Contains('E')
            )
            );

            var xlertong_女 = zhuce.Count(x => x.周岁 == age && x.性别 == "女"
            && (x.残疾 == "" || x.残疾 == null)
            && (list.Contains(x.学区) ||
            x.学区.Contains('C') ||
            x.学区.Contains('D') ||
            x.学区.Contains('E')
            )
            );

            // A fresh empty array, filled in call order: 18 labels times two nodes, 36 rows.
            // Unlike 周岁法, most node "2" rows here carry female counts; only the 小学_在读, 小学_在读3 and
            // 学龄儿童 pairs keep the literal "女".
            统计行<int, string, string, string, string, string>[] 结果 = new 统计行<int, string, string, string, string, string>[0];


            // Both 在读 rows show zaidu: list districts, null or empty 残疾, 文化程度 exactly "07".
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读",
                性别 = zaidu.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读",
                性别 = "女",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读3",
                性别 = zaidu.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_在读3",
                性别 = "女",
                节点 = "2",
            });

            // xlertong ignores 文化程度 and, besides the list districts, takes any 学区 containing 'C',
            // 'D' or 'E' as case-sensitive characters, so "C1" qualifies and "c1" does not.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "学龄儿童",
                性别 = xlertong.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "学龄儿童",
                性别 = "女",
                节点 = "2",
            });

            // total_nan and total_nv require 性别 to be exactly "男" or "女", so records with any
            // other 性别 text drop out of the 小学 formula even though counts such as ptzw_B_是_良庄,
            // which have no 性别 test, include them.
            var total_nan = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "") && list.Contains(x.学区) && x.性别 == "男"); //需要总数
            // Female list-district total, the starting point of the female 小学 row.
            var total_nv = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == null || x.残疾 == "")
            && list.Contains(x.学区)
            && x.性别 == "女"
            ); //总女数

            var total_良庄_nan = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "")
            && list.Contains(x.学区) && (B.Contains(x.就读学校)) && x.性别 == "男"); //小学_良庄人数
            var total_良庄_nv = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "") && list.Contains(x.学区)
            && (B.Contains(x.就读学校)) && x.性别 == "女"); //小学_良庄女人数

            // The male and female A-member counts are subtracted from the totals to form the 小学
            // row.
            var total_板仓_nan = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "") && list.Contains(x.学区)
            && (A.Contains(x.就读学校)) && x.性别 == "男"); //小学_板仓人数
            var total_板仓_nv = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "") && list.Contains(x.学区)
            && (A.Contains(x.就读学校)) && x.性别 == "女"); //小学_板仓女人数

            // The city-south rows (学区 with C, D or E), split by sex; list holds 学区 codes, so the
            // 文化程度 test adds none. They are not restricted to list districts, so these rows may
            // also be counted in the totals above.
            var 学龄城南_nan = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "") && (list.Contains(x.文化程度) ||
            x.学区.Contains('C') ||
            x.学区 .Contains('D') || 
            x.学区.Contains('E') ) && x.性别 == "男");
            // Female half of 学龄城南, used for node "2" of the five city-south label pairs and
            // subtracted in the female 小学 row.
            var 学龄城南_nv = zhuce.Count(x => x.周岁 == age && (x.残疾 == null || x.残疾 == "") && (list.Contains(x.文化程度) || x.学区.Contains('C') ||
            x.学区 .Contains('D') || 
            x.学区.Contains('E')
             ) && x.性别 == "女");

            // 小学 is the list-district total minus the A members and the 学龄城南 children. With
            // total_nan 10, total_nv 8, 板仓 4 and 3, and 学龄城南 2 and 1, it gives 10 + 8 - 4 - 3 - 2
            // - 1 = 8. Because 学龄城南 is not limited to the list districts, the subtracted part can
            // exceed the totals and the result can be negative, and it is written out as is.
            var 小学_良庄人数_最后 = total_nan + total_nv - total_板仓_nan - total_板仓_nv - 学龄城南_nan - 学龄城南_nv;

            var 小学_良庄_f = zhuce.Count(x => x.周岁 == age
            && (x.残疾 == null || x.残疾 == "")
            && list.Contains(x.学区)
            && B.Contains(x.就读学校)
            && x.性别 == "女"
            );

            var 小学_板仓人数最后 = total_nan + total_nv - total_良庄_nan - total_良庄_nv - 学龄城南_nan - 学龄城南_nv;

            // Node "1" of 小学 shows this derived figure, not a direct count of B members; compare
            // the 小学_良庄 rows that follow.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学",
                性别 = (小学_良庄人数_最后).ToString(),
                节点 = "1",
            });

            // Female 小学 is the female share of 小学_良庄人数_最后: total_nv minus the female 板仓
            // and 学龄城南 rows. For instance 8 - 3 - 1 = 4.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学",
                性别 = (total_nv - total_板仓_nv - 学龄城南_nv).ToString(),
                节点 = "2",
            });

            // 小学_良庄 and 小学_良庄3 repeat the same pair of B-member counts.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_良庄",
                性别 = (ptzw_B_是_良庄).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_良庄",
                性别 = (ptnw_B_是_良庄).ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_良庄3",
                性别 = (ptzw_B_是_良庄).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_良庄3",
                性别 = (ptnw_B_是_良庄).ToString(),
                节点 = "2",
            });

            // 梁楼小学 and 小学_梁楼3 repeat the B-complement counts.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "梁楼小学",
                性别 = (ptzw_B_不是_良庄).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "梁楼小学",
                性别 = (ptnw_B_不是_良庄).ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_梁楼3",
                性别 = (ptzw_B_不是_良庄).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_梁楼3",
                性别 = (ptnw_B_不是_良庄).ToString(),
                节点 = "2",
            });

            // 小学_板仓, 板仓小学 and 小学_板仓3 all show the same A-member pair of counts.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓",
                性别 = (ptzw_A_是_板仓).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓",
                性别 = (ptnw_A_是_板仓).ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "板仓小学",
                性别 = (ptzw_A_是_板仓).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "板仓小学",
                性别 = (ptnw_A_是_板仓).ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓3",
                性别 = (ptzw_A_是_板仓).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓3",
                性别 = (ptnw_A_是_板仓).ToString(),
                节点 = "2",
            });

            // The two _f labels show the A-complement counts.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓_f",
                性别 = (ptzw_A_不是_板仓).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓_f",
                性别 = (ptnw_A_不是_板仓).ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓3_f",
                性别 = (ptzw_A_不是_板仓).ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "小学_板仓3_f",
                性别 = (ptnw_A_不是_板仓).ToString(),
                节点 = "2",
            });

            // 开发区, 站前小学, 新兴小学, 崇学小学 and 新都小学 each get the whole 学龄城南 pair, not a share of it: with
            // 学龄城南_nan 6 and 学龄城南_nv 4, all five node "1" rows read "6" and all five node "2" rows
            // read "4".
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "开发区",
                性别 = 学龄城南_nan.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "开发区",
                性别 = 学龄城南_nv.ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "站前小学",
                性别 = 学龄城南_nan.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "站前小学",
                性别 = 学龄城南_nv.ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新兴小学",
                性别 = 学龄城南_nan.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新兴小学",
                性别 = 学龄城南_nv.ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "崇学小学",
                性别 = 学龄城南_nan.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "崇学小学",
                性别 = 学龄城南_nv.ToString(),
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新都小学",
                性别 = 学龄城南_nan.ToString(),
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = age,
                就读学校 = "新都小学",
                性别 = 学龄城南_nv.ToString(),
                节点 = "2",
            });

            // Returns the 36 rows; the method writes no field, so repeated calls with the same
            // zhuce, A, B, age and list give the same values.
            return 结果;

            #endregion
        }
    }
}

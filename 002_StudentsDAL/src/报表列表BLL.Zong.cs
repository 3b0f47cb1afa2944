/*
 * Builds an age-by-category count table and a list of leftover records from one year's AncardModel
 * rows. Zong loads records aged 0 to 25 that pass the 备注, 数据库年份 and 户口变动情况 filters, and lays out a
 * DataTable of 46 rows with one column per age plus subtotal columns. It then runs 45 filter
 * blocks in a fixed order. Each block counts matches for every age from 0 to 25 and hands each
 * count to gj, together with a row index and a running total z, both passed by ref. Each block's
 * filter, without the age test, also appends matching records to yes, and at the end yes becomes
 * the base records that no filter picked up. The table goes to ZongToExcel, whose string result is
 * returned with that list.
 */
using SqlSugar;
using StudentsDAL.Models;
using System.Data;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Returns the ZongToExcel result for tpath and the leftover records. Blocks run in a fixed
        /// order, so the order of the blocks decides which row value and which running total each
        /// block's counts reach gj with. Moving, inserting or removing a block shifts every block
        /// after it.
        /// </summary>
        public (string, List<AncardModel>) Zong(string sex, string tpath)
        {
            // This is a deferred SqlSugar query that runs only at ToList below. A record passes
            // when its 备注 is null, empty or not in lkgh, its 数据库年份 equals nian, its 户口变动情况 is
            // null, empty or contains "增加", and its 周岁 is between 0 and 25 inclusive. Records
            // outside 0–25 reach neither the table nor the leftover list.
            var yew1 = db.Queryable<AncardModel>().Where(x => (!lkgh.Contains(x.备注) || x.备注 == null || x.备注 == "") && x.数据库年份 == nian && (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") && x.周岁 >= 0 && x.周岁 <= 25);

            // Starts with no rows and no columns. The rows and age columns are added below, before
            // any count is passed to gj.
            DataTable dt = new DataTable();
            if (sex != "")
                yew1.Where(x => x.性别 == "女");
            // Creates 46 empty rows up front. The table is then passed to gj by ref, so all counts
            // go into this one table; there are 45 count blocks below.
            for (int i = 0; i < 46; i++)
            {
                dt.Rows.Add();
            }
            // Lays out the columns in age order. For example, the columns near the first subtotal
            // are "5", "6", "6小计", "7", and the last column is "21-25".
            for (int age = 0; age <= 25; age++)
            {
                // Only ages 0 to 20 get a column of their own. Ages 21 to 25 share the single
                // "21-25" column added when age reaches 25.
                if (age < 21)
                {
                    switch (age)
                    {
                        // At 6, 12, 15 and 20 the age column is added together with its subtotal
                        // column, and both are typed int. For example, age 6 adds "6" and then
                        // "6小计" directly after it.
                        case 6:
                            // The Contains check keeps a subtotal pair from being added twice.
                            // DataTable throws on a duplicate column name.
                            if (!dt.Columns.Contains("6小计"))
                            {
                                dt.Columns.Add(age.ToString(), typeof(int));
                                dt.Columns.Add("6小计", typeof(int));
                            }
                            break;
                        case 12:
                            if (!dt.Columns.Contains("12小计"))
                            {
                                dt.Columns.Add(age.ToString(), typeof(int));
                                dt.Columns.Add("12小计", typeof(int));
                            }
                            break;
                        case 15:
                            if (!dt.Columns.Contains("15小计"))
                            {
                                dt.Columns.Add(age.ToString(), typeof(int));
                                dt.Columns.Add("15小计", typeof(int));
                            }
                            break;
                        case 20:
                            if (!dt.Columns.Contains("20小计"))
                            {
                                dt.Columns.Add(age.ToString(), typeof(int));
                                dt.Columns.Add("20小计", typeof(int));
                            }
                            break;
                        // Columns added here get no explicit type, so DataColumn's default string
                        // type applies. Only the four ages just before a subtotal, and the
                        // subtotals themselves, are int columns.
                        default:
                            dt.Columns.Add(age.ToString());
                            break;
                    }
                }
                // Added once, as the last column, when the loop reaches 25.
                if (age == 25 && !dt.Columns.Contains("21-25"))
                    dt.Columns.Add("21-25", typeof(int));
            }

            // Runs the query once. All later counting and filtering is in-memory LINQ over this
            // list: 45 blocks × 26 ages = 1170 Count passes, with no further database calls.
            var yew = yew1.ToList();
            // Collects every record matched by a block's filter, or by one of the extra AddRange
            // filters, over all ages. It is later turned into the set of base records that nothing
            // matched.
            List<AncardModel> yes = new List<AncardModel>();
            // row and z are passed to gj by ref. z grows by every block's per-age count, so it
            // holds the running total of everything counted so far.
            int row = 0;
            int z = 0;
            // Reset before every query. Each block's count covers one age and one filter only.
            int count1;
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                // Inside the lambda, z is the record, not the running total. The lambda parameter
                // shadows the outer local. This block counts fixed-户口 records ("是") at this age
                // whose 落户村 is in cun.
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村)).Count();
                // The total is increased before gj is called, so gj sees a total that includes the
                // current count. For example, if age 0 gives 3 and age 1 gives 2, gj gets z = 3
                // and then z = 5.
                z = z + count1;
                // Called once per age from 0 to 25, 26 times per block, even though ages 21 to 25
                // share one column.
                gj(ref dt, age, count1, ref z,ref row);
            }
            // Adds this block's matches over all ages to yes. It uses the same filter as the
            // per-age counts below, minus the age test. This holds for each block's AddRange, so a
            // filter change must be made in both places.
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "s01").ToList());
            // Same fixed-户口, cun test as the first block, narrowed to records whose 残疾 is "s01".
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "s01").Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }

            // TW and the lists after it are reused and changed between blocks. The lambdas read a
            // list's contents when ToList or Count runs, so each Clear or Add must stay after the
            // previous block finishes and before the next block starts. This block needs 残疾 "c02",
            // 文化程度 "08", 学区 in T or T1, and 就读学校 in T.
            List<string> TW = new List<string>(2) { "T", "T1" };
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区) && T.Contains(z.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            { 
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区) && T.Contains(z.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // Same as the previous block, but 学区 must be T2, T3 or T4.
            List<string> TY = new List<string>(3) { "T2", "T3", "T4" };
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TY.Contains(z.学区) && T.Contains(z.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TY.Contains(z.学区) && T.Contains(z.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 学区 A or A1, with 就读学校 in A.
            List<string> AA = new List<string>(2) { "A", "A1" };
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && AA.Contains(z.学区) && A.Contains(z.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && AA.Contains(z.学区) && A.Contains(z.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // AA now holds A2, A3 and A4. Unlike the previous block, this one keeps only schools
            // not in A.
            AA.Clear();AA.Add("A2");AA.Add("A3");AA.Add("A4");
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && AA.Contains(z.学区) && !A.Contains(z.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && AA.Contains(z.学区) && !A.Contains(z.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // TW now holds B1 and B, and the school must be in B.
            TW.Clear(); TW.Add("B1");  TW.Add("B");
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区) && B.Contains(z.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区) && B.Contains(z.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // TW is not cleared here. It holds B1, B, B2, B3 and A4 for this block, which keeps
            // only schools not in B.
            TW.Add("B2"); TW.Add("B3"); TW.Add("A4"); 
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区) && !B.Contains(z.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区) && !B.Contains(z.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // TW is now C, C1, D and D1. These c02 blocks test only 学区, with no school list.
            TW.Clear(); TW.Add("C"); TW.Add("C1"); TW.Add("D"); TW.Add("D1");
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08"&& TW.Contains(z.学区)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // Five 学区 values this time: C2, C3, D2, D3 and E.
            TW.Clear(); TW.Add("C2"); TW.Add("C3"); TW.Add("D2"); TW.Add("D3");TW.Add("E");
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "08" && TW.Contains(z.学区)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // Matches on 文化程度 "010" alone, with no 学区 or school test.
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "010").ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "010").Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // From here TW holds 文化程度 codes instead of 学区 values.
            TW.Clear(); TW.Add("011"); TW.Add("012"); TW.Add("013"); TW.Add("014");
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && TW.Contains(z.文化程度)).ToList());
            // Adds non-fixed ("否") records with empty 残疾 and one of these codes. No count block
            // uses this filter, so these records only drop out of the leftover list.
            yes.AddRange(yew.Where(z => z.是否固定户口 == "否" && (z.残疾 == null || z.残疾 == "") && TW.Contains(z.文化程度)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" &&  cun.Contains(z.落户村) && z.残疾 == "c02" && TW.Contains(z.文化程度)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // The last c02 block, for 文化程度 "07".
            yes.AddRange(yew.Where(z => z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "07").ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(z => z.周岁 == age && z.是否固定户口 == "是" && cun.Contains(z.落户村) && z.残疾 == "c02" && z.文化程度 == "07").Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // From here through the next 22 blocks, 残疾 must be null or empty, instead of "s01" or
            // "c02". This block uses 学区 T or T1 with the school in T.
            TW.Clear(); TW.Add("T"); TW.Add("T1");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && T.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && T.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // One block per 学区 from T1 to T4, each keeping schools not in T.
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T1" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T1" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T2" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T2" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T3" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T3" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T4" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "T4" && !T.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 学区 A or A1 with the school in A.
            TW.Clear(); TW.Add("A");TW.Add("A1");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && A.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && A.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 文化程度 "010" with an empty or null 就读学校.
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "010" && (x.就读学校 == null || x.就读学校 == "")&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "010" && (x.就读学校 == null || x.就读学校 == "")&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 学区 B or B1 with the school in B.
            TW.Clear(); TW.Add("B");TW.Add("B1");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && B.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && B.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // Same shape as the "010" block, for 文化程度 "011".
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "011" && (x.就读学校 == null || x.就读学校 == "")&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "011" && (x.就读学校 == null || x.就读学校 == "")&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 学区 C or D, with no school test.
            TW.Clear(); TW.Add("C");TW.Add("D");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区)&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // A record passes if its 文化程度 is 012, 013 or 014, or if it is "08" with 学区 "E".
            TW.Clear();TW.Add("012"); TW.Add("013"); TW.Add("014");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && (TW.Contains(x.文化程度) || (x.文化程度 == "08" && x.学区 == "E" ))&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && (TW.Contains(x.文化程度) || (x.文化程度 == "08" && x.学区 == "E")) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 文化程度 "07" with an empty or null 学区.
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && (x.学区 == null || x.学区 == "") &&  x.文化程度 == "07"&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && (x.学区 == null || x.学区 == "") && x.文化程度 == "07"&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A1" && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).ToList());
            // TW is emptied and not refilled. The blocks that follow use literal 学区 values until
            // TW is refilled with C1 and D1.
            TW.Clear();
            // The first of four 学区 blocks, A1 to A4, each keeping schools not in A. After these
            // come B1 to B4, each keeping schools not in B.
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A1" && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A2" && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A2" && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A3" && !A.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A3" && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A4"  && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A4" && !A.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
          
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B1" && !B.Contains(x.就读学校)&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B1" && !B.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B2" && !B.Contains(x.就读学校)&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B2" && !B.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B3" && !B.Contains(x.就读学校)&& cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B3" && !B.Contains(x.就读学校)&& cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B4"  && !B.Contains(x.就读学校) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B4" && !B.Contains(x.就读学校) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
           
            // 学区 C1 or D1, with no school test.
            TW.Clear(); TW.Add("C1");TW.Add("D1");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 学区 C2, D2, C3 or D3.
            TW.Clear(); TW.Add("C2");TW.Add("D2");TW.Add("C3");TW.Add("D3");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "是" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // The last ten blocks count non-fixed ("否") records with empty 残疾. This first one also
            // needs 学区 A or A1, the school in A, and 落户村 outside cun.
            TW.Clear(); TW.Add("A1"); TW.Add("A");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && A.Contains(x.就读学校) && !cun.Contains(x.落户村)).ToList());
            // These five AddRange calls have no count block of their own. What they match is only
            // removed from the leftover list. A record may be added more than once, which has no
            // effect, because Except treats yes as a set.
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && T.Contains(x.就读学校)).ToList());
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && !A.Contains(x.就读学校)).ToList());
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && !B.Contains(x.就读学校)).ToList());
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && !T.Contains(x.就读学校)).ToList());
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && !T.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && A.Contains(x.就读学校)&& !cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // 学区 A2, A3 and A4 each get a block with the school in A. Unlike the A/A1 block, none
            // of them tests 落户村.
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A3" && A.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A3" && A.Contains(x.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A4" && A.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "A4" && A.Contains(x.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // TW now holds B1 and B. The block needs the school in B and 落户村 outside cun.
            TW.Clear();
            TW.Add("B1"); TW.Add("B");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && B.Contains(x.就读学校)&& !cun.Contains(x.落户村)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区) && B.Contains(x.就读学校)&& !cun.Contains(x.落户村)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // B2, B3 and B4 follow the same pattern as A2–A4, with no cun test.
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B2" && B.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B2" && B.Contains(x.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B3" && B.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B3" && B.Contains(x.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B4" && B.Contains(x.就读学校)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && x.学区 == "B4" && B.Contains(x.就读学校)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // The last two blocks test only 学区: C1 and D1 here, then C2, D2, C3 and D3.
            TW.Clear();
            TW.Add("C1"); TW.Add("D1");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            TW.Clear();
            TW.Add("C2"); TW.Add("D2"); TW.Add("C3"); TW.Add("D3");
            yes.AddRange(yew.Where(x => x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区)).ToList());
            for (int age = 0; age < 26; age++)
            {
                count1 = 0;
                count1 = yew.Where(x => x.周岁 == age && x.是否固定户口 == "否" && (x.残疾 == null || x.残疾 == "") && x.文化程度 == "08" && TW.Contains(x.学区)).Count();
                z = z + count1;
                gj(ref dt, age, count1, ref z, ref row);
            }
            // Names the table before it is handed to ZongToExcel.
            dt.TableName = "数据";
            // Replaces yes with the base records that no filter added, using NationalIdComparer
            // for equality. Except also returns each distinct element once, so two base records
            // that the comparer treats as equal come out as one.
            yes = yew.Except(yes, new NationalIdComparer()).ToList();

            // The table is exported only after all 45 blocks have written through gj. The export
            // path string and the leftover list come back as a tuple.
            return (ZongToExcel(dt, tpath), yes);
        }
    }
}

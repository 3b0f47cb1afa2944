/*
 * Produces a fixed placeholder set of 统计行 rows for age 3 without reading zhuce, A, B or any
 * argument, so it can run before zhuce is assigned. It yields the same 18 就读学校 labels in the same
 * order as 周岁法, each as a node "1" row followed by a node "2" row, for 36 rows, with every 性别
 * value set to "0".
 */
using StudentsDAL.Models;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        #region 虚拟数据
        /// <summary>
        /// Each call creates new row objects. The age is fixed at 3 rather than taken as a
        /// parameter, so output for any other 周岁 needs the rows changed after return.
        /// </summary>
        public 统计行<int, string, string, string, string, string>[] 虚拟数据()
        {
            // 结果 starts empty and each Add result is assigned back to it, so rows keep the order
            // of the calls below; reordering these calls reorders the output.
            统计行<int, string, string, string, string, string>[] 结果 = new 统计行<int, string, string, string, string, string>[0];

            // Node "1" and node "2" rows both carry "0" here, where 周岁法 puts a count or the text
            // "总户数" in node "1" and the text "女" in node "2".
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小计",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小计",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "智残",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "智残",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "目残",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "目残",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "齿残",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "齿残",
                性别 = "0",
                节点 = "2",
            });

            // 齿残文盲 and 齿残在读 lack the underscore used by 周岁法 in 齿残_文盲 and 齿残_在读, so a lookup keyed
            // on 周岁法's label text finds no match in these rows.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "齿残文盲",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "齿残文盲",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "齿残在读",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "齿残在读",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "普通",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "普通",
                性别 = "0",
                节点 = "2",
            });

            // From 15中学 on, the labels and their order match 周岁法 again, apart from the 在读 pair
            // further down.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "15中学",
                性别 = "0",
                节点 = "1",
            });


            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "15中学",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "盐城中学",
                性别 = "0",
                节点 = "1",
            });


            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "盐城中学",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小学",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小学",
                性别 = "0",
                节点 = "2",
            });

            // 小学在读 and 小学在读3 also drop the underscore that 周岁法 and 周岁法四类 use in 小学_在读 and 小学_在读3.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小学在读",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小学在读",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小学在读3",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "小学在读3",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "学龄儿童",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "学龄儿童",
                性别 = "0",
                节点 = "2",
            });

            // The last five labels, 开发区 through 新都小学, are the same ones 周岁法四类 fills with its 学龄城南
            // counts.
            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "开发区",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "开发区",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "站前小学",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "站前小学",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "新兴小学",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "新兴小学",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "崇学小学",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "崇学小学",
                性别 = "0",
                节点 = "2",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "新都小学",
                性别 = "0",
                节点 = "1",
            });

            结果 = 结果.Add(new 统计行<int, string, string, string, string, string>
            {
                周岁 = 3,
                就读学校 = "新都小学",
                性别 = "0",
                节点 = "2",
            });
            // Returns 36 rows: 18 labels times two nodes. Adding or removing a label in 周岁法
            // without doing the same here leaves the two arrays with different lengths and orders.
            return 结果;
        }
        #endregion
    }
}

/*
 * A generic six-field statistics row, created empty or from all six values, plus an array append
 * helper. The id property returns the same row object, not a copy, so a selector on id yields the
 * row itself.
 */
namespace StudentsDAL.Models
{
    /// <summary>
    /// 统计用的一行：周岁、性别、残疾、学区、就读学校、文化程度；节点标出成对输出的行
    /// </summary>
    public class 统计行<T1, T2, T3, T4, T5, T6>
    {
        public T1 周岁 { get; set; }
        public T2 性别 { get; set; }
        public T3 残疾 { get; set; }
        public T4 学区 { get; set; }
        public T5 就读学校 { get; set; }
        public T6 文化程度 { get; set; }
        public string 节点 { get; set; }

        public 统计行() { }

        public 统计行(T1 周岁, T2 性别, T3 残疾, T4 学区, T5 就读学校, T6 文化程度)
        {
            this.周岁 = 周岁; this.性别 = 性别; this.残疾 = 残疾; this.学区 = 学区; this.就读学校 = 就读学校; this.文化程度 = 文化程度;
        }

        /// <summary>
        /// CI… 判断函数收到整行
        /// </summary>
        public 统计行<T1, T2, T3, T4, T5, T6> id => this;
    }

    /// <summary>
    /// Add never changes the array it is given; it copies every element into a new array. Appending
    /// n items one by one therefore copies 1+2+…+n elements in total.
    /// </summary>
    public static class 数组扩展
    {
        /// <summary>
        /// 返回在末尾加上 item 的新数组
        /// </summary>
        public static T[] Add<T>(this T[] arr, T item) => arr.Concat(new[] { item }).ToArray();
    }
}

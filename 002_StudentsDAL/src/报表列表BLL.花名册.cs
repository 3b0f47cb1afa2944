/*
 * Builds one SQL select over the Ancard table for the roster named by the sheet name, then passes
 * it to 花名册导出 along with that name and the path. A, B, T and cun are each turned into a quoted,
 * comma-separated list, and the queries use those lists inside IN clauses on 就读学校 or 落户村. nian is
 * interpolated as the 数据库年份 filter in every case and again in the shared suffix. A switch picks
 * the WHERE clause by exact sheet name, the suffix adds a 备注 filter and the ordering, and
 * Sugar.sqlclose() runs in a finally block after each call. Any exception turns into an empty
 * return string.
 */
using System;
using System.Linq;
using System.Data;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {

        /// <summary>
        /// Returns whatever 花名册导出 returns for the built query, or "" if anything in the try block
        /// throws. hmcsheetName must equal a case label character for character, including
        /// full-width brackets such as （ and ）. If no label matches, sql stays empty, so only the
        /// shared suffix, which begins with "and", is passed on. tpath is not read here and goes
        /// straight through to 花名册导出.
        /// </summary>
        public string 花名册(string hmcsheetName,string tpath)
        {
            // Starts empty because the switch has no default branch and the return line
            // concatenates sql whether or not a case assigned it.
            string sql = "";

            // The list building sits inside the try as well. If A, B, T or cun is null, Select
            // throws ArgumentNullException, and the catch returns "" before any query is built.
            try
            {
                // Each element has every single quote doubled and is then wrapped in quotes, so
                // {"x", "y'z"} becomes 'x','y''z', which is usable inside IN ( ). A null element
                // becomes an empty item, because string.Join writes null as empty, and gives ''.
                // An empty sequence yields just '', so an IN list built from it matches only an
                // empty 就读学校, and a NOT IN built from it excludes only that value.
                string xiao = "'" + string.Join("','", A.Select(s => s?.Replace("'", "''"))) + "'";
                // Quoted the same way from B. zhong is used only as the 就读学校 list for the 中学生
                // roster and the three 从外来中学 cases.
                string zhong = "'" + string.Join("','", B.Select(s => s?.Replace("'", "''"))) + "'";
                // Built the same way from T and used only by the 幼儿园 case.
                string you = "'" + string.Join("','", T.Select(s => s?.Replace("'", "''"))) + "'";
                // Built from cun. It feeds the 落户村 IN filter of nearly every age-based, 残疾 and
                // change case, and it feeds the 落户村 NOT IN filter of the 小学转村 (来) case.
                string hubian = "'" + string.Join("','", cun.Select(s => s?.Replace("'", "''"))) + "'";
                DataTable dt1 = new DataTable();
                DataTable dt2 = new DataTable();

                // Every case assigns a select of the same twenty columns from Ancard, and only the
                // WHERE clause differs. Enrolled rows are recognised throughout by non-null 年级 and
                // 班级 together with 文化程度='08'. 周岁 is always compared with quoted strings such as
                // '7', so a stored value like '07' would not match.
                switch (hmcsheetName)
                {
                    case "小学生花名册":

                        // Two alternatives are joined by an OR in one bracket, so the year and the
                        // note filters apply to both. Fixed residents of district A or A1 are kept,
                        // and so are non-fixed residents of A2 to A4, provided both attend a listed
                        // primary school. Rows whose change field is null, empty or contains 增加
                        // stay, so people recorded as moved out (减少) drop out.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and (( 是否固定户口='是'    and   (学区='A'  or  学区='A1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')     and 就读学校 in ("+ xiao + $")  )   or   ( 是否固定户口='否'    and    (学区='A2'  or  学区='A3'   or  学区='A4' )    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')    and 就读学校 in ("+ xiao + ")  ))";
                        break;
                    case "中学生花名册":

                        // Same two-branch shape as the 小学 roster: fixed residents in B or B1, or
                        // non-fixed residents in B2 to B4, both checked against the zhong list
                        // instead of xiao.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and (( 是否固定户口='是'    and   (学区='B'  or  学区='B1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and      (户口变动情况  is  null or 户口变动情况 like '%增加%' or 户口变动情况=''  )    and   就读学校 IN ("+ zhong + ") ) or    ( 是否固定户口='否'    and    (学区='B2'  or  学区='B3'   or  学区='B4' )    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and     (户口变动情况  is  null or 户口变动情况 like '%增加%' or 户口变动情况=''  )   and   就读学校 IN("+ zhong + ") ))";
                        break;
                    case "幼儿园学生花名册":
                        // The same shape again, with the T districts and the you list.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and (( 是否固定户口='是'    and   (学区='T'  or  学区='T1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')    and 就读学校 in ("+ you + ") )    or   ( 是否固定户口='否'    and    (学区='T2'  or  学区='T3'   or  学区='T4' )    and 年级  is not null  and 班级  is not null  and  文化程度='08'     and     (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  and   就读学校  in("+ you + ") ))";
                        break;
                    case "户口变动减少人员花名册":
                        // The only case that selects 减少 rows. It takes fixed residents whose
                        // change field contains 减少 and whose 落户村 is in the hubian list, with no
                        // age, school or district condition.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and   户口变动情况 like '%减少%')   and   落户村  in("+ hubian + ")";
                        break;
                    case "户口变动增加人员花名册":
                        // 是否固定户口 is not tested here, unlike the 减少 case, so fixed and non-fixed
                        // residents with 增加 in the change field both appear, limited to the hubian
                        // villages.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and  ( 户口变动情况 like '%增加%'  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "0-6岁学前班就读儿童花名册":

                        // 学区 like '%T%' matches any district containing T, so T and T1 through T4
                        // all qualify. 就读学校 <>'' also drops NULL schools, because in SQL a
                        // comparison with NULL is not true. The 残疾 test keeps only rows where 残疾
                        // is NULL or empty.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and  ( 是否固定户口='是'      and  学区 like '%T%'   and 年级  is not null  and 班级  is not null    and (残疾 is null or 残疾='')  and  文化程度='08'    and 就读学校 <>''   and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('0','1','2','3','4','5','6') ";
                        break;
                    case "0-6岁学龄前儿童花名册":
                        // The broadest 0–6 list. It takes every fixed resident of a hubian village
                        // aged '0' to '6' whose change field passes, whatever the school, district
                        // or 残疾 value.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and      (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('0','1','2','3','4','5','6')";
                        break;
                    case "0-6岁小学就读儿童花名册":

                        // Identical to the 学前班 case except that 学区 like '%A%' is used, which
                        // accepts A and A1 to A4 alike.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'   and 学区 like '%A%'   and 年级  is not null  and 班级  is not null     and (残疾 is null or 残疾='')   and  文化程度='08'    and 就读学校 <>''   and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('0','1','2','3','4','5','6') ";
                        break;
                    case "小学转村就读学生花名册":
                        // Takes A1 pupils from hubian villages whose school is not in the xiao
                        // list, aged 7 to 12. Apart from the age list, this condition matches the
                        // 小学转村就读学生花名册(出) case further down.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and    学区='A1'    and 年级  is not null  and 班级  is not null  and (残疾 is null or 残疾='')  and  文化程度='08'   AND 就读学校<>''  and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )    and   落户村  in("+ hubian + ") and   就读学校 not IN("+ xiao + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁学龄儿童花名册":

                        // Takes all fixed residents aged 7 to 12 in the hubian villages, with no
                        // school or 残疾 condition. The enrolled and out-of-school lists below are
                        // subsets of this one.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "小学阶段失能儿童花名册":
                        // Filters on the 残疾 code 's01' only, with no schooling conditions. The s01
                        // cases for 13–15, 15 and 17 follow the same pattern with their own 周岁
                        // filter.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='s01'     and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12') ";
                        break;
                    case "7-12岁在本乡镇小学就读儿童花名册":
                        // This case and the next three differ only in 学区: A or A1 here, then A2,
                        // A3 and A4 one each. A non-disabled, enrolled child aged 7 to 12 from a
                        // hubian village therefore lands in at most one of the four lists.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and   (学区='A' or 学区='A1')   and  年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12') ";
                        break;
                    case "7-12岁在乡外县内就读学生花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'   and (残疾 is null or 残疾='')    and  学区='A2'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁在外（其它县）就读学生花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'   and (残疾 is null or 残疾='')      and  学区='A3'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12') ";
                        break;
                    case "7-12岁在外（跨地区）就读学生花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')    and  学区='A4'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁校外适龄儿童花名册":

                        // Out-of-school children are recognised by 学区, 年级, 班级 and 就读学校 all being
                        // NULL, together with 文化程度 '06' or '07'. A row that holds '' rather than
                        // NULL in any of these fields is not listed. The same NULL test recurs in
                        // the later '010' and '06'/'07' cases.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and  学区  is  null    and 年级  is   null  and 班级  is   null  and  (文化程度='06'  or  文化程度='07')     and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁初中(本学区B）就读儿童花名册":
                        // This case and the next four pick B, B1, B2, B3 and B4 one at a time for
                        // enrolled, non-disabled children aged 7 to 12 from hubian villages.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and   学区='B' and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁初中(本乡镇B1）就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and   学区='B1'  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁初中（本乡镇外B2）就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and   学区='B2'   and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁初中（本乡镇外B3）就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and   学区='B3'   and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁初中（跨地区）就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and   学区='B4'   and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "7-12岁小学毕业未升入初中儿童花名册":
                        // Uses the same all-NULL school fields as the out-of-school case. 文化程度 is
                        // compared as the string '010', which is a different value from '10' or
                        // '08'.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')     and  学区  is  null    and 年级  is   null  and 班级  is   null  and   文化程度='010'   and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "在外小学就读学生花名册（乡外本县内）":

                        // There is no 周岁 filter here, so enrolled A2 pupils of every age from
                        // hubian villages appear. Compare the 7–12 A2 case above.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and  学区='A2'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "从外来小学就读（乡外县内）来":

                        // The 从外来 cases look at the other direction: non-fixed residents who
                        // attend a school in the xiao list, with no 落户村 or 残疾 condition. This case
                        // and the next two use A2, A3 and A4 respectively.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and  ( 是否固定户口='否'  and  学区='A2'    and 年级  is not null  and 班级  is not null  and  文化程度='08'     and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   就读学校 IN("+ xiao + ") ";
                        break;
                    case "从外来小学就读（县外地区内）来":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and   ( 是否固定户口='否'  and  学区='A3'    and 年级  is not null  and 班级  is not null  and  文化程度='08'     and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   就读学校 IN("+ xiao + ") ";
                        break;
                    case "从外来小学就读（跨地区）来":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and   ( 是否固定户口='否'  and  学区='A4'    and 年级  is not null  and 班级  is not null  and  文化程度='08'      and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   就读学校 IN("+ xiao + ") ";
                        break;
                    case "中学本乡镇内跨(B1)学区就读学生花名册":

                        // The B1 counterpart of the ageless A2 case, enrolled and non-disabled,
                        // limited to hubian villages.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'   and (残疾 is null or 残疾='')  and  学区='B1'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "初中阶段失能儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='s01'  and   周岁 IN('13','14','15')    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁学龄儿童花名册":

                        // Opens the 13–15 band. The cases up to the 跨地区 初中 list reuse the 7–12
                        // patterns with 周岁 IN('13','14','15').
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'   and   周岁 IN('13','14','15')    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )    and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁小学(本乡镇A,A1）就读学龄儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  AND 周岁 IN ('13','14','15')   and   (学区='A'  or  学区='A1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁小学(本乡镇外A2,A3)就读学龄儿童花名册":
                        // The label names A2 and A3, but the query accepts A2, A3 and A4 alike.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='') AND  周岁 IN('13','14','15')   and   (学区='A2'  or  学区='A3'   or  学区='A4' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁小学毕业未升入初中":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and 周岁 IN('13','14','15')   and  学区  is  null    and 年级  is   null  and 班级  is   null  and   文化程度='010'   and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁未入学（文盲）儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and  周岁 IN('13','14','15')   and  学区  is  null    and 年级  is   null  and 班级  is   null  and  (文化程度='06'  or  文化程度='07')     and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁在本乡镇中学就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='') and  周岁 IN('13','14','15')   and   (学区='B'  or  学区='B1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁初中毕业儿童花名册":

                        // A row passes through one of two branches. In the first, 文化程度 is one of
                        // '011' to '014' and both 学区 and 就读学校 are NULL. In the second, 学区 contains
                        // C, D or E, 文化程度 is '08' and a school is present. For example, 学区 'C1'
                        // with '08' and a school passes, while 文化程度 '011' with a non-null 学区 does
                        // not.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and  ( 是否固定户口='是'    and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') and  周岁 IN('13','14','15')   and (残疾 is null or 残疾='')    and  (((文化程度='011'   or   文化程度='012'  or   文化程度='013'  or   文化程度='014')   and  学区  is null  and  就读学校  is null )    OR  ((学区 like '%C%'  or  学区 like '%D%'  or  学区 like '%E%')  and  学区  is not null  and  文化程度='08'  and  就读学校  is not null )     ))   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁在外本县（市）初中就读学生花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'       and (残疾 is null or 残疾='') and  周岁 IN('13','14','15')   and  学区='B2'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁在外(其它县）初中就读学生花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'       and (残疾 is null or 残疾='')  and 周岁 IN('13','14','15')   and  学区='B3'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "13-15岁在外(跨地区）初中就读学生花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'       and (残疾 is null or 残疾='') and  周岁 IN('13','14','15')   and  学区='B4'    and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "16-18岁儿童花名册":

                        // Opens the 16–18 band. The cases up to the 地区外 list repeat the B/B1, B2,
                        // B3 and B4 split with 周岁 IN('16','17','18').
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'   and 周岁 IN('16','17','18')    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "16-18岁本乡镇中学就的儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and 周岁 IN('16','17','18')  and   (学区='B'  or  学区='B1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "16-18岁在外中学（乡外县内）就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and 周岁 IN('16','17','18')   and  学区='B2'  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "16-18岁在外中学（县外地区内）就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and 周岁 IN('16','17','18')   and  学区='B3'  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "16-18岁在外中学（地区外）就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and 周岁 IN('16','17','18')  and  学区='B4'  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "在乡外本县（市）内中学就读学生花名册":

                        // Same condition as the 16–18 B2 case but without an age filter, so it
                        // covers every age.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and  学区='B2'  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "从外来中学就读（乡外县内）来":
                        // Mirrors the 从外来小学 cases: non-fixed residents in B2, B3 or B4 whose
                        // school is in the zhong list, with no 落户村 filter.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and   ( 是否固定户口='否'  and  学区='B2'    and 年级  is not null  and 班级  is not null  and  文化程度='08'       and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   就读学校 IN("+ zhong + ") ";
                        break;
                    case "从外来中学就读（县外地区内）来":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and   ( 是否固定户口='否'  and  学区='B3'    and 年级  is not null  and 班级  is not null  and  文化程度='08'     and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   就读学校 IN("+ zhong + ") ";
                        break;
                    case "从外来中学就读（跨地区）来":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where 数据库年份={nian}  and    ( 是否固定户口='否'  and  学区='B4'    and 年级  is not null  and 班级  is not null  and  文化程度='08'      and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   就读学校 IN("+ zhong + ") ";
                        break;
                 
                    case "7-15周岁残疾儿童花名册":

                        // 'c02' is the 残疾 code used by every 残疾儿童 case. This list spans ages 7 to
                        // 15 and has no schooling condition.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'  and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12','13','14','15')";
                        break;
                    case "7-15周岁在校就读残疾儿童花名册":

                        // The enrolled variants require non-null 学区, 年级 and 班级, 文化程度 '08' and a
                        // non-empty 就读学校, but they accept any district value, so a pupil in A4 or
                        // B2 also counts. The 小学 and 初中 variants below repeat this with ages 7–12
                        // and 13–15.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'   and   (学区  is not null   and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''  )   and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12','13','14','15')";
                        break;
                    case "小学阶段残疾儿童花名册":
                        // Same c02 filter as above, narrowed to 7–12. The 初中 variant uses 13–15.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'     and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "小学残疾儿童中就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'   and   (学区  is not null   and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''  )   and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 in('7','8','9','10','11','12')";
                        break;
                    case "初中阶段残疾儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'   and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 IN('13','14','15')";
                        break;
                    case "初中阶段残疾儿童中就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'   and   (学区  is not null   and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''  )   and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") and 周岁 IN('13','14','15')";
                        break;
                    case "小学转村就读学生花名册(来)":
                        // The (来) and (出) cases are complements on 落户村 and 就读学校. (来) takes A1
                        // pupils whose 落户村 is outside hubian but whose school is in xiao. (出)
                        // takes pupils from hubian villages schooled outside xiao. A row with a
                        // NULL 落户村 fails both IN and NOT IN, so it appears in neither.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and     学区='A1'   and 年级  is not null  and 班级  is not null  and  文化程度='08'  AND  就读学校<>''  and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村 not in("+ hubian + ")   and   就读学校 IN("+ xiao + ")";
                        break;
                    case "小学转村就读学生花名册(出)":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and     学区='A1'   and 年级  is not null  and 班级  is not null  and  文化程度='08'  AND 就读学校<>''  and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") and   就读学校 not IN("+ xiao + ") ";
                        break;
                    case "15岁儿童花名册":

                        // The single-age cases compare 周岁='15' directly. The block through the
                        // 读满规定年限 case mirrors the 13–15 set for that one age.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and   周岁='15'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁失能儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='s01'   and  周岁='15'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15周岁残疾儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'   and  周岁='15'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁本县镇小学就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='15'   and   (学区='A'  or  学区='A1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁在外小学就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='15'   and   (学区='A2'  or  学区='A3'   or  学区='A4')  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁小学毕业未升入初中儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and  周岁='15'   and  学区  is  null    and 年级  is   null  and 班级  is   null  and   文化程度='010'   and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁本乡镇初中就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='15'   and   (学区='B'  or  学区='B1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁在外初中就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='15'   and   (学区='B2'  or  学区='B3'   or  学区='B4')  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁初中毕业儿童花名册":

                        // This query has no outer bracket after 数据库年份, but every top-level term is
                        // joined by AND, so nothing changes. Inside the last bracket, AND binds
                        // tighter than OR, so the test reads: ('011'–'014' and all four school
                        // fields NULL) or (学区 containing C, D or E, enrolled with a school).
                        // Compared with the 13–15 version, 年级 and 班级 must also be NULL in the
                        // first branch.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and  是否固定户口='是'  and  周岁='15'    and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') and (残疾 is null or 残疾='')  and  (((文化程度='011'  or  文化程度='012'  or  文化程度='013'  or  文化程度='014'    )  and  (  学区  is   null  and  年级  is   null  and  班级  is  null  and 就读学校 is   null)   OR  ( (学区 like '%C%'   or  学区 like  '%D%'   or  学区 like '%E%')  and( 年级  is not null  and  班级  is not null  and 就读学校 is not null  and  文化程度='08' )     )   )  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15岁未入学（文盲）儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and  周岁='15'   and  学区  is  null    and 年级  is   null  and 班级  is   null  and  (文化程度='06'  or  文化程度='07')     and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "15周岁儿童读满规定年限花名册":
                        // 毕业学校 is filtered on but is not in the select list, so the exported
                        // roster does not show it. 'M' is compared as a literal string.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and   周岁='15'  and  毕业学校='M'  and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁儿童花名册":

                        // The 17-year-old set repeats the 15 set with 周岁='17', except for the 初中毕业
                        // and 非正规教育 cases.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and   周岁='17'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁失能儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='s01'   and  周岁='17'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁残疾儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and  残疾='c02'   and  周岁='17'    and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁在本乡镇小学就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='17'   and   (学区='A'  or  学区='A1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁在外小学就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='17'   and   (学区='A2'  or  学区='A3'   or  学区='A4')  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁小学毕业未升入初中儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and  周岁='17'   and  学区  is  null    and 年级  is   null  and 班级  is   null  and   文化程度='010'   and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁本乡镇初中就读儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='17'   and   (学区='B'  or  学区='B1' )  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁在外初中就读儿童花名册":
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')  and   周岁='17'   and   (学区='B2'  or  学区='B3'   or  学区='B4')  and 年级  is not null  and 班级  is not null  and  文化程度='08'    and 就读学校 <>''   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁初中毕业儿童花名册":
                        // This case differs from the 15-year version. 残疾 must be NULL, so a row
                        // with an empty 残疾 is not listed. The codes '011' to '014' are accepted on
                        // their own, without any NULL school-field test. A row with 文化程度 '012' and
                        // a school recorded therefore passes.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'     and  周岁='17'      and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  and   残疾 is  null  and (((学区 like '%C%'  or  学区 like '%D%'   or  学区 like '%E%' )   and 年级  is not null  and  班级  is not null  and 就读学校 is not null  and  文化程度='08'   )  or  文化程度='011'   or  文化程度='012'    or  文化程度='013'    or  文化程度='014'   ) )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁未入学（文盲）儿童花名册":

                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'  and (残疾 is null or 残疾='')   and  周岁='17'   and  学区  is  null    and 年级  is   null  and 班级  is   null  and  (文化程度='06'  or  文化程度='07')     and 就读学校  is  null   and  (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='') )   and   落户村  in("+ hubian + ") ";
                        break;
                    case "17岁非正规教育毕业儿童花名册":

                        // Same 毕业学校='M' test as the 15-year case, with 周岁='17'.
                        sql = $"select ID,姓名,户籍,性别,民族,关系,出生日期,周岁,学区,年级,班级,残疾,残疾类别,文化程度,家庭地址,户口所在地,就读学校,备注,村号,身份证号码 from Ancard where  数据库年份={nian}  and ( 是否固定户口='是'    and   周岁='17'  and  毕业学校='M'  and    (户口变动情况 is NULL or 户口变动情况 like '%增加%' or 户口变动情况='')  )   and   落户村  in("+ hubian + ") ";
                        break;
                }

             // The suffix is appended to whichever query was chosen. It repeats the year filter
             // and keeps a row unless 备注 is exactly 'kgh' or 'KGH'. A NULL 备注 makes the <> tests
             // unknown, so the "is null" branch is what keeps such rows. For example, NULL or 'x'
             // stays and 'KGH' is dropped. Results are ordered by 就读学校 and then 周岁.
             return   花名册导出(sql+ $"and ((备注 <> 'kgh' and 备注<>'KGH') or (备注 ='' or 备注 is null)) and 数据库年份={nian} ORDER BY 就读学校,周岁 ", hmcsheetName, tpath);
            }
            catch (Exception )
            {
                // Any exception from list building or from 花名册导出 ends here. The exception is
                // discarded and the caller gets "".
                return "";
            }
            finally {
                // Runs after the return value is computed or after the catch returns, so
                // Sugar.sqlclose() is called on every call, even when list building threw before
                // any query ran.
                Sugar.sqlclose();
             
            }



        }




    }

}

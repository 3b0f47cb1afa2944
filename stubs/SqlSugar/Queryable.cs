// Part of the stand-in for the SqlSugar ORM: the query builder. Where/OrderBy/Select/GroupBy/Distinct change the
// shared builder in place (an unassigned call still takes effect); terminal calls only read it.
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> AS(string tableName);
        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);
        ISugarQueryable<T> Where(string whereString, object parameters = null);
        ISugarQueryable<T> Distinct();
        ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression);
        ISugarQueryable<T> Select(string selectValue);
        ISugarQueryable<T> OrderBy(string orderByFields);
        ISugarQueryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc);
        ISugarQueryable<T> GroupBy(Expression<Func<T, object>> expression);
        ISugarQueryable<T, T2> LeftJoin<T2>(Expression<Func<T, T2, bool>> joinExpression);
        ISugarQueryable<T> Clone();
        List<T> ToList();
        Task<List<T>> ToListAsync();
        DataTable ToDataTable();
        DataTable ToDataTablePage(int pageIndex, int pageSize, ref int totalNumber);
        DataTable ToDataTablePage(int pageIndex, int pageSize, ref int totalNumber, ref int totalPage);
        List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber);
        T First();
        bool Any();
        int Count();
    }

    public interface ISugarQueryable<T, T2>
    {
        ISugarQueryable<T, T2> Where(Expression<Func<T, bool>> expression);
        ISugarQueryable<T, T2> Where(Expression<Func<T, T2, bool>> expression);
        ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, TResult>> expression);
    }

    internal class Col
    {
        public string Sql, Name;
        public Type Type;
    }

    internal class QueryState
    {
        public SqlSugarClient Db;
        public Type Entity;
        public string Table, Alias, RawSelect;
        public bool Distinct;
        public List<Col> Cols;
        public ConstructorInfo Ctor;
        public List<string> Joins = new(), Wheres = new(), Orders = new(), Groups = new();
        public List<KeyValuePair<string, object>> Pars = new();

        public QueryState(SqlSugarClient db, Type t)
        {
            Db = db;
            if (t != typeof(object) && !Entities.IsScalar(t)) { Entity = t; Table = Entities.TableName(t); }
        }

        public QueryState Clone()
        {
            var c = (QueryState)MemberwiseClone();
            c.Joins = new(Joins); c.Wheres = new(Wheres); c.Orders = new(Orders); c.Groups = new(Groups); c.Pars = new(Pars);
            c.Cols = Cols == null ? null : new(Cols);
            return c;
        }

        /// <summary>Column resolver for a lambda parameter standing for the table with the given alias.</summary>
        public Func<string, string> Column(string alias) => n => (alias == null ? "" : Db.Q(alias) + ".") + Db.Q(n);

        List<Col> Columns => Cols ?? Entities.Props(Entity)?.Select(p => new Col { Sql = Column(Alias)(p.Name), Name = p.Name, Type = p.PropertyType }).ToList();

        public string Sql()
        {
            var cols = Columns;
            string select = RawSelect ?? (cols == null ? "*" : string.Join(", ", cols.Select(c => c.Sql + " AS " + Db.Q(c.Name))));
            return "SELECT " + (Distinct ? "DISTINCT " : "") + select + " FROM " + Db.Q(Table) + (Alias == null ? "" : " " + Db.Q(Alias))
                + string.Concat(Joins)
                + (Wheres.Count > 0 ? " WHERE " + string.Join(" AND ", Wheres.Select(w => "(" + w + ")")) : "")
                + (Groups.Count > 0 ? " GROUP BY " + string.Join(", ", Groups) : "")
                + (Orders.Count > 0 ? " ORDER BY " + string.Join(", ", Orders) : "");
        }

        public string Page(int page, int size) => Sql() + " LIMIT " + size + " OFFSET " + (page - 1) * size;

        public int Count() => Convert.ToInt32(Db.Run("SELECT COUNT(1) FROM (" + Sql() + ") t", Pars, c => c.ExecuteScalar()));

        public DataTable ToTable(string sql) => Db.Query(sql, Pars, r => SqlSugarClient.ReadTable(r, RawSelect == null ? Columns?.Select(c => c.Type).ToList() : null));

        public List<T> List<T>(string sql) => Db.Query(sql, Pars, r =>
        {
            var list = new List<T>();
            while (r.Read())
            {
                object o;
                if (Ctor != null && Ctor.DeclaringType == typeof(T))
                    o = Ctor.Invoke(Ctor.GetParameters().Select((p, i) => SqlSugarClient.Conv(r.GetValue(i), p.ParameterType)).ToArray());
                else if (Entities.IsScalar(typeof(T)))
                    o = SqlSugarClient.Conv(r.GetValue(0), typeof(T));
                else
                {
                    o = Activator.CreateInstance(typeof(T));
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        var p = typeof(T).GetProperty(r.GetName(i));
                        if (p != null && p.CanWrite) p.SetValue(o, SqlSugarClient.Conv(r.GetValue(i), p.PropertyType));
                    }
                }
                list.Add((T)o);
            }
            return list;
        });

        /// <summary>Sets the select list from a member, an anonymous type or a constructor call; returns member → SQL.</summary>
        public Dictionary<string, string> Project(LambdaExpression l, ExpressionToSql t)
        {
            var body = ExpressionToSql.Strip(l.Body);
            Cols = new();
            Ctor = null;
            RawSelect = null;
            if (body is NewExpression n)
            {
                Ctor = n.Constructor;
                var ps = n.Constructor.GetParameters();
                for (int i = 0; i < n.Arguments.Count; i++)
                {
                    string name = n.Members?[i].Name ?? ps[i].Name;
                    if (name.StartsWith("get_")) name = name.Substring(4);
                    Cols.Add(new Col { Sql = t.Sql(n.Arguments[i]), Name = name, Type = n.Arguments[i].Type });
                }
            }
            else
                Cols.Add(new Col { Sql = t.Sql(body), Name = (body as MemberExpression)?.Member.Name ?? "Column1", Type = l.Body.Type });
            return Cols.ToDictionary(c => c.Name, c => c.Sql);
        }

        public IEnumerable<string> Terms(LambdaExpression l, ExpressionToSql t)
        {
            var body = ExpressionToSql.Strip(l.Body);
            return body is NewExpression n ? n.Arguments.Select(t.Sql).ToList() : new List<string> { t.Sql(body) };
        }
    }

    internal class SugarQueryable<T> : ISugarQueryable<T>
    {
        readonly QueryState s;
        readonly Dictionary<string, string> map; // member → SQL after a Select; null while T is the table's entity

        public SugarQueryable(QueryState s, Dictionary<string, string> map) { this.s = s; this.map = map; }

        ExpressionToSql Tr(LambdaExpression l) => new(s.Db, s.Pars, l, map != null ? n => map[n] : s.Column(s.Alias));

        public ISugarQueryable<T> AS(string tableName) { s.Table = tableName; return this; }
        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression) { s.Wheres.Add(Tr(expression).Sql(expression.Body)); return this; }
        public ISugarQueryable<T> Where(string whereString, object parameters = null)
        {
            s.Wheres.Add(whereString);
            s.Pars.AddRange(SqlSugarClient.Pars(parameters));
            return this;
        }
        public ISugarQueryable<T> Distinct() { s.Distinct = true; return this; }
        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression) => new SugarQueryable<TResult>(s, s.Project(expression, Tr(expression)));
        public ISugarQueryable<T> Select(string selectValue) { s.RawSelect = selectValue; s.Cols = null; s.Ctor = null; return this; }
        public ISugarQueryable<T> OrderBy(string orderByFields) { s.Orders.Add(orderByFields); return this; }
        public ISugarQueryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc)
        {
            s.Orders.AddRange(s.Terms(expression, Tr(expression)).Select(x => x + (type == OrderByType.Desc ? " DESC" : " ASC")));
            return this;
        }
        public ISugarQueryable<T> GroupBy(Expression<Func<T, object>> expression) { s.Groups.AddRange(s.Terms(expression, Tr(expression))); return this; }
        public ISugarQueryable<T, T2> LeftJoin<T2>(Expression<Func<T, T2, bool>> joinExpression)
        {
            // The aliases are always T1 and T2, whatever the lambda parameters are named, so raw
            // SQL strings must use T1 and T2; SqlSugar takes the aliases from the lambda's
            // parameter names instead.
            s.Alias = "T1";
            var on = new ExpressionToSql(s.Db, s.Pars, joinExpression, s.Column("T1"), s.Column("T2")).Sql(joinExpression.Body);
            s.Joins.Add(" LEFT JOIN " + s.Db.Q(Entities.TableName(typeof(T2))) + " " + s.Db.Q("T2") + " ON " + on);
            return new SugarQueryable<T, T2>(s);
        }
        public ISugarQueryable<T> Clone() => new SugarQueryable<T>(s.Clone(), map);

        public List<T> ToList() => s.List<T>(s.Sql());
        /// <summary>
        /// The query runs synchronously before the completed task is returned, unlike SqlSugar's
        /// asynchronous query.
        /// </summary>
        public Task<List<T>> ToListAsync() => Task.FromResult(ToList());
        public DataTable ToDataTable() => s.ToTable(s.Sql());
        public DataTable ToDataTablePage(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = s.Count();
            return s.ToTable(s.Page(pageIndex, pageSize));
        }
        public DataTable ToDataTablePage(int pageIndex, int pageSize, ref int totalNumber, ref int totalPage)
        {
            var dt = ToDataTablePage(pageIndex, pageSize, ref totalNumber);
            totalPage = (totalNumber + pageSize - 1) / pageSize;
            return dt;
        }
        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = s.Count();
            return s.List<T>(s.Page(pageIndex, pageSize));
        }
        public T First() => s.List<T>(s.Sql() + " LIMIT 1").FirstOrDefault();
        public bool Any() => s.Count() > 0;
        public int Count() => s.Count();
    }

    internal class SugarQueryable<T, T2> : ISugarQueryable<T, T2>
    {
        readonly QueryState s;
        public SugarQueryable(QueryState s) { this.s = s; }

        ExpressionToSql Tr(LambdaExpression l) => new(s.Db, s.Pars, l, s.Column("T1"), s.Column("T2"));

        public ISugarQueryable<T, T2> Where(Expression<Func<T, bool>> expression) { s.Wheres.Add(Tr(expression).Sql(expression.Body)); return this; }
        public ISugarQueryable<T, T2> Where(Expression<Func<T, T2, bool>> expression) { s.Wheres.Add(Tr(expression).Sql(expression.Body)); return this; }
        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, TResult>> expression) => new SugarQueryable<TResult>(s, s.Project(expression, Tr(expression)));
    }
}

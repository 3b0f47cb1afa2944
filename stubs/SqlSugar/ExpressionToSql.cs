// Part of the stand-in for the SqlSugar ORM: turns predicate/selector lambdas into SQL with parameters.
// Parts that do not touch the lambda's parameters (captured values, DataRow indexers, control text…) are
// evaluated on the client when the translation runs and passed as parameters.
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    internal class ExpressionToSql
    {
        readonly SqlSugarClient db;
        readonly List<KeyValuePair<string, object>> pars;
        readonly Dictionary<ParameterExpression, Func<string, string>> cols = new();
        bool dateOnly; // a column's .Date is compared: DateTime values become 'yyyy-MM-dd'

        public ExpressionToSql(SqlSugarClient db, List<KeyValuePair<string, object>> pars, LambdaExpression l, params Func<string, string>[] columns)
        {
            this.db = db;
            this.pars = pars;
            for (int i = 0; i < l.Parameters.Count; i++) cols[l.Parameters[i]] = columns[i];
        }

        public static Expression Strip(Expression e)
        {
            while (e is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked)) e = u.Operand;
            return e;
        }

        class Finder : ExpressionVisitor
        {
            public Dictionary<ParameterExpression, Func<string, string>> Cols;
            public bool Found;
            protected override Expression VisitParameter(ParameterExpression node) { Found |= Cols.ContainsKey(node); return node; }
        }

        bool UsesParam(Expression e)
        {
            var f = new Finder { Cols = cols };
            f.Visit(e);
            return f.Found;
        }

        static object Eval(Expression e)
        {
            if (e is ConstantExpression k) return k.Value;
            if (e is MemberExpression m)
            {
                var o = m.Expression == null ? null : Eval(m.Expression);
                return m.Member is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m.Member).GetValue(o);
            }
            // called directly, not by DynamicInvoke, so an exception keeps its own message
            return Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile()();
        }

        string Value(object v)
        {
            if (v == null) return "NULL";
            if (dateOnly && v is DateTime d) v = d.ToString("yyyy-MM-dd");
            string name = "@_p" + pars.Count;
            pars.Add(new KeyValuePair<string, object>(name, v));
            return name;
        }

        public string Sql(Expression e)
        {
            if (!UsesParam(e)) return Value(Eval(e));
            e = Strip(e);
            switch (e)
            {
                case UnaryExpression u when u.NodeType == ExpressionType.Not:
                    return "NOT (" + Sql(u.Operand) + ")";
                case BinaryExpression b:
                    return Binary(b);
                case MemberExpression m when m.Expression is ParameterExpression p:
                    return cols[p](m.Member.Name);
                case MemberExpression m when m.Member.Name == "Date" && m.Member.DeclaringType == typeof(DateTime):
                    return "date(" + Sql(m.Expression) + ")";
                case MemberExpression m when m.Member.Name == "Value" && Nullable.GetUnderlyingType(m.Expression.Type) != null:
                    return Sql(m.Expression);
                case MethodCallExpression c when c.Method.Name == "ToString" && c.Object != null && c.Arguments.Count == 0:
                    return "CAST(" + Sql(c.Object) + " AS TEXT)";
                case MethodCallExpression c when c.Method.Name == "Contains":
                    return Contains(c);
            }
            // Any other method call or member access on a column ends here with an exception.
            // SqlSugar's own translator also handles calls such as StartsWith.
            throw new NotSupportedException("SqlSugar stand-in cannot translate: " + e);
        }

        static bool IsDate(Expression e) => Strip(e) is MemberExpression m && m.Member.Name == "Date" && m.Member.DeclaringType == typeof(DateTime);

        string Binary(BinaryExpression b)
        {
            var t = b.NodeType;
            // Only AND, OR and the six comparisons are mapped. Arithmetic such as a column + 1
            // throws in this stub, while SqlSugar turns it into SQL.
            string op = t switch
            {
                ExpressionType.AndAlso => "AND",
                ExpressionType.OrElse => "OR",
                ExpressionType.Equal => "=",
                ExpressionType.NotEqual => "<>",
                ExpressionType.LessThan => "<",
                ExpressionType.LessThanOrEqual => "<=",
                ExpressionType.GreaterThan => ">",
                ExpressionType.GreaterThanOrEqual => ">=",
                _ => throw new NotSupportedException("SqlSugar stand-in cannot translate operator " + t)
            };
            if (t == ExpressionType.AndAlso || t == ExpressionType.OrElse)
                return "(" + Sql(b.Left) + " " + op + " " + Sql(b.Right) + ")";
            bool lc = !UsesParam(b.Left), rc = !UsesParam(b.Right);
            object lv = lc ? Eval(b.Left) : null, rv = rc ? Eval(b.Right) : null;
            bool eq = t == ExpressionType.Equal || t == ExpressionType.NotEqual;
            if (eq && ((lc && lv == null) || (rc && rv == null)))
                return "(" + Sql(lc ? b.Right : b.Left) + (t == ExpressionType.Equal ? " IS NULL)" : " IS NOT NULL)");
            // a translated condition compared with true/false, e.g. list.Contains(x.c) == false
            if (eq && rc && b.Left.Type == typeof(bool) && !(Strip(b.Left) is MemberExpression))
                return ((bool)rv == (t == ExpressionType.Equal) ? "(" : "NOT (") + Sql(b.Left) + ")";
            dateOnly = IsDate(b.Left) || IsDate(b.Right);
            var sql = "(" + (lc ? Value(lv) : Sql(b.Left)) + " " + op + " " + (rc ? Value(rv) : Sql(b.Right)) + ")";
            dateOnly = false;
            return sql;
        }

        /// <summary>column.Contains(text|char) → instr; collection.Contains(column) → IN (...). Covers instance,
        /// extension and span (MemoryExtensions over op_Implicit(array)) forms.</summary>
        string Contains(MethodCallExpression c)
        {
            Expression coll = c.Object ?? c.Arguments[0], item = c.Object == null ? c.Arguments[1] : c.Arguments[0];
            if (coll is MethodCallExpression conv && (conv.Method.Name == "op_Implicit" || conv.Method.Name == "AsSpan")) coll = conv.Arguments[0];
            // A text column's Contains becomes instr(...) > 0 here, whereas SqlSugar writes LIKE
            // with the value wrapped in %. In SQLite, instr is case-sensitive while LIKE ignores
            // ASCII case, so the two can match different rows.
            if (coll.Type == typeof(string) && UsesParam(coll))
                return "(instr(" + Sql(coll) + ", " + Value(Convert.ToString(Eval(item))) + ") > 0)";
            var vals = ((IEnumerable)Eval(coll))?.Cast<object>().ToList() ?? new List<object>();
            if (vals.Count == 0) return "(1 = 0)";
            return "(" + Sql(item) + " IN (" + string.Join(", ", vals.Select(Value)) + "))";
        }
    }
}

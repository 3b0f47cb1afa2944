// Part of the stand-in for the SqlSugar ORM: the client, its configuration types and raw SQL (Ado),
// written from the project's call sites. SQLite runs through Microsoft.Data.Sqlite, MySQL through MySqlConnector.
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using Microsoft.Data.Sqlite;
using MySqlConnector;

namespace SqlSugar
{
    public enum DbType { MySql, SqlServer, Sqlite }
    public enum InitKeyType { Attribute }
    public enum OrderByType { Asc, Desc }

    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName) { TableName = tableName; }
        public string TableName { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
    }

    public class ConnectionConfig
    {
        public DbType DbType { get; set; }
        public string ConnectionString { get; set; }
        public bool IsAutoCloseConnection { get; set; }
        public InitKeyType InitKeyType { get; set; }
        public ConnMoreSettings MoreSettings { get; set; }
        public ConfigureExternalServices ConfigureExternalServices { get; set; }
        public AopEvents AopEvents { get; set; }
    }

    public class ConnMoreSettings { public bool SqliteCodeFirstEnableDropColumn { get; set; } }
    public class ConfigureExternalServices { public Action<PropertyInfo, EntityColumnInfo> EntityService { get; set; } }
    public class EntityColumnInfo
    {
        public bool IsPrimarykey { get; set; }
        public bool IsNullable { get; set; }
    }
    public class AopEvents { public Action<string, SugarParameter[]> OnLogExecuting { get; set; } }

    public class SugarParameter
    {
        public SugarParameter(string name, object value) { ParameterName = name; Value = value; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Every operation opens its own connection and closes it again, so the client stays usable after Dispose/Close.</summary>
    public class SqlSugarClient : IDisposable
    {
        public SqlSugarClient(ConnectionConfig config)
        {
            CurrentConnectionConfig = config;
            Ado = new AdoProvider(this);
            CodeFirst = new CodeFirstProvider(this);
            DbMaintenance = new DbMaintenanceProvider(this);
        }

        public ConnectionConfig CurrentConnectionConfig { get; }
        public AdoProvider Ado { get; }
        public CodeFirstProvider CodeFirst { get; }
        public DbMaintenanceProvider DbMaintenance { get; }

        public ISugarQueryable<T> Queryable<T>() => new SugarQueryable<T>(new QueryState(this, typeof(T)), null);
        public ISugarQueryable<object> Queryable(string tableName, string shortName) =>
            new SugarQueryable<object>(new QueryState(this, typeof(object)) { Table = tableName, Alias = shortName }, null);
        public InsertableProvider<T> Insertable<T>(T entity) => new InsertableProvider<T>(this, entity);
        public UpdateableProvider<T> Updateable<T>(T entity) => new UpdateableProvider<T>(this, new List<T> { entity });
        public UpdateableProvider<T> Updateable<T>(List<T> entities) => new UpdateableProvider<T>(this, entities);
        public UpdateableProvider<T> Updateable<T>() => new UpdateableProvider<T>(this, null);
        public DeleteableProvider<T> Deleteable<T>(List<T> entities) => new DeleteableProvider<T>(this, entities);
        public FastestProvider<T> Fastest<T>() => new FastestProvider<T>(this);

        /// <summary>
        /// Both bodies are empty in this stub because nothing stays open between calls. In
        /// SqlSugar, Close closes the client's connection and Dispose releases it.
        /// </summary>
        public void Close() { }
        public void Dispose() { }

        internal string Q(string name) => CurrentConnectionConfig.DbType == DbType.MySql ? "`" + name.Replace("`", "``") + "`" : "\"" + name.Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// Every call opens a fresh connection whatever IsAutoCloseConnection says. SqlSugar itself
        /// keeps one connection open across calls when that flag is false.
        /// </summary>
        DbConnection Open()
        {
            DbConnection conn;
            switch (CurrentConnectionConfig.DbType)
            {
                case DbType.Sqlite:
                    // SQLite opens the file itself, so a Windows-style path is turned into a forward-slash one.
                    var b = new SqliteConnectionStringBuilder(CurrentConnectionConfig.ConnectionString);
                    b.DataSource = b.DataSource.Replace('\\', '/');
                    conn = new SqliteConnection(b.ToString());
                    break;
                case DbType.MySql:
                    conn = new MySqlConnection(CurrentConnectionConfig.ConnectionString);
                    break;
                // SqlServer is declared in DbType but rejected here, unlike SqlSugar, which
                // connects to SQL Server.
                default:
                    throw new NotSupportedException("DbType " + CurrentConnectionConfig.DbType + " is not supported");
            }
            try { conn.Open(); }
            catch { conn.Dispose(); throw; }
            return conn;
        }

        DbCommand Command(DbConnection conn, string sql, List<KeyValuePair<string, object>> pars)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (var p in pars ?? new())
            {
                var dp = cmd.CreateParameter();
                dp.ParameterName = p.Key;
                dp.Value = DbValue(p.Value);
                cmd.Parameters.Add(dp);
            }
            CurrentConnectionConfig.AopEvents?.OnLogExecuting?.Invoke(sql, (pars ?? new()).Select(p => new SugarParameter(p.Key, p.Value)).ToArray());
            return cmd;
        }

        internal T Run<T>(string sql, List<KeyValuePair<string, object>> pars, Func<DbCommand, T> f)
        {
            using var conn = Open();
            using var cmd = Command(conn, sql, pars);
            return f(cmd);
        }

        internal T Query<T>(string sql, List<KeyValuePair<string, object>> pars, Func<DbDataReader, T> read) =>
            Run(sql, pars, c => { using var r = c.ExecuteReader(); return read(r); });

        /// <summary>Runs the statements in one transaction and returns the number of rows they changed.</summary>
        internal int Batch(IEnumerable<(string sql, List<KeyValuePair<string, object>> pars)> statements)
        {
            using var conn = Open();
            using var tran = conn.BeginTransaction();
            int n = 0;
            foreach (var (sql, pars) in statements)
            {
                using var cmd = Command(conn, sql, pars);
                cmd.Transaction = tran;
                n += cmd.ExecuteNonQuery();
            }
            tran.Commit();
            return n;
        }

        internal static List<KeyValuePair<string, object>> Pars(object o)
        {
            var l = new List<KeyValuePair<string, object>>();
            if (o is SugarParameter sp) o = new[] { sp };
            if (o is IEnumerable<SugarParameter> ps)
                l.AddRange(ps.Select(p => new KeyValuePair<string, object>(p.ParameterName, p.Value)));
            else if (o != null)
                l.AddRange(o.GetType().GetProperties().Select(p => new KeyValuePair<string, object>("@" + p.Name, p.GetValue(o))));
            return l;
        }

        /// <summary>Value as stored: DateTime as "yyyy-MM-dd HH:mm:ss" text, decimal as a real number.</summary>
        internal static object DbValue(object v) => v switch
        {
            null => DBNull.Value,
            DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            decimal m => (double)m,
            char c => c.ToString(),
            Enum e => Convert.ToInt64(e),
            _ => v
        };

        internal static object Conv(object v, Type t)
        {
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (v == null || v is DBNull || (v is string s0 && s0 == "" && u != typeof(string)))
                return u == t && t.IsValueType ? Activator.CreateInstance(t) : null;
            if (u.IsInstanceOfType(v)) return v;
            if (u == typeof(DateTime)) return v is string s ? DateTime.Parse(s, CultureInfo.InvariantCulture) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
            if (u == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
            return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
        }

        static bool IsNum(Type t) => Type.GetTypeCode(t) is >= TypeCode.SByte and <= TypeCode.Decimal;

        /// <summary>Builds the DataTable by hand (no keys or constraints). Column types come from
        /// <paramref name="types"/> when known, otherwise from the declared column type and the values.</summary>
        internal static DataTable ReadTable(DbDataReader r, IList<Type> types)
        {
            var decl = new string[r.FieldCount];
            for (int i = 0; i < decl.Length; i++)
            {
                try { decl[i] = r.GetDataTypeName(i)?.ToUpperInvariant() ?? ""; }
                catch (Exception) { decl[i] = ""; }
            }
            var rows = new List<object[]>();
            while (r.Read())
            {
                var a = new object[r.FieldCount];
                r.GetValues(a);
                rows.Add(a);
            }
            var dt = new DataTable();
            for (int i = 0; i < decl.Length; i++)
            {
                Type t = null;
                if (types != null)
                    t = Nullable.GetUnderlyingType(types[i]) ?? types[i];
                else
                {
                    string d = decl[i];
                    t = d.Contains("INT") ? typeof(long)
                        : d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("CLOB") ? typeof(string)
                        : d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB") || d.Contains("DEC") || d.Contains("NUM") ? typeof(double)
                        : null;
                    foreach (var a in rows)
                    {
                        if (a[i] is DBNull) continue;
                        var vt = a[i].GetType();
                        if (t == null) t = vt;
                        else if (t != vt && !(t == typeof(double) && IsNum(vt)))
                            t = IsNum(t) && IsNum(vt) ? (vt == typeof(double) || vt == typeof(float) || vt == typeof(decimal) ? typeof(double) : typeof(long)) : typeof(string);
                    }
                    t ??= typeof(string);
                }
                dt.Columns.Add(r.GetName(i), t);
            }
            dt.BeginLoadData();
            foreach (var a in rows)
            {
                for (int i = 0; i < a.Length; i++)
                    if (!(a[i] is DBNull)) a[i] = Conv(a[i], dt.Columns[i].DataType);
                dt.Rows.Add(a);
            }
            dt.EndLoadData();
            return dt;
        }
    }

    /// <summary>Raw SQL, passed through as written; parameters come from SugarParameters or an anonymous object (property → @name).</summary>
    public class AdoProvider
    {
        readonly SqlSugarClient db;
        internal AdoProvider(SqlSugarClient db) { this.db = db; }

        public DataTable GetDataTable(string sql, params SugarParameter[] parameters) => GetDataTable(sql, (object)parameters);
        public DataTable GetDataTable(string sql, object parameters) => db.Query(sql, SqlSugarClient.Pars(parameters), r => SqlSugarClient.ReadTable(r, null));
        public int GetInt(string sql, params SugarParameter[] parameters) => GetInt(sql, (object)parameters);
        public int GetInt(string sql, object parameters) => Convert.ToInt32(db.Run(sql, SqlSugarClient.Pars(parameters), c => c.ExecuteScalar()), CultureInfo.InvariantCulture);
        public int ExecuteCommand(string sql, params SugarParameter[] parameters) => db.Run(sql, SqlSugarClient.Pars(parameters), c => c.ExecuteNonQuery());
    }
}

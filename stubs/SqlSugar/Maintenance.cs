// Part of the stand-in for the SqlSugar ORM: entity mapping, CodeFirst, DbMaintenance and the
// insert/update/delete/bulk-copy commands.
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    /// <summary>Table name = [SugarTable] name or class name; column name = property name.</summary>
    internal static class Entities
    {
        public static bool IsScalar(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }
        public static string TableName(Type t) => t.GetCustomAttribute<SugarTable>()?.TableName ?? t.Name;
        public static List<PropertyInfo> Props(Type t) =>
            t?.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
        public static PropertyInfo Key(Type t) => Props(t).FirstOrDefault(p => p.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true)
            ?? throw new InvalidOperationException(t.Name + " has no primary key");
        public static bool IsIdentity(PropertyInfo p) => p.GetCustomAttribute<SugarColumn>()?.IsIdentity == true;

        public static string SqlType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float)) return "REAL";
            if (t == typeof(byte[])) return "BLOB";
            return t.IsPrimitive || t.IsEnum ? "INTEGER" : "TEXT";
        }

        /// <summary>INSERT of one entity; the identity column is left out when <paramref name="keepId"/> is false or it holds 0/null.</summary>
        public static (string, List<KeyValuePair<string, object>>) Insert(SqlSugarClient db, string table, object e, bool keepId)
        {
            var props = Props(e.GetType()).Where(p => !IsIdentity(p) || (keepId && p.GetValue(e) is object v && !v.Equals(0) && !v.Equals(0L))).ToList();
            var pars = props.Select((p, i) => new KeyValuePair<string, object>("@c" + i, p.GetValue(e))).ToList();
            return ("INSERT INTO " + db.Q(table) + " (" + string.Join(", ", props.Select(p => db.Q(p.Name))) + ") VALUES ("
                + string.Join(", ", pars.Select(p => p.Key)) + ")", pars);
        }
    }

    public class DbTableInfo { public string Name { get; set; } }
    public class DbColumnInfo
    {
        public string DbColumnName { get; set; }
        public string DataType { get; set; }
    }

    public class CodeFirstProvider
    {
        readonly SqlSugarClient db;
        internal CodeFirstProvider(SqlSugarClient db) { this.db = db; }

        public CodeFirstProvider InitTables<T>() => InitTables(typeof(T));

        /// <summary>Creates the entity's table when it is missing. Non-key columns accept NULL.</summary>
        public CodeFirstProvider InitTables(Type entityType)
        {
            var cols = Entities.Props(entityType).Select(p =>
            {
                var a = p.GetCustomAttribute<SugarColumn>();
                var info = new EntityColumnInfo { IsPrimarykey = a?.IsPrimaryKey == true, IsNullable = a?.IsPrimaryKey != true };
                db.CurrentConnectionConfig.ConfigureExternalServices?.EntityService?.Invoke(p, info);
                return db.Q(p.Name) + " " + (a?.IsPrimaryKey == true && a.IsIdentity ? "INTEGER PRIMARY KEY AUTOINCREMENT"
                    : Entities.SqlType(p.PropertyType) + (info.IsPrimarykey ? " PRIMARY KEY" : info.IsNullable ? "" : " NOT NULL"));
            });
            // CREATE TABLE IF NOT EXISTS leaves an existing table as it is, so a property added to
            // the entity later gets no column here, whereas SqlSugar's InitTables also adds
            // missing columns to an existing table.
            db.Ado.ExecuteCommand("CREATE TABLE IF NOT EXISTS " + db.Q(Entities.TableName(entityType)) + " (" + string.Join(", ", cols) + ")");
            return this;
        }
    }

    public class DbMaintenanceProvider
    {
        readonly SqlSugarClient db;
        internal DbMaintenanceProvider(SqlSugarClient db) { this.db = db; }

        /// <summary>User tables in creation order; SQLite's own sqlite_* tables are left out.</summary>
        public List<DbTableInfo> GetTableInfoList(bool isCache = true) =>
            db.Query("SELECT name FROM sqlite_master WHERE type = 'table' AND substr(name, 1, 7) <> 'sqlite_' ORDER BY rowid", null, r =>
            {
                var l = new List<DbTableInfo>();
                while (r.Read()) l.Add(new DbTableInfo { Name = r.GetString(0) });
                return l;
            });
        /// <summary>
        /// The isCache argument is ignored here and in GetTableInfoList, so every call reads
        /// sqlite_master again; in SqlSugar a true isCache lets the answer come from a cached table
        /// list.
        /// </summary>
        public bool IsAnyTable(string tableName, bool isCache = true) => GetTableInfoList().Any(t => string.Equals(t.Name, tableName, StringComparison.OrdinalIgnoreCase));
        public bool DropTable(string tableName) { db.Ado.ExecuteCommand("DROP TABLE " + db.Q(tableName)); return true; }
        public bool TruncateTable(string tableName) { db.Ado.ExecuteCommand("DELETE FROM " + db.Q(tableName)); return true; }
        public bool IsAnyColumn(string tableName, string column) => Columns(tableName).Any(c => string.Equals(c, column, StringComparison.OrdinalIgnoreCase));
        public bool AddColumn(string tableName, DbColumnInfo column)
        {
            db.Ado.ExecuteCommand("ALTER TABLE " + db.Q(tableName) + " ADD COLUMN " + db.Q(column.DbColumnName) + " " + column.DataType);
            return true;
        }
        public bool DropColumn(string tableName, string columnName)
        {
            db.Ado.ExecuteCommand("ALTER TABLE " + db.Q(tableName) + " DROP COLUMN " + db.Q(columnName));
            return true;
        }

        internal List<string> Columns(string tableName) => db.Query("PRAGMA table_info(" + db.Q(tableName) + ")", null, r =>
        {
            var l = new List<string>();
            while (r.Read()) l.Add(r.GetString(1));
            return l;
        });
    }

    public class InsertableProvider<T>
    {
        readonly SqlSugarClient db;
        readonly T entity;
        internal InsertableProvider(SqlSugarClient db, T entity) { this.db = db; this.entity = entity; }

        public int ExecuteCommand() => db.Batch(new[] { Entities.Insert(db, Entities.TableName(typeof(T)), entity, false) });
    }

    public class UpdateableProvider<T>
    {
        readonly SqlSugarClient db;
        readonly List<T> rows;
        readonly List<KeyValuePair<string, object>> pars = new();
        readonly List<string> wheres = new();
        string setColumn;
        internal UpdateableProvider(SqlSugarClient db, List<T> rows) { this.db = db; this.rows = rows; }

        public UpdateableProvider<T> SetColumns(string columnName, object value)
        {
            setColumn = db.Q(columnName) + " = @_v";
            pars.Add(new KeyValuePair<string, object>("@_v", value));
            return this;
        }
        public UpdateableProvider<T> Where(Expression<Func<T, bool>> expression)
        {
            wheres.Add(new ExpressionToSql(db, pars, expression, n => db.Q(n)).Sql(expression.Body));
            return this;
        }

        /// <summary>Entities: every column by primary key. SetColumns: that column on the rows matching Where.</summary>
        public int ExecuteCommand()
        {
            string table = db.Q(Entities.TableName(typeof(T)));
            if (rows == null)
                return db.Run("UPDATE " + table + " SET " + setColumn + (wheres.Count > 0 ? " WHERE " + string.Join(" AND ", wheres) : ""), pars, c => c.ExecuteNonQuery());
            var key = Entities.Key(typeof(T));
            var props = Entities.Props(typeof(T)).Where(p => p != key).ToList();
            string sql = "UPDATE " + table + " SET " + string.Join(", ", props.Select((p, i) => db.Q(p.Name) + " = @c" + i)) + " WHERE " + db.Q(key.Name) + " = @k";
            return db.Batch(rows.Select(e => (sql, props.Select((p, i) => new KeyValuePair<string, object>("@c" + i, p.GetValue(e)))
                .Append(new KeyValuePair<string, object>("@k", key.GetValue(e))).ToList())));
        }
        public bool ExecuteCommandHasChange() => ExecuteCommand() > 0;
    }

    public class DeleteableProvider<T>
    {
        readonly SqlSugarClient db;
        readonly List<T> rows;
        internal DeleteableProvider(SqlSugarClient db, List<T> rows) { this.db = db; this.rows = rows; }

        public int ExecuteCommand()
        {
            var key = Entities.Key(typeof(T));
            string sql = "DELETE FROM " + db.Q(Entities.TableName(typeof(T))) + " WHERE " + db.Q(key.Name) + " = @k";
            return db.Batch(rows.Select(e => (sql, new List<KeyValuePair<string, object>> { new("@k", key.GetValue(e)) })));
        }
        public bool ExecuteCommandHasChange() => ExecuteCommand() > 0;
    }

    /// <summary>Bulk insert in one transaction.</summary>
    public class FastestProvider<T>
    {
        readonly SqlSugarClient db;
        string table;
        internal FastestProvider(SqlSugarClient db) { this.db = db; }

        public FastestProvider<T> AS(string tableName) { table = tableName; return this; }

        /// <summary>Entities; an identity key of 0 is left for the database to assign.</summary>
        public int BulkCopy(List<T> datas) => db.Batch(datas.Select(e => Entities.Insert(db, table ?? Entities.TableName(typeof(T)), e, true)));
        /// <summary>
        /// Runs the whole bulk copy synchronously and hands back an already completed task, unlike
        /// SqlSugar, which does the work asynchronously.
        /// </summary>
        public Task<int> BulkCopyAsync(List<T> datas) => Task.FromResult(BulkCopy(datas));

        /// <summary>DataTable columns are matched to the table's columns by name; a NULL key gets a new id.</summary>
        public int BulkCopy(DataTable dt)
        {
            string name = table ?? dt.TableName;
            var have = db.DbMaintenance.Columns(name);
            var cols = dt.Columns.Cast<DataColumn>().Where(c => have.Contains(c.ColumnName, StringComparer.OrdinalIgnoreCase)).ToList();
            string sql = "INSERT INTO " + db.Q(name) + " (" + string.Join(", ", cols.Select(c => db.Q(c.ColumnName))) + ") VALUES ("
                + string.Join(", ", cols.Select((c, i) => "@c" + i)) + ")";
            return db.Batch(dt.Rows.Cast<DataRow>().Select(r => (sql, cols.Select((c, i) => new KeyValuePair<string, object>("@c" + i, r[c])).ToList())));
        }
    }
}

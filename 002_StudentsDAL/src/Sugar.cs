/*
 * Creates SqlSugar clients: MySql() uses the static connectionString, and Sqlite() uses the
 * database file under Resources. Both set IsAutoCloseConnection, so each query opens and closes
 * its own connection instead of holding one open. The Sqlite client works out column nullability
 * from the entity property types, and sqlclose empties the Sqlite connection pools.
 */
using System.Reflection;

using SqlSugar;

using StudentsDAL.Models;

namespace StudentsDAL
{
    public class Sugar
    {
        /// <summary>
        /// Must be assigned before MySql() is called; each client reads it when created, so a
        /// change only affects clients created afterwards.
        /// </summary>
        public static string connectionString;

        /// <summary>
        /// Sqlite() uses its own literal path, so changing this field does not change where
        /// Sqlite() connects.
        /// </summary>
        public static string connectionStringSqlite = @"Data Source=.\Resources\StudentsDB.db3";

        public static void sqlclose()
        {
            // Clears pooled Sqlite connections so their handles on the database file are released.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        }

        public static SqlSugarClient Sqlite()
        {
            using SqlSugarClient db = new(new ConnectionConfig()
            {
                DbType = DbType.Sqlite,
                ConnectionString = @"Data Source=.\Resources\StudentsDB.db3",
                IsAutoCloseConnection = true,
                MoreSettings = new ConnMoreSettings()
                {
                    SqliteCodeFirstEnableDropColumn = true
                },
                ConfigureExternalServices = new ConfigureExternalServices()
                {
                    EntityService = (c, p) =>
                    {
                        // Non-key properties of type Nullable<T>, such as int?, become nullable
                        // columns.
                        if (p.IsPrimarykey == false && c.PropertyType.IsGenericType && c.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            p.IsNullable = true;
                        }
                        // Also marks nullable reference types, such as string? under nullable
                        // annotations, found through NullabilityInfoContext; primary keys stay
                        // non-null in both checks.
                        if (p.IsPrimarykey == false && new NullabilityInfoContext().Create(c).WriteState is NullabilityState.Nullable)
                        {
                            p.IsNullable = true;
                        }
                    }
                },
                AopEvents = new AopEvents()
                {
                    OnLogExecuting = (sql, pars) =>
                    {
                    }
                }
            });
            return db;
        }

        public static SqlSugarClient MySql()
        {
            ConnectionConfig c = new()
            {
                DbType = DbType.MySql,
                ConnectionString = connectionString,
                IsAutoCloseConnection = true
            };
            c.AopEvents = new AopEvents()
            {
                OnLogExecuting = (sql, pars) =>
                {
                }
            };

            using SqlSugarClient db = new(c);
            return db;
        }


    }
}

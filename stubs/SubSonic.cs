// Stand-in for SubSonic 2, which no registry serves: only the members this project calls, doing the
// work over ADO.NET against the connection string that DataService.GetInstance names.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using SubSonic.Utilities;

namespace SubSonic {
    public interface IActiveRecord { }

    public enum TableType { Table }

    public enum Comparison { Equals }

    public class Where {
        public string ColumnName;
        public Comparison Comparison;
        public object ParameterValue;

        internal Where(string columnName, Comparison comparison, object parameterValue) {
            ColumnName = columnName;
            Comparison = comparison;
            ParameterValue = parameterValue;
        }
    }

    public static class TableSchema {
        public class Table {
            public TableColumnCollection Columns;
            public string SchemaName;
            internal readonly string Name;
            internal readonly DataProvider Provider;

            /// <summary>
            /// The type argument is ignored in this stub, while SubSonic 2 keeps it as the table's
            /// TableType.
            /// </summary>
            public Table(string name, TableType type, DataProvider provider) {
                Name = name;
                Provider = provider;
            }

            internal TableColumn Key {
                get { return Columns.First(c => c.IsPrimaryKey); }
            }
        }

        public class TableColumn {
            public string ColumnName, DefaultSetting, ForeignKeyTableName;
            public DbType DataType;
            public int MaxLength;
            public bool AutoIncrement, IsNullable, IsPrimaryKey, IsForeignKey, IsReadOnly;

            /// <summary>
            /// The table argument is ignored in this stub; SubSonic 2 stores it as the column's
            /// Table.
            /// </summary>
            public TableColumn(Table table) { }
        }

        public class TableColumnCollection : List<TableColumn> { }
    }

    public static class DataService {
        public static readonly Dictionary<string, DataProvider> Providers = new Dictionary<string, DataProvider>();

        public static DataProvider GetInstance(string name) {
            if (!Providers.ContainsKey(name))
                Providers[name] = new DataProvider(ConfigurationManager.ConnectionStrings[name]);
            return Providers[name];
        }
    }

    public class DataProvider {
        readonly ConnectionStringSettings settings;
        readonly Dictionary<string, TableSchema.Table> schemas = new Dictionary<string, TableSchema.Table>();

        internal DataProvider(ConnectionStringSettings settings) {
            this.settings = settings;
        }

        public void AddSchema(string name, TableSchema.Table table) {
            schemas[name] = table;
        }

        DbCommand Command(string sql, IList<object> values) {
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Count; i++) {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        internal int Execute(string sql, IList<object> values) {
            using (DbCommand command = Command(sql, values))
            using (command.Connection)
                return command.ExecuteNonQuery();
        }

        internal IDataReader ExecuteReader(string sql, IList<object> values) {
            return Command(sql, values).ExecuteReader(CommandBehavior.CloseConnection);
        }
    }

    public class Query {
        readonly TableSchema.Table table;
        internal readonly List<Where> Wheres = new List<Where>();

        public Query(TableSchema.Table table) {
            this.table = table;
        }

        public void AddWhere(string columnName, object value) {
            Wheres.Add(new Where(columnName, Comparison.Equals, value));
        }

        string Sql {
            get {
                string sql = "SELECT * FROM [" + table.Name + "]";
                if (Wheres.Count > 0)
                    sql += " WHERE " + string.Join(" AND ", Wheres.Select((w, i) => "[" + w.ColumnName + "] = @p" + i));
                return sql;
            }
        }

        List<object> Values {
            get { return Wheres.Select(w => w.ParameterValue).ToList(); }
        }

        public void Execute() {
            table.Provider.Execute(Sql, Values);
        }

        public IDataReader ExecuteReader() {
            return table.Provider.ExecuteReader(Sql, Values);
        }
    }

    public abstract class ActiveRecord<T> where T : ActiveRecord<T>, new() {
        protected static TableSchema.Table BaseSchema;
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        protected static bool IsSchemaInitialized {
            get { return BaseSchema != null; }
        }

        internal static TableSchema.Table Table {
            get {
                if (BaseSchema == null)
                    new T();
                return BaseSchema;
            }
        }

        public bool IsNew { get; set; }
        public bool IsLoaded { get; set; }

        public void MarkNew() { IsNew = true; }
        public void MarkOld() { IsNew = false; }

        protected void SetDefaults() {
            foreach (TableSchema.TableColumn column in BaseSchema.Columns)
                values[column.ColumnName] = null;
        }

        // Database defaults are SQL text: (getutcdate()) is the current UTC time, ((n)) the number n.
        protected void ForceDefaults() {
            foreach (TableSchema.TableColumn column in BaseSchema.Columns.Where(c => !string.IsNullOrEmpty(c.DefaultSetting))) {
                string setting = column.DefaultSetting.Trim('(', ')');
                values[column.ColumnName] = setting == "getutcdate" ? (object)DateTime.UtcNow : decimal.Parse(setting, CultureInfo.InvariantCulture);
            }
        }

        protected X GetColumnValue<X>(string columnName) {
            object value;
            values.TryGetValue(columnName, out value);
            return (X)Utility.ChangeType(value, typeof(X));
        }

        protected void SetColumnValue(string columnName, object value) {
            values[columnName] = value;
        }

        protected void LoadByKey(object keyID) {
            LoadByParam(BaseSchema.Key.ColumnName, keyID);
        }

        protected void LoadByParam(string columnName, object paramValue) {
            Query query = new Query(BaseSchema);
            query.AddWhere(columnName, paramValue);
            using (IDataReader reader = query.ExecuteReader())
                if (reader.Read())
                    Load(reader);
        }

        internal void Load(IDataReader reader) {
            for (int i = 0; i < reader.FieldCount; i++)
                values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            IsLoaded = true;
            MarkOld();
        }

        // Inserts the columns that hold a value when new, else updates them in the row with this key.
        public void Save(string userName) {
            // userName is never read in this stub. SubSonic 2 writes it to CreatedBy or ModifiedBy
            // when the table has such columns, and stamps CreatedOn and ModifiedOn too.
            TableSchema.TableColumn key = BaseSchema.Key;
            List<TableSchema.TableColumn> columns = BaseSchema.Columns.Where(c => values.ContainsKey(c.ColumnName) && (IsNew || c != key)).ToList();
            List<object> args = columns.Select(c => values[c.ColumnName]).ToList();
            string sql;
            if (IsNew) {
                sql = "INSERT INTO [" + BaseSchema.Name + "] (" + string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]"))
                    + ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            } else {
                sql = "UPDATE [" + BaseSchema.Name + "] SET " + string.Join(", ", columns.Select((c, i) => "[" + c.ColumnName + "] = @p" + i))
                    + " WHERE [" + key.ColumnName + "] = @p" + columns.Count;
                args.Add(values[key.ColumnName]);
            }
            BaseSchema.Provider.Execute(sql, args);
            MarkOld();
        }

        public static T FetchByID(object keyValue) {
            T item = new T();
            item.LoadByKey(keyValue);
            return item;
        }

        public static IDataReader FetchAll() {
            return new Query(Table).ExecuteReader();
        }

        public static IDataReader FetchByParameter(string columnName, Comparison comparison, object value) {
            Query query = new Query(Table);
            query.Wheres.Add(new Where(columnName, comparison, value));
            return query.ExecuteReader();
        }

        public static IDataReader FetchByQuery(Query query) {
            return query.ExecuteReader();
        }

        // No table here has a deleted flag, so Delete removes the row as Destroy does.
        public static int Delete(object keyID) {
            return Destroy(keyID);
        }

        public static int Destroy(object keyID) {
            return Table.Provider.Execute("DELETE FROM [" + Table.Name + "] WHERE [" + Table.Key.ColumnName + "] = @p0", new object[] { keyID });
        }
    }

    public class ActiveList<ItemType, ListType> : List<ItemType>
        where ItemType : ActiveRecord<ItemType>, new()
        where ListType : ActiveList<ItemType, ListType> {
        protected List<SubSonic.Where> wheres = new List<SubSonic.Where>();

        public ListType Where(string columnName, object value) {
            wheres.Add(new SubSonic.Where(columnName, Comparison.Equals, value));
            return (ListType)this;
        }

        public ListType Load() {
            Query query = new Query(ActiveRecord<ItemType>.Table);
            query.Wheres.AddRange(wheres);
            LoadAndCloseReader(query.ExecuteReader());
            return (ListType)this;
        }

        public void LoadAndCloseReader(IDataReader reader) {
            using (reader)
                while (reader.Read()) {
                    ItemType item = new ItemType();
                    item.Load(reader);
                    Add(item);
                }
        }
    }
}

namespace SubSonic.Utilities {
    public static class Utility {
        // Turns a stored value into the type a record's property declares; null gives that type's default.
        public static object ChangeType(object value, Type type) {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
                return target == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target == typeof(Guid))
                return new Guid(value.ToString());
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}

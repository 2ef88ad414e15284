/*
 * Maps the ASPStateTempSessions table of the mainConnection provider onto an ActiveRecord entity
 * with eleven columns. The table schema is built by GetTableSchema, kept in BaseSchema and
 * registered with the provider; each constructor and the Schema getter reach it through
 * SetSQLProps before touching any column. Typed properties read and write values by the names held
 * in the Columns struct. The static Insert and Update methods fill a fresh record and save it
 * under the current user's name. The static column accessors pick schema columns by position, so
 * they depend on the order in which GetTableSchema adds them.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using SubSonic;
using SubSonic.Utilities;
namespace DataAccess {
	/// <summary>
	/// This is an ActiveRecord class which wraps the ASPStateTempSessions table.
	/// </summary>
	[Serializable]
	public class ASPStateTempSession : ActiveRecord<ASPStateTempSession>, IActiveRecord {
		#region .ctors and Default Settings
		
		/// <summary>
		/// Builds the schema first so defaults have columns to apply to, then sets defaults, and
		/// last marks the record new so a later Save inserts a row rather than updating one.
		/// </summary>
		public ASPStateTempSession() {
			SetSQLProps();
			InitSetDefaults();
			MarkNew();
		}
		
		/// <summary>
		/// Forwards to SetDefaults; every constructor except the one taking useDatabaseDefaults
		/// calls it.
		/// </summary>
		private void InitSetDefaults() { SetDefaults(); }
		
		/// <summary>
		/// Unlike the parameterless constructor, this one never calls SetDefaults: with true it
		/// forces defaults instead, and with false no default step runs at all before the record is
		/// marked new.
		/// </summary>
		public ASPStateTempSession(bool useDatabaseDefaults) {
			SetSQLProps();
			if(useDatabaseDefaults)
				ForceDefaults();
			MarkNew();
		}
        
        /// <summary>
        /// Loads the row whose primary key, SessionId, equals keyID. MarkNew is not called here, so
        /// whether the record counts as new or existing is left to the load.
        /// </summary>
        public ASPStateTempSession(object keyID) {
			SetSQLProps();
			InitSetDefaults();
			LoadByKey(keyID);
		}
		 
		/// <summary>
		/// Loads by an arbitrary column; columnName should be one of the names in the Columns
		/// struct, such as Columns.Expires, so that it matches a schema column.
		/// </summary>
		public ASPStateTempSession(string columnName, object columnValue) {
			SetSQLProps();
			InitSetDefaults();
			LoadByParam(columnName,columnValue);
		}
		
		/// <summary>
		/// Only ensures the table schema is built; being static, it can run before any instance
		/// exists, which the Schema getter relies on.
		/// </summary>
		protected static void SetSQLProps() {GetTableSchema();}
		
		#endregion
        #region Schema and Query Accessor
        /// <summary>
        /// Returns a new query bound to this table's schema; reading Schema builds it first if
        /// needed, so callers need not construct a record beforehand.
        /// </summary>
        public static Query CreateQuery() {
			return new Query(Schema);
		}
		public static TableSchema.Table Schema {
			get {
				// A null BaseSchema means GetTableSchema has not yet stored the table, so it is
				// built on demand here.
				if (BaseSchema == null)
					SetSQLProps();
				return BaseSchema;
			}
		}
		
		
		private static void GetTableSchema() { 
			// Skips building when the base reports the schema already initialized, so repeated
			// constructor calls do not rebuild it or register it with the provider again.
			if(!IsSchemaInitialized) {
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("ASPStateTempSessions", TableType.Table, DataService.GetInstance("mainConnection"));
				// Columns are appended in a fixed order, SessionId at index 0 through Flags at
				// index 10; the column accessors further down read them back by those indexes.
				schema.Columns = new TableSchema.TableColumnCollection();
                schema.SchemaName = @"dbo";
				//Columns
				
				TableSchema.TableColumn colvarSessionId = new TableSchema.TableColumn(schema);
				colvarSessionId.ColumnName = "SessionId";
				colvarSessionId.DataType = DbType.String;
				colvarSessionId.MaxLength = 88;
				colvarSessionId.AutoIncrement = false;
				colvarSessionId.IsNullable = false;
				// SessionId is the only primary key column and is not auto-increment, so a caller
				// must set it before Save; it is also the key that LoadByKey and Update match on.
				colvarSessionId.IsPrimaryKey = true;
				colvarSessionId.IsForeignKey = false;
				colvarSessionId.IsReadOnly = false;
				colvarSessionId.DefaultSetting = @"";
				colvarSessionId.ForeignKeyTableName = "";
				schema.Columns.Add(colvarSessionId);
				
				TableSchema.TableColumn colvarCreated = new TableSchema.TableColumn(schema);
				colvarCreated.ColumnName = "Created";
				colvarCreated.DataType = DbType.DateTime;
				colvarCreated.MaxLength = 0;
				colvarCreated.AutoIncrement = false;
				colvarCreated.IsNullable = false;
				colvarCreated.IsPrimaryKey = false;
				colvarCreated.IsForeignKey = false;
				colvarCreated.IsReadOnly = false;
				// The database fills Created with the current UTC time when no value is given;
				// Created and Flags are the only columns here with a default setting.
				colvarCreated.DefaultSetting = @"(getutcdate())";
				colvarCreated.ForeignKeyTableName = "";
				schema.Columns.Add(colvarCreated);
				
				TableSchema.TableColumn colvarExpires = new TableSchema.TableColumn(schema);
				colvarExpires.ColumnName = "Expires";
				colvarExpires.DataType = DbType.DateTime;
				colvarExpires.MaxLength = 0;
				colvarExpires.AutoIncrement = false;
				colvarExpires.IsNullable = false;
				colvarExpires.IsPrimaryKey = false;
				colvarExpires.IsForeignKey = false;
				colvarExpires.IsReadOnly = false;
				colvarExpires.DefaultSetting = @"";
				colvarExpires.ForeignKeyTableName = "";
				schema.Columns.Add(colvarExpires);
				
				TableSchema.TableColumn colvarLockDate = new TableSchema.TableColumn(schema);
				colvarLockDate.ColumnName = "LockDate";
				colvarLockDate.DataType = DbType.DateTime;
				colvarLockDate.MaxLength = 0;
				colvarLockDate.AutoIncrement = false;
				colvarLockDate.IsNullable = false;
				colvarLockDate.IsPrimaryKey = false;
				colvarLockDate.IsForeignKey = false;
				colvarLockDate.IsReadOnly = false;
				colvarLockDate.DefaultSetting = @"";
				colvarLockDate.ForeignKeyTableName = "";
				schema.Columns.Add(colvarLockDate);
				
				TableSchema.TableColumn colvarLockDateLocal = new TableSchema.TableColumn(schema);
				colvarLockDateLocal.ColumnName = "LockDateLocal";
				colvarLockDateLocal.DataType = DbType.DateTime;
				colvarLockDateLocal.MaxLength = 0;
				colvarLockDateLocal.AutoIncrement = false;
				colvarLockDateLocal.IsNullable = false;
				colvarLockDateLocal.IsPrimaryKey = false;
				colvarLockDateLocal.IsForeignKey = false;
				colvarLockDateLocal.IsReadOnly = false;
				colvarLockDateLocal.DefaultSetting = @"";
				colvarLockDateLocal.ForeignKeyTableName = "";
				schema.Columns.Add(colvarLockDateLocal);
				
				TableSchema.TableColumn colvarLockCookie = new TableSchema.TableColumn(schema);
				colvarLockCookie.ColumnName = "LockCookie";
				colvarLockCookie.DataType = DbType.Int32;
				colvarLockCookie.MaxLength = 0;
				colvarLockCookie.AutoIncrement = false;
				colvarLockCookie.IsNullable = false;
				colvarLockCookie.IsPrimaryKey = false;
				colvarLockCookie.IsForeignKey = false;
				colvarLockCookie.IsReadOnly = false;
				colvarLockCookie.DefaultSetting = @"";
				colvarLockCookie.ForeignKeyTableName = "";
				schema.Columns.Add(colvarLockCookie);
				
				TableSchema.TableColumn colvarTimeout = new TableSchema.TableColumn(schema);
				colvarTimeout.ColumnName = "Timeout";
				colvarTimeout.DataType = DbType.Int32;
				colvarTimeout.MaxLength = 0;
				colvarTimeout.AutoIncrement = false;
				colvarTimeout.IsNullable = false;
				colvarTimeout.IsPrimaryKey = false;
				colvarTimeout.IsForeignKey = false;
				colvarTimeout.IsReadOnly = false;
				colvarTimeout.DefaultSetting = @"";
				colvarTimeout.ForeignKeyTableName = "";
				schema.Columns.Add(colvarTimeout);
				
				TableSchema.TableColumn colvarLocked = new TableSchema.TableColumn(schema);
				colvarLocked.ColumnName = "Locked";
				colvarLocked.DataType = DbType.Boolean;
				colvarLocked.MaxLength = 0;
				colvarLocked.AutoIncrement = false;
				colvarLocked.IsNullable = false;
				colvarLocked.IsPrimaryKey = false;
				colvarLocked.IsForeignKey = false;
				colvarLocked.IsReadOnly = false;
				colvarLocked.DefaultSetting = @"";
				colvarLocked.ForeignKeyTableName = "";
				schema.Columns.Add(colvarLocked);
				
				TableSchema.TableColumn colvarSessionItemShort = new TableSchema.TableColumn(schema);
				colvarSessionItemShort.ColumnName = "SessionItemShort";
				colvarSessionItemShort.DataType = DbType.Binary;
				// SessionItemShort is capped at 7000 bytes by MaxLength, while SessionItemLong
				// below uses int.MaxValue, so a payload over 7000 bytes fits only the long
				// column's declared length.
				colvarSessionItemShort.MaxLength = 7000;
				colvarSessionItemShort.AutoIncrement = false;
				// The two binary session item columns are the only nullable ones; every other
				// column must hold a value when the row is saved.
				colvarSessionItemShort.IsNullable = true;
				colvarSessionItemShort.IsPrimaryKey = false;
				colvarSessionItemShort.IsForeignKey = false;
				colvarSessionItemShort.IsReadOnly = false;
				colvarSessionItemShort.DefaultSetting = @"";
				colvarSessionItemShort.ForeignKeyTableName = "";
				schema.Columns.Add(colvarSessionItemShort);
				
				TableSchema.TableColumn colvarSessionItemLong = new TableSchema.TableColumn(schema);
				colvarSessionItemLong.ColumnName = "SessionItemLong";
				colvarSessionItemLong.DataType = DbType.Binary;
				colvarSessionItemLong.MaxLength = int.MaxValue;
				colvarSessionItemLong.AutoIncrement = false;
				colvarSessionItemLong.IsNullable = true;
				colvarSessionItemLong.IsPrimaryKey = false;
				colvarSessionItemLong.IsForeignKey = false;
				colvarSessionItemLong.IsReadOnly = false;
				colvarSessionItemLong.DefaultSetting = @"";
				colvarSessionItemLong.ForeignKeyTableName = "";
				schema.Columns.Add(colvarSessionItemLong);
				
				TableSchema.TableColumn colvarFlags = new TableSchema.TableColumn(schema);
				colvarFlags.ColumnName = "Flags";
				colvarFlags.DataType = DbType.Int32;
				colvarFlags.MaxLength = 0;
				colvarFlags.AutoIncrement = false;
				colvarFlags.IsNullable = false;
				colvarFlags.IsPrimaryKey = false;
				colvarFlags.IsForeignKey = false;
				colvarFlags.IsReadOnly = false;
				// Flags falls back to 0 on the database side when no value is supplied.
				colvarFlags.DefaultSetting = @"((0))";
				colvarFlags.ForeignKeyTableName = "";
				schema.Columns.Add(colvarFlags);
				
				
				// Storing BaseSchema first makes the Schema getter stop rebuilding; registering
				// the same object under the table name lets the mainConnection provider resolve
				// queries that refer to ASPStateTempSessions by name.
				BaseSchema = schema;
				//add this schema to the provider
				//so we can query it later
				DataService.Providers["mainConnection"].AddSchema("ASPStateTempSessions",schema);
			}
		}
		#endregion
		#region Props
		
		/// <summary>
		/// Each property reads and writes its value through the base record's column store under
		/// the matching Columns name, so renaming a column means changing the name in Columns too,
		/// not just the property.
		/// </summary>
		[XmlAttribute("SessionId")]
		[Bindable(true)]
		public string SessionId {
			get { return GetColumnValue<string>(Columns.SessionId); }
			set { SetColumnValue(Columns.SessionId, value); }
		}
		
		[XmlAttribute("Created")]
		[Bindable(true)]
		public DateTime Created {
			get { return GetColumnValue<DateTime>(Columns.Created); }
			set { SetColumnValue(Columns.Created, value); }
		}
		
		[XmlAttribute("Expires")]
		[Bindable(true)]
		public DateTime Expires {
			get { return GetColumnValue<DateTime>(Columns.Expires); }
			set { SetColumnValue(Columns.Expires, value); }
		}
		
		[XmlAttribute("LockDate")]
		[Bindable(true)]
		public DateTime LockDate {
			get { return GetColumnValue<DateTime>(Columns.LockDate); }
			set { SetColumnValue(Columns.LockDate, value); }
		}
		
		[XmlAttribute("LockDateLocal")]
		[Bindable(true)]
		public DateTime LockDateLocal {
			get { return GetColumnValue<DateTime>(Columns.LockDateLocal); }
			set { SetColumnValue(Columns.LockDateLocal, value); }
		}
		
		[XmlAttribute("LockCookie")]
		[Bindable(true)]
		public int LockCookie {
			get { return GetColumnValue<int>(Columns.LockCookie); }
			set { SetColumnValue(Columns.LockCookie, value); }
		}
		
		[XmlAttribute("Timeout")]
		[Bindable(true)]
		public int Timeout {
			get { return GetColumnValue<int>(Columns.Timeout); }
			set { SetColumnValue(Columns.Timeout, value); }
		}
		
		[XmlAttribute("Locked")]
		[Bindable(true)]
		public bool Locked {
			get { return GetColumnValue<bool>(Columns.Locked); }
			set { SetColumnValue(Columns.Locked, value); }
		}
		
		[XmlAttribute("SessionItemShort")]
		[Bindable(true)]
		public byte[] SessionItemShort {
			// Both byte array properties map nullable columns, so a fetched record can hold null
			// here when no payload was stored.
			get { return GetColumnValue<byte[]>(Columns.SessionItemShort); }
			set { SetColumnValue(Columns.SessionItemShort, value); }
		}
		
		[XmlAttribute("SessionItemLong")]
		[Bindable(true)]
		public byte[] SessionItemLong {
			get { return GetColumnValue<byte[]>(Columns.SessionItemLong); }
			set { SetColumnValue(Columns.SessionItemLong, value); }
		}
		
		[XmlAttribute("Flags")]
		[Bindable(true)]
		public int Flags {
			get { return GetColumnValue<int>(Columns.Flags); }
			set { SetColumnValue(Columns.Flags, value); }
		}
		
		#endregion
		//no foreign key tables defined (0)
		
		
		//no ManyToMany tables defined (0)
		
		
		//no ActiveRecord object properties
		#region Typed Columns
        
        
        public static void Insert(string varSessionId,DateTime varCreated,DateTime varExpires,DateTime varLockDate,DateTime varLockDateLocal,int varLockCookie,int varTimeout,bool varLocked,byte[] varSessionItemShort,byte[] varSessionItemLong,int varFlags)
	    {
		    // The constructor marks this record new, so Save below inserts a row; all eleven
		    // values, including Created and Flags that have database defaults, are taken from the
		    // arguments.
		    ASPStateTempSession item = new ASPStateTempSession();
		    
            item.SessionId = varSessionId;
            
            item.Created = varCreated;
            
            item.Expires = varExpires;
            
            item.LockDate = varLockDate;
            
            item.LockDateLocal = varLockDateLocal;
            
            item.LockCookie = varLockCookie;
            
            item.Timeout = varTimeout;
            
            item.Locked = varLocked;
            
            item.SessionItemShort = varSessionItemShort;
            
            item.SessionItemLong = varSessionItemLong;
            
            item.Flags = varFlags;
            
	    
		    // The audit name passed to Save comes from the current web request's user when a
		    // request exists, otherwise from the thread's principal, so the method also runs
		    // outside a request.
		    if (System.Web.HttpContext.Current != null)
			    item.Save(System.Web.HttpContext.Current.User.Identity.Name);
		    else
			    item.Save(System.Threading.Thread.CurrentPrincipal.Identity.Name);
	    }
    	
        
        public static void Update(string varSessionId,DateTime varCreated,DateTime varExpires,DateTime varLockDate,DateTime varLockDateLocal,int varLockCookie,int varTimeout,bool varLocked,byte[] varSessionItemShort,byte[] varSessionItemLong,int varFlags)
	    {
		    // Built with the same constructor as Insert, so it starts marked new and gets defaults
		    // that every assignment below then overwrites.
		    ASPStateTempSession item = new ASPStateTempSession();
				
			    item.SessionId = varSessionId;
				
			    item.Created = varCreated;
				
			    item.Expires = varExpires;
				
			    item.LockDate = varLockDate;
				
			    item.LockDateLocal = varLockDateLocal;
				
			    item.LockCookie = varLockCookie;
				
			    item.Timeout = varTimeout;
				
			    item.Locked = varLocked;
				
			    item.SessionItemShort = varSessionItemShort;
				
			    item.SessionItemLong = varSessionItemLong;
				
			    item.Flags = varFlags;
				
	        // Clearing IsNew turns the Save below into an update of the row keyed by varSessionId;
	        // without it Save would attempt to insert a second row with the same primary key.
	        item.IsNew = false;
		    if (System.Web.HttpContext.Current != null)
			    item.Save(System.Web.HttpContext.Current.User.Identity.Name);
		    else
			    item.Save(System.Threading.Thread.CurrentPrincipal.Identity.Name);
        }
	    #endregion
	    #region Schema Accessor
	
	    public static TableSchema.TableColumn SessionIdColumn
	    {
		    // Index 0 matches the first column added in GetTableSchema, and going through Schema
		    // builds the schema if nothing has yet. Reordering the Add calls there would shift
		    // every accessor in this region.
		    get { return Schema.Columns[0]; }
	    }
	    
	    
	    
	    public static TableSchema.TableColumn CreatedColumn
	    {
		    get { return Schema.Columns[1]; }
	    }
	    
	    public static TableSchema.TableColumn ExpiresColumn
	    {
		    get { return Schema.Columns[2]; }
	    }
	    
	    public static TableSchema.TableColumn LockDateColumn
	    {
		    get { return Schema.Columns[3]; }
	    }
	    
	    public static TableSchema.TableColumn LockDateLocalColumn
	    {
		    get { return Schema.Columns[4]; }
	    }
	    
	    public static TableSchema.TableColumn LockCookieColumn
	    {
		    get { return Schema.Columns[5]; }
	    }
	    
	    public static TableSchema.TableColumn TimeoutColumn
	    {
		    get { return Schema.Columns[6]; }
	    }
	    
	    public static TableSchema.TableColumn LockedColumn
	    {
		    get { return Schema.Columns[7]; }
	    }
	    
	    public static TableSchema.TableColumn SessionItemShortColumn
	    {
		    get { return Schema.Columns[8]; }
	    }
	    
	    public static TableSchema.TableColumn SessionItemLongColumn
	    {
		    get { return Schema.Columns[9]; }
	    }
	    
	    public static TableSchema.TableColumn FlagsColumn
	    {
		    get { return Schema.Columns[10]; }
	    }
	    #endregion
    
        #region Columns Struct
        /// <summary>
        /// Holds the column names as static string fields; the property getters and setters pass
        /// them to GetColumnValue and SetColumnValue, so each value must equal the ColumnName set
        /// in GetTableSchema.
        /// </summary>
        public struct Columns
        {
            public static string SessionId = @"SessionId";
            
            public static string Created = @"Created";
            
            public static string Expires = @"Expires";
            
            public static string LockDate = @"LockDate";
            
            public static string LockDateLocal = @"LockDateLocal";
            
            public static string LockCookie = @"LockCookie";
            
            public static string Timeout = @"Timeout";
            
            public static string Locked = @"Locked";
            
            public static string SessionItemShort = @"SessionItemShort";
            
            public static string SessionItemLong = @"SessionItemLong";
            
            public static string Flags = @"Flags";
            
        }
        #endregion
	}
}

/*
 * Describes the aspnet_Users table in the dbo schema, on the mainConnection provider, as a record
 * keyed by a required Guid UserId with a required UserName of at most 256 characters. The first
 * record created or the first Schema read builds the table description and registers it with the
 * provider. After that both reuse it, and the properties move values in and out by the column
 * names kept in Columns.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using SubSonic;
namespace DataAccess {
	/// <summary>
	/// This is an ActiveRecord class which wraps the aspnet_Users table.
	/// </summary>
	[Serializable]
	public class AspnetUser : ActiveRecord<AspnetUser>, IActiveRecord {
		#region .ctors and Default Settings
		public AspnetUser() {
			SetSQLProps();
			SetDefaults();
			MarkNew();
		}
		protected static void SetSQLProps() {GetTableSchema();}
		#endregion
		#region Schema Accessor
		/// <summary>
		/// Reading this before any record exists still returns a built schema, because the null
		/// check runs the same one-time builder as the constructor.
		/// </summary>
		public static TableSchema.Table Schema {
			get {
				if (BaseSchema == null)
					SetSQLProps();
				return BaseSchema;
			}
		}
		private static void GetTableSchema() {
			if(!IsSchemaInitialized) {
				TableSchema.Table schema = new TableSchema.Table("aspnet_Users", TableType.Table, DataService.GetInstance("mainConnection"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"dbo";
				
				TableSchema.TableColumn colvarUserId = new TableSchema.TableColumn(schema);
				colvarUserId.ColumnName = "UserId";
				colvarUserId.DataType = DbType.Guid;
				colvarUserId.IsNullable = false;
				colvarUserId.IsPrimaryKey = true;
				schema.Columns.Add(colvarUserId);
				
				TableSchema.TableColumn colvarUserName = new TableSchema.TableColumn(schema);
				colvarUserName.ColumnName = "UserName";
				colvarUserName.DataType = DbType.String;
				colvarUserName.MaxLength = 256;
				colvarUserName.IsNullable = false;
				colvarUserName.IsPrimaryKey = false;
				schema.Columns.Add(colvarUserName);
				
				BaseSchema = schema;
				DataService.Providers["mainConnection"].AddSchema("aspnet_Users",schema);
			}
		}
		#endregion
		#region Props
		
		[XmlAttribute("UserId")]
		[Bindable(true)]
		public Guid UserId {
			get { return GetColumnValue<Guid>(Columns.UserId); }
			set { SetColumnValue(Columns.UserId, value); }
		}
		
		[XmlAttribute("UserName")]
		[Bindable(true)]
		public string UserName {
			get { return GetColumnValue<string>(Columns.UserName); }
			set { SetColumnValue(Columns.UserName, value); }
		}
		
		#endregion
		#region Columns Struct
		/// <summary>
		/// These names must match the names given to the schema columns. They are static fields,
		/// not constants, so assigning one changes the lookup for every record.
		/// </summary>
		public struct Columns
		{
			public static string UserId = @"UserId";
			public static string UserName = @"UserName";
		}
		#endregion
	}
}

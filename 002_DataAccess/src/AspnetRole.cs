/*
 * Describes the aspnet_Roles table in the dbo schema, reached through the mainConnection provider,
 * as a record with a required Guid RoleId key and a required RoleName of at most 256 characters.
 * The table description is built once into the shared BaseSchema and registered with that
 * provider, whichever asks first: the constructor or the static Schema property. Each property
 * reads or writes the record's value under the matching name in Columns.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using SubSonic;
namespace DataAccess {
	/// <summary>
	/// This is an ActiveRecord class which wraps the aspnet_Roles table.
	/// </summary>
	[Serializable]
	public class AspnetRole : ActiveRecord<AspnetRole>, IActiveRecord {
		#region .ctors and Default Settings
		/// <summary>
		/// The schema must exist before SetDefaults runs, since SetDefaults works from its column
		/// list. MarkNew makes a later Save insert a row rather than update one.
		/// </summary>
		public AspnetRole() {
			SetSQLProps();
			SetDefaults();
			MarkNew();
		}
		protected static void SetSQLProps() {GetTableSchema();}
		#endregion
		#region Schema Accessor
		public static TableSchema.Table Schema {
			get {
				if (BaseSchema == null)
					SetSQLProps();
				return BaseSchema;
			}
		}
		/// <summary>
		/// The guard makes this a one-time build: once a schema is initialized, later calls add no
		/// columns and register nothing again.
		/// </summary>
		private static void GetTableSchema() {
			if(!IsSchemaInitialized) {
				TableSchema.Table schema = new TableSchema.Table("aspnet_Roles", TableType.Table, DataService.GetInstance("mainConnection"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"dbo";
				
				TableSchema.TableColumn colvarRoleId = new TableSchema.TableColumn(schema);
				colvarRoleId.ColumnName = "RoleId";
				colvarRoleId.DataType = DbType.Guid;
				colvarRoleId.IsNullable = false;
				colvarRoleId.IsPrimaryKey = true;
				schema.Columns.Add(colvarRoleId);
				
				TableSchema.TableColumn colvarRoleName = new TableSchema.TableColumn(schema);
				colvarRoleName.ColumnName = "RoleName";
				colvarRoleName.DataType = DbType.String;
				colvarRoleName.MaxLength = 256;
				colvarRoleName.IsNullable = false;
				colvarRoleName.IsPrimaryKey = false;
				schema.Columns.Add(colvarRoleName);
				
				BaseSchema = schema;
				DataService.Providers["mainConnection"].AddSchema("aspnet_Roles",schema);
			}
		}
		#endregion
		#region Props
		
		[XmlAttribute("RoleId")]
		[Bindable(true)]
		public Guid RoleId {
			get { return GetColumnValue<Guid>(Columns.RoleId); }
			set { SetColumnValue(Columns.RoleId, value); }
		}
		
		[XmlAttribute("RoleName")]
		[Bindable(true)]
		public string RoleName {
			get { return GetColumnValue<string>(Columns.RoleName); }
			set { SetColumnValue(Columns.RoleName, value); }
		}
		
		#endregion
		#region Columns Struct
		public struct Columns
		{
			public static string RoleId = @"RoleId";
			public static string RoleName = @"RoleName";
		}
		#endregion
	}
}

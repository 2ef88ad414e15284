/*
 * Maps tbl_Village in the dbo schema, on the mainConnection provider, to a record with a required
 * Guid key ID, a required Name of up to 50 characters and two optional whole-number columns,
 * Khanevar and Population. The table description is built once, on the first constructor call or
 * Schema read, then shared and registered with the provider. The properties read and write values
 * under the names in Columns.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using SubSonic;
namespace DataAccess {
	/// <summary>
	/// This is an ActiveRecord class which wraps the tbl_Village table.
	/// </summary>
	[Serializable]
	public class TblVillage : ActiveRecord<TblVillage>, IActiveRecord {
		#region .ctors and Default Settings
		/// <summary>
		/// Order matters: the schema must exist before SetDefaults reads its columns, and MarkNew
		/// must come last so that Save inserts a new row.
		/// </summary>
		public TblVillage() {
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
		private static void GetTableSchema() {
			if(!IsSchemaInitialized) {
				TableSchema.Table schema = new TableSchema.Table("tbl_Village", TableType.Table, DataService.GetInstance("mainConnection"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"dbo";
				
				TableSchema.TableColumn colvarId = new TableSchema.TableColumn(schema);
				colvarId.ColumnName = "ID";
				colvarId.DataType = DbType.Guid;
				colvarId.IsNullable = false;
				colvarId.IsPrimaryKey = true;
				schema.Columns.Add(colvarId);
				
				TableSchema.TableColumn colvarName = new TableSchema.TableColumn(schema);
				colvarName.ColumnName = "Name";
				colvarName.DataType = DbType.String;
				colvarName.MaxLength = 50;
				colvarName.IsNullable = false;
				colvarName.IsPrimaryKey = false;
				schema.Columns.Add(colvarName);
				
				// Khanevar and Population are Int32 columns that allow null, so a village row may
				// leave either value empty.
				TableSchema.TableColumn colvarKhanevar = new TableSchema.TableColumn(schema);
				colvarKhanevar.ColumnName = "Khanevar";
				colvarKhanevar.DataType = DbType.Int32;
				colvarKhanevar.IsNullable = true;
				colvarKhanevar.IsPrimaryKey = false;
				schema.Columns.Add(colvarKhanevar);
				
				TableSchema.TableColumn colvarPopulation = new TableSchema.TableColumn(schema);
				colvarPopulation.ColumnName = "Population";
				colvarPopulation.DataType = DbType.Int32;
				colvarPopulation.IsNullable = true;
				colvarPopulation.IsPrimaryKey = false;
				schema.Columns.Add(colvarPopulation);
				
				BaseSchema = schema;
				DataService.Providers["mainConnection"].AddSchema("tbl_Village",schema);
			}
		}
		#endregion
		#region Props
		
		/// <summary>
		/// The Id property reads the column named ID through Columns.Id.
		/// </summary>
		[XmlAttribute("Id")]
		[Bindable(true)]
		public Guid Id {
			get { return GetColumnValue<Guid>(Columns.Id); }
			set { SetColumnValue(Columns.Id, value); }
		}
		
		[XmlAttribute("Name")]
		[Bindable(true)]
		public string Name {
			get { return GetColumnValue<string>(Columns.Name); }
			set { SetColumnValue(Columns.Name, value); }
		}
		
		[XmlAttribute("Khanevar")]
		[Bindable(true)]
		public int? Khanevar {
			get { return GetColumnValue<int?>(Columns.Khanevar); }
			set { SetColumnValue(Columns.Khanevar, value); }
		}
		
		[XmlAttribute("Population")]
		[Bindable(true)]
		public int? Population {
			get { return GetColumnValue<int?>(Columns.Population); }
			set { SetColumnValue(Columns.Population, value); }
		}
		
		#endregion
		#region Columns Struct
		public struct Columns
		{
			public static string Id = @"ID";
			public static string Name = @"Name";
			public static string Khanevar = @"Khanevar";
			public static string Population = @"Population";
		}
		#endregion
	}
}

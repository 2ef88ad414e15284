/*
 * Maps tbl_Contract in the dbo schema, on the mainConnection provider, to a record that ties a
 * required VillageID and UserID, both Guids, to a contract with a required number of up to 50
 * characters and an optional date. The key is the Guid column ID, exposed as the Id property. The
 * description is built once, on the first constructor call or Schema read, then shared by all
 * records and registered with the provider. The properties read and write values by the names in
 * Columns.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using SubSonic;
namespace DataAccess {
	/// <summary>
	/// This is an ActiveRecord class which wraps the tbl_Contract table.
	/// </summary>
	[Serializable]
	public class TblContract : ActiveRecord<TblContract>, IActiveRecord {
		#region .ctors and Default Settings
		public TblContract() {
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
				TableSchema.Table schema = new TableSchema.Table("tbl_Contract", TableType.Table, DataService.GetInstance("mainConnection"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"dbo";
				
				TableSchema.TableColumn colvarId = new TableSchema.TableColumn(schema);
				colvarId.ColumnName = "ID";
				colvarId.DataType = DbType.Guid;
				colvarId.IsNullable = false;
				colvarId.IsPrimaryKey = true;
				schema.Columns.Add(colvarId);
				
				// VillageID and UserID are declared as plain required Guids; the schema marks no
				// foreign key, so nothing here checks that the referenced rows exist.
				TableSchema.TableColumn colvarVillageId = new TableSchema.TableColumn(schema);
				colvarVillageId.ColumnName = "VillageID";
				colvarVillageId.DataType = DbType.Guid;
				colvarVillageId.IsNullable = false;
				colvarVillageId.IsPrimaryKey = false;
				schema.Columns.Add(colvarVillageId);
				
				TableSchema.TableColumn colvarUserId = new TableSchema.TableColumn(schema);
				colvarUserId.ColumnName = "UserID";
				colvarUserId.DataType = DbType.Guid;
				colvarUserId.IsNullable = false;
				colvarUserId.IsPrimaryKey = false;
				schema.Columns.Add(colvarUserId);
				
				// ContractDate is the only nullable column of this table, which is why its
				// property is DateTime? while the others are not nullable.
				TableSchema.TableColumn colvarContractDate = new TableSchema.TableColumn(schema);
				colvarContractDate.ColumnName = "ContractDate";
				colvarContractDate.DataType = DbType.DateTime;
				colvarContractDate.IsNullable = true;
				colvarContractDate.IsPrimaryKey = false;
				schema.Columns.Add(colvarContractDate);
				
				TableSchema.TableColumn colvarContractNumber = new TableSchema.TableColumn(schema);
				colvarContractNumber.ColumnName = "ContractNumber";
				colvarContractNumber.DataType = DbType.String;
				colvarContractNumber.MaxLength = 50;
				colvarContractNumber.IsNullable = false;
				colvarContractNumber.IsPrimaryKey = false;
				schema.Columns.Add(colvarContractNumber);
				
				BaseSchema = schema;
				DataService.Providers["mainConnection"].AddSchema("tbl_Contract",schema);
			}
		}
		#endregion
		#region Props
		
		[XmlAttribute("Id")]
		[Bindable(true)]
		public Guid Id {
			get { return GetColumnValue<Guid>(Columns.Id); }
			set { SetColumnValue(Columns.Id, value); }
		}
		
		[XmlAttribute("VillageId")]
		[Bindable(true)]
		public Guid VillageId {
			get { return GetColumnValue<Guid>(Columns.VillageId); }
			set { SetColumnValue(Columns.VillageId, value); }
		}
		
		[XmlAttribute("UserId")]
		[Bindable(true)]
		public Guid UserId {
			get { return GetColumnValue<Guid>(Columns.UserId); }
			set { SetColumnValue(Columns.UserId, value); }
		}
		
		[XmlAttribute("ContractDate")]
		[Bindable(true)]
		public DateTime? ContractDate {
			get { return GetColumnValue<DateTime?>(Columns.ContractDate); }
			set { SetColumnValue(Columns.ContractDate, value); }
		}
		
		[XmlAttribute("ContractNumber")]
		[Bindable(true)]
		public string ContractNumber {
			get { return GetColumnValue<string>(Columns.ContractNumber); }
			set { SetColumnValue(Columns.ContractNumber, value); }
		}
		
		#endregion
		#region Columns Struct
		/// <summary>
		/// Column names keep the table's capital ID spelling, such as VillageID, while the property
		/// names use Id.
		/// </summary>
		public struct Columns
		{
			public static string Id = @"ID";
			public static string VillageId = @"VillageID";
			public static string UserId = @"UserID";
			public static string ContractDate = @"ContractDate";
			public static string ContractNumber = @"ContractNumber";
		}
		#endregion
	}
}

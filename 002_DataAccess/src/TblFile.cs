/*
 * Maps tbl_File in the dbo schema, on the mainConnection provider, to a record for a stored file.
 * It has a required Guid key ID, the required Guid TaskID it belongs to, a stored FileName of up
 * to 100 characters, a required CreateDate and an OriginalFileName of up to 255 characters. The
 * table description is built once, on the first constructor call or Schema read, then shared and
 * registered with the provider. The static Insert builds a new record from its arguments, sets
 * every column and saves it at once, naming the current user.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using SubSonic;
namespace DataAccess {
	/// <summary>
	/// This is an ActiveRecord class which wraps the tbl_File table.
	/// </summary>
	[Serializable]
	public class TblFile : ActiveRecord<TblFile>, IActiveRecord {
		#region .ctors and Default Settings
		public TblFile() {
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
				TableSchema.Table schema = new TableSchema.Table("tbl_File", TableType.Table, DataService.GetInstance("mainConnection"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"dbo";
				
				TableSchema.TableColumn colvarId = new TableSchema.TableColumn(schema);
				colvarId.ColumnName = "ID";
				colvarId.DataType = DbType.Guid;
				colvarId.IsNullable = false;
				colvarId.IsPrimaryKey = true;
				schema.Columns.Add(colvarId);
				
				TableSchema.TableColumn colvarTaskId = new TableSchema.TableColumn(schema);
				colvarTaskId.ColumnName = "TaskID";
				colvarTaskId.DataType = DbType.Guid;
				colvarTaskId.IsNullable = false;
				colvarTaskId.IsPrimaryKey = false;
				schema.Columns.Add(colvarTaskId);
				
				TableSchema.TableColumn colvarFileName = new TableSchema.TableColumn(schema);
				colvarFileName.ColumnName = "FileName";
				colvarFileName.DataType = DbType.String;
				// FileName and OriginalFileName have different sizes, 100 and 255 characters;
				// nothing in this class checks these lengths before saving.
				colvarFileName.MaxLength = 100;
				colvarFileName.IsNullable = false;
				colvarFileName.IsPrimaryKey = false;
				schema.Columns.Add(colvarFileName);
				
				TableSchema.TableColumn colvarCreateDate = new TableSchema.TableColumn(schema);
				colvarCreateDate.ColumnName = "CreateDate";
				colvarCreateDate.DataType = DbType.DateTime;
				colvarCreateDate.IsNullable = false;
				colvarCreateDate.IsPrimaryKey = false;
				schema.Columns.Add(colvarCreateDate);
				
				TableSchema.TableColumn colvarOriginalFileName = new TableSchema.TableColumn(schema);
				colvarOriginalFileName.ColumnName = "OriginalFileName";
				colvarOriginalFileName.DataType = DbType.String;
				colvarOriginalFileName.MaxLength = 255;
				colvarOriginalFileName.IsNullable = false;
				colvarOriginalFileName.IsPrimaryKey = false;
				schema.Columns.Add(colvarOriginalFileName);
				
				BaseSchema = schema;
				DataService.Providers["mainConnection"].AddSchema("tbl_File",schema);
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
		
		[XmlAttribute("TaskId")]
		[Bindable(true)]
		public Guid TaskId {
			get { return GetColumnValue<Guid>(Columns.TaskId); }
			set { SetColumnValue(Columns.TaskId, value); }
		}
		
		[XmlAttribute("FileName")]
		[Bindable(true)]
		public string FileName {
			get { return GetColumnValue<string>(Columns.FileName); }
			set { SetColumnValue(Columns.FileName, value); }
		}
		
		/// <summary>
		/// CreateDate is required in the table, so the property is a plain DateTime rather than
		/// DateTime?.
		/// </summary>
		[XmlAttribute("CreateDate")]
		[Bindable(true)]
		public DateTime CreateDate {
			get { return GetColumnValue<DateTime>(Columns.CreateDate); }
			set { SetColumnValue(Columns.CreateDate, value); }
		}
		
		[XmlAttribute("OriginalFileName")]
		[Bindable(true)]
		public string OriginalFileName {
			get { return GetColumnValue<string>(Columns.OriginalFileName); }
			set { SetColumnValue(Columns.OriginalFileName, value); }
		}
		
		#endregion
		#region Typed Columns
		/// <summary>
		/// The caller supplies every value, the key included, since nothing here generates an Id or
		/// a CreateDate. Because the constructor marks the record new, Save inserts the row.
		/// </summary>
		public static void Insert(Guid varId,Guid varTaskId,string varFileName,DateTime varCreateDate,string varOriginalFileName)
		{
			TblFile item = new TblFile();
			
			item.Id = varId;
			
			item.TaskId = varTaskId;
			
			item.FileName = varFileName;
			
			item.CreateDate = varCreateDate;
			
			item.OriginalFileName = varOriginalFileName;
			
			// Inside a web request, the request's user name goes to Save; outside one, as in a
			// console or service, the current thread's principal supplies it.
			if (System.Web.HttpContext.Current != null)
				item.Save(System.Web.HttpContext.Current.User.Identity.Name);
			else
				item.Save(System.Threading.Thread.CurrentPrincipal.Identity.Name);
		}
		#endregion
		#region Columns Struct
		/// <summary>
		/// Key and task column names keep the table's spelling, ID and TaskID, while the properties
		/// use Id and TaskId.
		/// </summary>
		public struct Columns
		{
			public static string Id = @"ID";
			public static string TaskId = @"TaskID";
			public static string FileName = @"FileName";
			public static string CreateDate = @"CreateDate";
			public static string OriginalFileName = @"OriginalFileName";
		}
		#endregion
	}
}

/*
 * Exposes TblDehestan records to ObjectDataSource binding and service calls, following the same
 * pattern as the city controller: fetches load TblDehestanCollection instances, deletes succeed
 * only when a single row is affected, and saves use a user name that is resolved once per
 * controller and then cached.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Web;
using SubSonic;
using SubSonic.Utilities;

namespace DataAccess
{
	#region Controller
	// Controller class for web service calls and view data binding (ObjectDataSource)
	[DataObject]
	public class TblDehestanController
	{
		#region internal properties implementation
		private TblDehestan thisSchemaLoad = new TblDehestan();
		private string userName = String.Empty;
		protected string UserName
		{
			get
			{
				// An empty cached name means it has not been resolved yet; it comes from the web
				// request's user when a request exists, otherwise from the thread's principal. An
				// empty resolved name is looked up again on the next read.
				if (userName.Length == 0) 
				{
					if (HttpContext.Current != null)
					{
						userName = HttpContext.Current.User.Identity.Name;
					}
					else
					{
						userName = System.Threading.Thread.CurrentPrincipal.Identity.Name;
					}
				}
				return userName;
			}
		}
		#endregion
		
		// common to all controllers
		#region Fetch Records		
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public TblDehestanCollection FetchAll()
		{
			TblDehestanCollection coll = new TblDehestanCollection();
			
			Query qry = new Query(TblDehestan.Schema);
			
			coll.LoadAndCloseReader(qry.ExecuteReader());
	
			return coll;
		}
		
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public TblDehestanCollection FetchByID(object Id)
		{
			// Filters on the column named ID, giving an empty collection when no row matches.
			return new TblDehestanCollection().Where("ID", Id).Load();
			
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public TblDehestanCollection FetchByQuery(Query qry)
		{
			TblDehestanCollection coll = new TblDehestanCollection();
			
			coll.LoadAndCloseReader(qry.ExecuteReader());
			
			return coll;
		}

		#endregion
		
		#region Delete Methods
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public bool Delete(object Id)
		{
			// Returns true only when exactly one affected row is reported; 0 rows gives false.
			return (TblDehestan.Delete(Id) == 1);
		}
		
		
		[DataObjectMethod(DataObjectMethodType.Delete, false)]
		public bool Destroy(object Id)
		{
			return (TblDehestan.Destroy(Id) == 1);
		}
		
		#endregion
		
		#region Save/Insert/Update Methods
        [DataObjectMethod(DataObjectMethodType.Insert, true)]
	    public void Insert(Guid Id,Guid? BakhshId,string Name)
	    {
		    TblDehestan item = new TblDehestan();
		    
			item.Id = Id;
			
			// BakhshId is a nullable Guid and passes straight through, so a record can be saved
			// with no BakhshId value.
			item.BakhshId = BakhshId;
			
			item.Name = Name;
			
		
		    item.Save(UserName);
	    }
    	
        [DataObjectMethod(DataObjectMethodType.Update, true)]
	    public void Update(Guid Id,Guid? BakhshId,string Name)
	    {
		    TblDehestan item = new TblDehestan();
		    // MarkOld and IsLoaded make the record look as if it had been read from the database,
		    // so Save writes an update keyed on Id rather than an insert.
		    item.MarkOld();
		    item.IsLoaded = true;
		    
				item.Id = Id;
				
				item.BakhshId = BakhshId;
				
				item.Name = Name;
				
	        item.Save(UserName);
	    }
		
		#endregion
    }
}
#endregion

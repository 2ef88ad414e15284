/*
 * Exposes TblCity records to ObjectDataSource binding and service calls: fetches load
 * TblCityCollection instances, deletes report whether exactly one row was affected, and saves
 * build a TblCity from plain arguments under a user name cached per controller.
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
	public class TblCityController
	{
		#region internal properties implementation
		private TblCity thisSchemaLoad = new TblCity();
		private string userName = String.Empty;
		protected string UserName
		{
			get
			{
				// An empty cached name means it has not been resolved yet; it comes from the web
				// request's user when a request exists, otherwise from the thread's principal. If
				// that name is itself empty, the lookup repeats on each read.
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
		public TblCityCollection FetchAll()
		{
			TblCityCollection coll = new TblCityCollection();
			
			Query qry = new Query(TblCity.Schema);
			
			coll.LoadAndCloseReader(qry.ExecuteReader());
	
			return coll;
		}
		
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public TblCityCollection FetchByID(object Id)
		{
			// Filters on the column named ID; the result is a collection, empty when no row
			// matches.
			return new TblCityCollection().Where("ID", Id).Load();
			
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public TblCityCollection FetchByQuery(Query qry)
		{
			TblCityCollection coll = new TblCityCollection();
			
			coll.LoadAndCloseReader(qry.ExecuteReader());
			
			return coll;
		}

		#endregion
		
		#region Delete Methods
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public bool Delete(object Id)
		{
			// True only when exactly one row is reported affected; zero rows gives false.
			return (TblCity.Delete(Id) == 1);
		}
		
		
		[DataObjectMethod(DataObjectMethodType.Delete, false)]
		public bool Destroy(object Id)
		{
			return (TblCity.Destroy(Id) == 1);
		}
		
		#endregion
		
		#region Save/Insert/Update Methods
        [DataObjectMethod(DataObjectMethodType.Insert, true)]
	    public void Insert(Guid Id,string Name)
	    {
		    TblCity item = new TblCity();
		    
			item.Id = Id;
			
			item.Name = Name;
			
		
		    item.Save(UserName);
	    }
    	
        [DataObjectMethod(DataObjectMethodType.Update, true)]
	    public void Update(Guid Id,string Name)
	    {
		    TblCity item = new TblCity();
		    // MarkOld makes Save update the row with this Id instead of inserting a new one.
		    item.MarkOld();
		    item.IsLoaded = true;
		    
				item.Id = Id;
				
				item.Name = Name;
				
	        item.Save(UserName);
	    }
		
		#endregion
    }
}
#endregion

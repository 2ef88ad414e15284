/*
 * Holds TblCity records as a list loaded through ActiveList.
 */
using System;
using SubSonic;
namespace DataAccess {
	[Serializable]
	public class TblCityCollection : ActiveList<TblCity, TblCityCollection> {
		public TblCityCollection() {}
	}
}

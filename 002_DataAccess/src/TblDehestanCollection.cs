/*
 * Holds TblDehestan records as a list loaded through ActiveList.
 */
using System;
using SubSonic;
namespace DataAccess {
	[Serializable]
	public class TblDehestanCollection : ActiveList<TblDehestan, TblDehestanCollection> {
		public TblDehestanCollection() {}
	}
}

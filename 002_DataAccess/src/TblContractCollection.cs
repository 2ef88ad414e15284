/*
 * Holds TblContract records as a list loaded through ActiveList.
 */
using System;
using SubSonic;
namespace DataAccess {
	[Serializable]
	public class TblContractCollection : ActiveList<TblContract, TblContractCollection> {
		public TblContractCollection() {}
	}
}

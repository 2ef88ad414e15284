using System;
using System.Data;
using System.Xml.Serialization;
using SubSonic;
using SubSonic.Utilities;
namespace DataAccess {
	/// <summary>
	/// Strongly-typed collection for the AspnetRole class.
	/// </summary>
	[Serializable]
	public class AspnetRoleCollection : ActiveList<AspnetRole, AspnetRoleCollection> {
		public AspnetRoleCollection() {}
		/// <summary>
		/// Filters an existing collection based on the set criteria. This is an in-memory filter
		/// </summary>
		/// <returns>AspnetRoleCollection</returns>
		public AspnetRoleCollection Filter() {
			// Iterates backwards, so removing the current item does not shift the items still to
			// be visited.
			for (int i = this.Count - 1; i > -1; i--) {
				AspnetRole o = this[i];
				// Only Equals comparisons are applied. A where clause with any other comparison
				// never removes an item.
				foreach (SubSonic.Where w in this.wheres) {
					bool remove = false;
					System.Reflection.PropertyInfo pi = o.GetType().GetProperty(w.ColumnName);
					if (pi.CanRead) {
						object val = pi.GetValue(o, null);
						switch (w.Comparison) {
							case SubSonic.Comparison.Equals:
								if (!object.Equals(val, w.ParameterValue)) {
									remove = true;
								}
								break;
						}
					}
					if (remove) {
						this.Remove(o);
						// One failing criterion is enough to drop the item, so the remaining
						// criteria are skipped.
						break;
					}
				}
			}
			return this;
		}
		
	}
}

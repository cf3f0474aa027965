using System;
using System.Data;
using System.Reflection;
using SubSonic;
using SubSonic.Utilities;
namespace WordPressDB {
/*
    WARNING - GENERATED CODE

    This code is generated on a recurring basis!
    Modifying this file may cause unexpected behavior in your application and WILL
    be overwritten by the MyGeneration generator process
*/

	[Serializable]
	public partial class NoteCollection : ActiveList<Note, NoteCollection> {	   
		public NoteCollection() {}
        /// <summary>
        /// Filters an existing collection based on the set criteria. This is an in-memory filter
        /// </summary>
        /// <returns>NoteCollection</returns>
		public NoteCollection Filter()
        {
            // Walks backwards so removing item i never shifts the items still to be visited; an
            // empty collection or empty wheres leaves it unchanged.
            for (int i = this.Count - 1; i > -1; i--)
            {
                Note o = this[i];
                foreach (SubSonic.Where w in this.wheres)
                {
                    bool remove = false;
                    // Property lookup ignores case, so a where's ColumnName need not match the
                    // property's casing.
                    System.Reflection.PropertyInfo pi = o.GetType().GetProperty(w.ColumnName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                    if (pi.CanRead)
                    {
                        object val = pi.GetValue(o, null);
                        // Only Equals comparisons can remove an item; any other comparison keeps
                        // it.
                        switch (w.Comparison)
                        {
                            case SubSonic.Comparison.Equals:
                                // object.Equals also compares runtime types, so a boxed int never
                                // equals a long property value.
                                if (!object.Equals(val, w.ParameterValue))
                                {
                                    remove = true;
                                }
                                break;
                        }
                    }
                    if (remove)
                    {
                        // One failed criterion is enough; break because the item is already gone.
                        this.Remove(o);
                        break;
                    }
                }
            }
            // Filters in place and returns this same instance.
            return this;
        }	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace QUAVAREL.Database
{
    /// <summary>
    /// A binding list that can be put in order by one of its items' properties.
    /// </summary>
    [Serializable()]
    public class SortableBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// Orders the items by the named property, ascending; an unknown name leaves the order as it is.
        /// </summary>
        public void Sort(string propertyName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(T))[propertyName];
            if (prop == null) return;

            List<T> items = new List<T>(this);
            items.Sort(delegate(T a, T b) { return Comparer.Default.Compare(prop.GetValue(a), prop.GetValue(b)); });

            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            ClearItems();
            foreach (T item in items) Add(item);
            RaiseListChangedEvents = raise;
            ResetBindings();
        }
    }
}

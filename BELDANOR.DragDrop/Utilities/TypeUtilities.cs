using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace BELDANOR.DragDrop.Utilities
{
    public static class TypeUtilities
    {
        /// <summary>
        /// The list behind an items collection: the collection itself when it is a list, the
        /// source collection of a collection view; null when there is no list to change.
        /// </summary>
        public static IList TryGetList(IEnumerable enumerable)
        {
            if (enumerable is ICollectionView view)
            {
                return view.SourceCollection as IList;
            }
            return enumerable as IList;
        }

        /// <summary>
        /// Whether the list takes the item: a list of T takes only items of type T.
        /// </summary>
        internal static bool CanHold(IList list, object item)
        {
            var listType = list.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>));
            if (listType == null)
            {
                return true;
            }
            var itemType = listType.GetGenericArguments()[0];
            return item == null ? !itemType.IsValueType : itemType.IsInstanceOfType(item);
        }
    }
}

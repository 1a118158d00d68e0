/*
 * Pairs a key with an observable list of cart items, copying the given items once at construction.
 */
using System.Collections.ObjectModel;

namespace BELLERIA.Data
{
	public class CartItemGroup<K, T> : ObservableCollection<T>
	{
		public CartItemGroup(K key, ObservableCollection<T> items)
		{
			Key = key;
			// Adding through Items skips InsertItem, so no CollectionChanged event fires while the
			// group is built.
			foreach (var item in items)
				this.Items.Add(item);
		}

	    K _key;

        public K Key
        {
            get
            {
                return _key;
            }
            private set
            {
                if (object.Equals(_key, value))
                {
                    return;
                }

                _key = value;
                OnPropertyChanged(EventArgsCache.Key);
            }
        }
	}
}

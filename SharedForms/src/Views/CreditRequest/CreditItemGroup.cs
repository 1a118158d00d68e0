/*
 * Holds a copy of some items under one key as an observable collection, usable as one section of a
 * grouped list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SharedForms.Views.CreditRequest
{
    public class CreditItemGroup<K, T> : ObservableCollection<T>
    {
        private K _key;

        public K Key
        {
            get { return _key; }
            private set { if (Equals(_key, value)) return;  _key = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Key))); }
        }

        public CreditItemGroup(K key, ObservableCollection<T> items)
        {
            Key = key;
            // Adding through Items raises no CollectionChanged events, and later changes to the
            // source collection are not reflected here.
            foreach (var item in items)
                Items.Add(item);
        }
    }
}

/*
 * Generic base for list adapters that holds a List<T> and a LayoutInflater built from the given
 * context, leaving view creation to subclasses. UpdateOptionList swaps the list and notifies the
 * attached view: it invalidates when the new list is null and reports a change otherwise. Count
 * returns 0 for a null list, so a null list shows as empty. Typed items come from the indexer.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;

namespace EvdeRio
{
    public abstract class AccountOptionListAdapter<T> : BaseAdapter<T> {
        protected LayoutInflater inflater;
        protected List<T> optionList;
        protected AccountOptionListAdapter(Context c, List<T> tList)
        {
            inflater = LayoutInflater.FromContext(c);
            optionList = tList;
        }

        public void UpdateOptionList(List<T> newList)
        {
            optionList = newList;
            if (optionList == null)
            {
                NotifyDataSetInvalidated();
            }
            else
            {
                NotifyDataSetChanged();
            }
        }

        public override T this[int index] => optionList[index];

        public override int Count
        {
            get
            {
                if (optionList != null)
                {
                    return optionList.Count;
                }
                return 0;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }
    }
}

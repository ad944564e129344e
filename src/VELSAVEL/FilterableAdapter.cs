/*
 * Shows a filtered view of a fixed string array in a list: the filter keeps the items that contain
 * the typed text, ignoring case, and stores them as the current matches, which Count and GetItem
 * read instead of the full array. ResetSearch puts the full array back, and IndexIn maps a shown
 * row to its index in a given array.
 */
using System;

using Android.Content;
using Android.Widget;

namespace VELSAVEL
{
    // 可過濾的清單：Filter.InvokeFilter(text) 只顯示含有 text 的項目，ResetSearch() 顯示全部
    public class FilterableAdapter : ArrayAdapter<string>, IFilterable
    {
        string[] _allItems;
        string[] _matchItems;

        public FilterableAdapter(Context context, int textViewResourceId, string[] items) : base(context, textViewResourceId, items)
        {
            _allItems = items;
            _matchItems = items;
            Filter = new ItemsFilter(this);
        }

        public Filter Filter { get; private set; }

        public override int Count
        {
            get { return _matchItems.Length; }
        }

        public override string GetItem(int position)
        {
            return _matchItems[position];
        }

        // 第 position 列在 items（不含分組列）中的位置：同樣文字的第幾列，就是 items 中同樣文字的第幾筆
        public int IndexIn(string[] items, int position)
        {
            string text = GetItem(position);
            int nth = 0;
            for (int p = 0; p < position; p++)
                if (GetItem(p) == text)
                    nth++;
            // Example: shown rows A, B, A and position 2 give nth 1, so with items A, B, A the
            // first A is skipped and 2 is returned; items are compared with the trimmed row text,
            // but earlier rows are compared with the untrimmed text.
            for (int i = 0; i < items.Length; i++)
                if (items[i] == text.Trim() && nth-- == 0)
                    return i;
            return -1;
        }

        public void ResetSearch()
        {
            _matchItems = _allItems;
            NotifyDataSetChanged();
        }

        class ItemsFilter : Filter
        {
            readonly FilterableAdapter _adapter;

            public ItemsFilter(FilterableAdapter adapter)
            {
                _adapter = adapter;
            }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                string text = constraint.ToString();
                // An empty text matches every item, since IndexOf of an empty string gives 0.
                string[] matches = Array.FindAll(_adapter._allItems, item => item.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                return new FilterResults { Values = FromArray(matches), Count = matches.Length };
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                _adapter._matchItems = results.Values.ToArray<string>();
                _adapter.NotifyDataSetChanged();
            }
        }
    }
}

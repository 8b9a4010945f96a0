/*
 * Compares two ListViewItems by the text of one sub-item, trying a numeric comparison, then a date
 * comparison, then a current-culture text comparison, and flips the sign for a descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    /// <summary>
    /// Orders list rows by one column's text: numbers as numbers, dates as dates, anything else as
    /// text.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int column;
        private SortOrder order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            this.column = column;
            this.order = order;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[column].Text;
            string b = ((ListViewItem)y).SubItems[column].Text;
            double numberA, numberB;
            DateTime dateA, dateB;
            int result;
            // Each stage needs both texts to parse, so "9" and "10" compare as 9 < 10, but "10"
            // and "n/a" fall through to the text comparison.
            if (double.TryParse(a, out numberA) && double.TryParse(b, out numberB))
            {
                result = numberA.CompareTo(numberB);
            }
            else if (DateTime.TryParse(a, out dateA) && DateTime.TryParse(b, out dateB))
            {
                result = DateTime.Compare(dateA, dateB);
            }
            else
            {
                result = string.Compare(a, b, StringComparison.CurrentCulture);
            }
            // Negating turns the ascending result into a descending one; SortOrder.None sorts
            // ascending.
            return order == SortOrder.Descending ? -result : result;
        }
    }
}

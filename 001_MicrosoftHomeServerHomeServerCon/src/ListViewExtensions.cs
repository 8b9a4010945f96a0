using System.Windows.Forms;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    public static class ListViewExtensions
    {
        private const string AscendingArrow = " \u25B2";
        private const string DescendingArrow = " \u25BC";

        /// <summary>
        /// Shows the sort direction as an arrow after the sorted column's header text; the other
        /// headers lose theirs.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            foreach (ColumnHeader column in listView.Columns)
            {
                string text = column.Text.Replace(AscendingArrow, string.Empty).Replace(DescendingArrow, string.Empty);
                if (column.Index == columnIndex && order != SortOrder.None)
                {
                    text += order == SortOrder.Ascending ? AscendingArrow : DescendingArrow;
                }
                column.Text = text;
            }
        }
    }
}

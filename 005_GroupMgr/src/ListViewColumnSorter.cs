using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Orders a ListView's rows by the text of column SortColumn, ignoring case; SortOrder.None keeps them as
/// they are.
/// </summary>
public class ListViewColumnSorter : IComparer
{
    public int SortColumn { get; set; }

    public SortOrder Order { get; set; }

    public int Compare(object x, object y)
    {
        var result = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text, StringComparison.CurrentCultureIgnoreCase);
        return Order == SortOrder.Ascending ? result : Order == SortOrder.Descending ? -result : 0;
    }
}

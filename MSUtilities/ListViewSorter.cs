using System;
using System.Collections;
using System.Windows.Forms;

namespace MSUtilities
{
    /// <summary>
    /// Sorts the items of a ListView on one column, comparing its text as the type given for that
    /// column: int numerically, anything else, or a column past the array, as text.
    /// </summary>
    public class ListViewSorter : IComparer
    {
        private Type[] _tipiColonne;
        private int _sortColumn;
        private SortOrder _order;

        public int SortColumn
        {
            get { return _sortColumn; }
            set { _sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public ListViewSorter(Type[] tipiColonne)
        {
            _tipiColonne = tipiColonne;
        }

        public int Compare(object x, object y)
        {
            string testoX = ((ListViewItem)x).SubItems[_sortColumn].Text;
            string testoY = ((ListViewItem)y).SubItems[_sortColumn].Text;

            int risultato;
            if (_sortColumn < _tipiColonne.Length && _tipiColonne[_sortColumn] == typeof(int))
                risultato = Convert.ToInt32(testoX).CompareTo(Convert.ToInt32(testoY));
            else
                risultato = string.Compare(testoX, testoY);

            if (_order == SortOrder.Descending)
                return -risultato;
            return risultato;
        }
    }
}

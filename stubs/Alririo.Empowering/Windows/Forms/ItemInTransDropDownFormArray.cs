// Stand-in for the maker's framework UI library (not the library itself): the entries of a drop-down list.
using System;
using System.Collections;

namespace Alririo.Empowering.Windows.Forms
{
    public class ItemInTransDropDownFormArray
    {
        private ArrayList m_arrayItem = new ArrayList();

        /// <summary>
        /// Raised after the entries have changed.
        /// </summary>
        public event EventHandler ItemChanged;

        public int Count
        {
            get
            {
                return this.m_arrayItem.Count;
            }
        }

        public ItemInTransDropDownForm this[int nIndex]
        {
            get
            {
                return this.m_arrayItem[nIndex] as ItemInTransDropDownForm;
            }
        }

        public int Add(ItemInTransDropDownForm item)
        {
            int nIndex = this.m_arrayItem.Add(item);
            if (this.ItemChanged != null)
            {
                this.ItemChanged(this, EventArgs.Empty);
            }
            return nIndex;
        }
    }
}

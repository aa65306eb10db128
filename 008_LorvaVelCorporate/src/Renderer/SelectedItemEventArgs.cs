/*
 * Event data carrying one item index, fixed at construction because the setter is private.
 */
using System;

namespace LorvaVel.Corporate.Renderer
{
    public class SelectedItemEventArgs : EventArgs
    {
        #region Public Property

        public int SelectedItemIndex
        {
            get;
            private set;
        }

        #endregion

        public SelectedItemEventArgs(int itemIndex) : base()
        {
            SelectedItemIndex = itemIndex;
        }
    }
}

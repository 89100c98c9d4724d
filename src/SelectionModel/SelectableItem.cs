/*
 * Carries two independent flags, selected and approved, for one item.
 */
namespace SelectionModel
{
    partial class SelectableItem
    {
        /// <summary>
        /// Neither flag depends on the other, so an item can be approved without being selected.
        /// </summary>
        private bool m_bSelected;
        private bool m_bApproved;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SelectableItem(                 
            bool bSelected, 
            bool bApproved)
        {
            m_bSelected = bSelected;
            m_bApproved = bApproved;
        }

        /// <summary>
        /// The getter and setter pass the value straight through, with no validation and no change
        /// notification.
        /// </summary>
        public bool Selected
        {
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_bSelected; }
            // NoInlining keeps each accessor as a separate call that the JIT will not inline.
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_bSelected = value; }
        }

        /// <summary>
        /// Approved behaves like Selected, storing whatever value it is given.
        /// </summary>
        public bool Approved
        {
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_bApproved; }
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_bApproved = value; }
        }
    }
}

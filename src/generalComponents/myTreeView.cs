/*
 * A tree view that drops left-button double-click messages before default handling, so
 * double-clicking does not expand or collapse nodes.
 */
using System.Windows.Forms;

namespace generalComponents
{
    class myTreeView : TreeView
    {
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x0203;
            if (m.Msg == WM_LBUTTONDBLCLK) return;
            base.DefWndProc(ref m);
        }
    }
}

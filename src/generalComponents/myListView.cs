/*
 * A ListView subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace generalComponents
{
    class myListView : ListView
    {
    }
}

/*
 * Selects or clears the log entries of the completed upload picked by list9Index, and disposes the
 * form's components.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using generalComponents;

    
namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        private void selectAllCompletedUploadLog()
        {
            if (list9Index == -1) return;
            // Selecting by index assumes myListView10 has one item per EventLog entry; more
            // entries than items would throw.
            for (int i = 0; i < completedUploadedList[list9Index].EventLog.Count; i++)
            {
                myListView10.Items[i].Selected = true;
            }
        }
        private void clearCompletedUploadLog() {
            if (list9Index == -1) return;
            // Zeroing VirtualListSize before emptying the log and its item cache stops the list
            // asking for removed entries.
            myListView10.VirtualListSize = 0;
            completedUploadedList[list9Index].clearLogMessages();
            completedUploadLogItem = new List<ListViewItem>();
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

    }
}

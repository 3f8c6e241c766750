/*
 * Carries out the main window's commands from menus, toolbar buttons, double-clicks and the tray
 * icon. Most commands check which list view has the keyboard focus and act on the collection
 * behind it: download jobs in myListView5, upload jobs in myListView3, completed uploads in
 * myListView9, accounts in myListView1 and delete jobs in myListView11, with log panes such as
 * myListView2, 4, 6, 8 and 12 beside them. Reordering edits the backing list, moves the row
 * selection along with the moved items, then repaints. Hiding the window shares the hide flag and
 * prevState with the Resize handler.
 */
using System;
using System.Web;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
 
namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        /// <summary>
        /// Asks once for confirmation, then hands the removal to the routine for whichever list had
        /// the focus. If none of the five lists had it, answering Yes removes nothing.
        /// </summary>
        private void removeJob()
        {
            // Read before the question box takes the focus: under Mono no list has it back
            // when Show returns.
            bool down = myListView5.Focused, up = myListView3.Focused, login = myListView1.Focused,
                completed = myListView9.Focused, delete = myListView11.Focused;
            if (MessageBox.Show("要刪除任務/帳號項目嗎?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (down)
            {
                removeDown();
            }
            else if (up)
            {
                removeUp();
            }
            else if (login)
            {
                removeLogin();
            }
            else if (completed)
            {
                deleteCompletedUpload();
            }
            else if (delete)
            {
                removeDelete();
            }
        }

        /// <summary>
        /// Drops only the jobs in the COMPLETED state from the download or upload queue, whichever
        /// had the focus, and then saves that queue. No other list is handled here, including the
        /// completed-uploads list.
        /// </summary>
        private void removeCompletedJob()
        {
            // Read before the question box takes the focus, as in removeJob.
            bool down = myListView5.Focused, up = myListView3.Focused;
            if (MessageBox.Show("要刪除已完成的任務嗎?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (down)
            {
                // As in removeDown: rows go away, so the log pane must stop pointing at one.
                list5Index = -1;
                myListView6.VirtualListSize = 0;
                downloadLogItem = new List<ListViewItem>();
                int deleteCount = 0;
                // Walking from the end keeps the indices of rows not yet visited valid after each
                // RemoveAt. Example: with statuses [completed, working, completed], index 2 goes
                // first and then index 0, leaving [working] and deleteCount 2.
                for (int i = virtualDownloadItemList.Count - 1; i >= 0; i--)
                {
                    if (virtualDownloadItemList[i].Status == (int)downloadInstance.STATE.COMPLETED)
                    {
                        virtualDownloadItemList.RemoveAt(i);
                        deleteCount++;
                    }
                }

                // The view shrinks by exactly the number of rows removed. In the example above a
                // view of 3 rows drops to 1.
                myListView5.VirtualListSize = myListView5.VirtualListSize - deleteCount;

                // The queue is saved even when no row was removed.
                saveDownloadQueue();

            }
            else if (up)
            {
                // As in removeUp.
                list3Index = -1;
                myListView4.VirtualListSize = 0;
                uploadLogItem = new List<ListViewItem>();
                int deleteCount = 0;
                // Same backward walk as the download branch, so removals never shift an index
                // still to be checked.
                for (int i = virtualUploadItemList.Count - 1; i >= 0; i--)
                {
                    if (virtualUploadItemList[i].Status == (int)uploadInstance.STATE.COMPLETED)
                    {
                        virtualUploadItemList.RemoveAt(i);
                        deleteCount++;
                    }
                }

                // Same bookkeeping as the download branch. The upload queue is then saved even if
                // nothing matched.
                myListView3.VirtualListSize = myListView3.VirtualListSize - deleteCount;
                saveUploadQueue();
            }
        }

        /// <summary>
        /// These four toolbar handlers only forward to the focus-dispatching reorder commands
        /// below.
        /// </summary>
        private void toolStripSplitButton4_ButtonClick(object sender, EventArgs e)
        {
            moveUpItems();
        }

        private void toolStripMenuItem43_Click(object sender, EventArgs e)
        {
            moveTopItems();
        }

        private void toolStripSplitButton5_ButtonClick(object sender, EventArgs e)
        {
            moveDownItems();
        }

        private void toolStripMenuItem44_Click(object sender, EventArgs e)
        {
            moveBottomItems();
        }
        /// <summary>
        /// Moves each selected download one row up by swapping it with the row above, in ascending
        /// index order. Nothing happens if nothing is selected or the topmost selected row is
        /// already first, so a selection touching the top cannot move at all. Example: in [A,B,C]
        /// with B selected, A is inserted at 2, giving [A,B,A,C], and then removed at 0, leaving
        /// [B,A,C].
        /// </summary>
        private void moveUpDownload()
        {
            ListView.SelectedIndexCollection sic = myListView5.SelectedIndices;

            if (sic.Count > 0 && sic[0] > 0)
            {
                for (int i = 0; i < sic.Count; i++)
                {
                    // new_index is the row just above the selected one. Its item is the one moved,
                    // reinserted below the selected item.
                    int new_index = sic[i] - 1;
                    downloadInstance item = virtualDownloadItemList[new_index];
                    // The insert happens before the removal, so the slot two past the displaced
                    // item is the one right after the selected item.
                    virtualDownloadItemList.Insert(new_index + 2, item);
                    virtualDownloadItemList.RemoveAt(new_index);
                    // The selection follows the item upward. Ascending order means each step
                    // touches only rows at or above the current one, so later selected indices
                    // keep their positions. Example: selection {1,2} becomes {0,2} after the first
                    // step and {0,1} after the second.
                    myListView5.Items[new_index].Selected = true;
                    myListView5.Items[new_index + 1].Selected = false;
                }
                // Repaints so the rows show the new order of the backing list.
                myListView5.Refresh();
            }
        }

        /// <summary>
        /// Same one-step move for the upload queue. The trace in moveUpDownload applies unchanged.
        /// </summary>
        private void moveUpUpload()
        {
            ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;

            if (sic.Count > 0 && sic[0] > 0)
            {
                for (int i = 0; i < sic.Count; i++)
                {
                    int new_index = sic[i] - 1;
                    uploadInstance item = virtualUploadItemList[new_index];
                    virtualUploadItemList.Insert(new_index + 2, item);
                    virtualUploadItemList.RemoveAt(new_index);
                    myListView3.Items[new_index].Selected = true;
                    myListView3.Items[new_index + 1].Selected = false;
                }
                myListView3.Refresh();
            }
        }

        /// <summary>
        /// Same one-step move for the completed-uploads list.
        /// </summary>
        private void moveUpCompletedUpload()
        {
            ListView.SelectedIndexCollection sic = myListView9.SelectedIndices;

            if (sic.Count > 0 && sic[0] > 0)
            {
                for (int i = 0; i < sic.Count; i++)
                {
                    int new_index = sic[i] - 1;
                    uploadInstance item = completedUploadedList[new_index];
                    completedUploadedList.Insert(new_index + 2, item);
                    completedUploadedList.RemoveAt(new_index);
                    myListView9.Items[new_index].Selected = true;
                    myListView9.Items[new_index + 1].Selected = false;
                }
                myListView9.Refresh();
            }
        }

        /// <summary>
        /// Same one-step move for accounts, but two lists change together. accountInstanceList
        /// holds the accounts and accountInstanceItem holds the row for each, and the two must stay
        /// index-aligned.
        /// </summary>
        private void moveUpLogin()
        {
            ListView.SelectedIndexCollection sic = myListView1.SelectedIndices;

            if (sic.Count > 0 && sic[0] > 0)
            {
                for (int i = 0; i < sic.Count; i++)
                {
                    int new_index = sic[i] - 1;
                    accountInstance item = accountInstanceList[new_index];
                    ListViewItem item2 = accountInstanceItem[new_index];
                    // Both lists get the same insert and the same removal, so index i still pairs
                    // an account with its row.
                    accountInstanceList.Insert(new_index + 2, item);
                    accountInstanceItem.Insert(new_index + 2, item2);
                    accountInstanceList.RemoveAt(new_index);
                    accountInstanceItem.RemoveAt(new_index);
                    myListView1.Items[new_index].Selected = true;
                    myListView1.Items[new_index + 1].Selected = false;
                }
                myListView1.Refresh();
            }
        }


        /// <summary>
        /// Same one-step move for the delete-job list.
        /// </summary>
        private void moveUpDelete()
        {
            ListView.SelectedIndexCollection sic = myListView11.SelectedIndices;

            if (sic.Count > 0 && sic[0] > 0)
            {
                for (int i = 0; i < sic.Count; i++)
                {
                    int new_index = sic[i] - 1;
                    deleteInstance item = virtualDeleteItemList[new_index];
                    virtualDeleteItemList.Insert(new_index + 2, item);
                    virtualDeleteItemList.RemoveAt(new_index);
                    myListView11.Items[new_index].Selected = true;
                    myListView11.Items[new_index + 1].Selected = false;
                }
                myListView11.Refresh();
            }
        }



        /// <summary>
        /// Chooses the list by focus. When none of the five lists has the focus, the command does
        /// nothing.
        /// </summary>
        private void moveUpItems()
        {
            if (myListView5.Focused)
            {
                moveUpDownload();
            }
            else if (myListView3.Focused)
            {
                moveUpUpload();
            }
            else if (myListView9.Focused)
            {
                moveUpCompletedUpload();
            }
            else if (myListView1.Focused)
            {
                moveUpLogin();
            }
            else if (myListView11.Focused)
            {
                moveUpDelete();
            }
        }


        /// <summary>
        /// Moves the selected downloads to the top while keeping their relative order: the i-th
        /// selected item goes from old_index to row i. Nothing moves if the first selected row is
        /// already at 0, even if lower rows are selected. Example: [A,B,C,D] with B and D selected
        /// becomes [B,A,C,D] and then [B,D,A,C].
        /// </summary>
        private void moveTopDownload()
        {
            ListView.SelectedIndexCollection sic = myListView5.SelectedIndices;

            // Each step selects one row and deselects another, so the selection keeps this size
            // from step to step.
            int count = sic.Count;

            if (sic.Count > 0 && sic[0] > 0)
            {

                int new_index = 0;
                for (int i = 0; i < count; i++)
                {
                    int old_index = sic[i];
                    downloadInstance item = virtualDownloadItemList[old_index];
                    virtualDownloadItemList.Insert(new_index, item);
                    // new_index is always above old_index here, since sic[0] is at least 1. The
                    // insert therefore pushed the item's old copy down to old_index + 1.
                    virtualDownloadItemList.RemoveAt(old_index + 1);
                    // After this pair of changes, rows 0..i and the original rows not yet moved
                    // are selected. So on the next pass sic[i+1] still gives the next original
                    // index; in the example, {1,3} becomes {0,3}.
                    myListView5.Items[new_index].Selected = true;
                    myListView5.Items[old_index].Selected = false;
                    new_index++;
                }
                myListView5.Refresh();
            }
        }

        /// <summary>
        /// Same move-to-top for the upload queue. The trace in moveTopDownload applies unchanged.
        /// </summary>
        private void moveTopUpload()
        {
            ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;

            int count = sic.Count;

            if (sic.Count > 0 && sic[0] > 0)
            {
                int new_index = 0;

                for (int i = 0; i < count; i++)
                {
                    int old_index = sic[i];
                    uploadInstance item = virtualUploadItemList[old_index];
                    virtualUploadItemList.Insert(new_index, item);
                    virtualUploadItemList.RemoveAt(old_index + 1);
                    myListView3.Items[new_index].Selected = true;
                    myListView3.Items[old_index].Selected = false;
                    new_index++;
                }
                myListView3.Refresh();
            }
        }

        /// <summary>
        /// Same move-to-top for the completed-uploads list.
        /// </summary>
        private void moveTopCompletedUpload()
        {
            ListView.SelectedIndexCollection sic = myListView9.SelectedIndices;

            int count = sic.Count;

            if (sic.Count > 0 && sic[0] > 0)
            {
                int new_index = 0;

                for (int i = 0; i < count; i++)
                {
                    int old_index = sic[i];
                    uploadInstance item = completedUploadedList[old_index];
                    completedUploadedList.Insert(new_index, item);
                    completedUploadedList.RemoveAt(old_index + 1);
                    myListView9.Items[new_index].Selected = true;
                    myListView9.Items[old_index].Selected = false;
                    new_index++;
                }
                myListView9.Refresh();
            }
        }

        /// <summary>
        /// Same move-to-top for accounts, with accountInstanceList and accountInstanceItem kept
        /// index-aligned.
        /// </summary>
        private void moveTopLogin()
        {
            ListView.SelectedIndexCollection sic = myListView1.SelectedIndices;

            int count = sic.Count;

            if (sic.Count > 0 && sic[0] > 0)
            {
                int new_index = 0;

                for (int i = 0; i < count; i++)
                {
                    int old_index = sic[i];
                    accountInstance item = accountInstanceList[old_index];
                    ListViewItem item2 = accountInstanceItem[old_index];
                    accountInstanceList.Insert(new_index, item);
                    // The row list gets the same insert and removal as the account list, so the
                    // pairs stay together.
                    accountInstanceItem.Insert(new_index, item2);
                    accountInstanceList.RemoveAt(old_index + 1);
                    accountInstanceItem.RemoveAt(old_index + 1);
                    myListView1.Items[new_index].Selected = true;
                    myListView1.Items[old_index].Selected = false;
                    new_index++;
                }
                myListView1.Refresh();
            }
        }


        /// <summary>
        /// Same move-to-top for the delete-job list.
        /// </summary>
        private void moveTopDelete()
        {
            ListView.SelectedIndexCollection sic = myListView11.SelectedIndices;

            int count = sic.Count;

            if (sic.Count > 0 && sic[0] > 0)
            {
                int new_index = 0;

                for (int i = 0; i < count; i++)
                {
                    int old_index = sic[i];
                    deleteInstance item = virtualDeleteItemList[old_index];
                    virtualDeleteItemList.Insert(new_index, item);
                    virtualDeleteItemList.RemoveAt(old_index + 1);
                    myListView11.Items[new_index].Selected = true;
                    myListView11.Items[old_index].Selected = false;
                    new_index++;
                }
                myListView11.Refresh();
            }
        }



        /// <summary>
        /// Chooses the list by focus. With no matching list focused, nothing moves.
        /// </summary>
        private void moveTopItems()
        {
            if (myListView5.Focused)
            {
                moveTopDownload();
            }
            else if (myListView3.Focused)
            {
                moveTopUpload();
            }
            else if (myListView9.Focused)
            {
                moveTopCompletedUpload();
            }
            else if (myListView1.Focused)
            {
                moveTopLogin();
            }
            else if (myListView11.Focused)
            {
                moveTopDelete();
            }
        }

        /// <summary>
        /// Moves each selected download one row down, starting at the lowest selected row and
        /// working upward. Nothing moves if the lowest selected row is already last. Example: in
        /// [A,B,C] with B selected, B is inserted at 3, giving [A,B,C,B], and then removed at 1,
        /// leaving [A,C,B].
        /// </summary>
        private void moveDownDownload()
        {
            ListView.SelectedIndexCollection sic = myListView5.SelectedIndices;

            if (sic.Count > 0 && sic[sic.Count - 1] < virtualDownloadItemList.Count - 1)
            {
                // Working upward means each step changes only rows at or below the current one, so
                // earlier entries of sic still name unmoved items. Example: selection {0,1} in
                // [A,B,C] first becomes {0,2}, then {1,2}, and the list ends as [C,A,B].
                for (int i = sic.Count - 1; i >= 0; i--)
                {
                    int index = sic[i];
                    downloadInstance item = virtualDownloadItemList[index];
                    // index + 2 is the slot after the row below, counted before the removal shifts
                    // everything up by one.
                    virtualDownloadItemList.Insert(index + 2, item);
                    virtualDownloadItemList.RemoveAt(index);

                    // The row at index now holds the item that was below, so the selection moves
                    // down with the moved item.
                    myListView5.Items[index].Selected = false;
                    myListView5.Items[index + 1].Selected = true;
                }
                myListView5.Refresh();
            }
        }

        /// <summary>
        /// Same one-step move down for the upload queue. The trace in moveDownDownload applies
        /// unchanged.
        /// </summary>
        private void moveDownUpload()
        {
            ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;

            if (sic.Count > 0 && sic[sic.Count - 1] < virtualUploadItemList.Count - 1)
            {
                for (int i = sic.Count - 1; i >= 0; i--)
                {
                    int index = sic[i];
                    uploadInstance item = virtualUploadItemList[index];
                    virtualUploadItemList.Insert(index + 2, item);
                    virtualUploadItemList.RemoveAt(index);

                    myListView3.Items[index].Selected = false;
                    myListView3.Items[index + 1].Selected = true;
                }
                myListView3.Refresh();
            }

        }

        /// <summary>
        /// Same one-step move down for the completed-uploads list.
        /// </summary>
        private void moveDownCompletedUpload()
        {
            ListView.SelectedIndexCollection sic = myListView9.SelectedIndices;

            if (sic.Count > 0 && sic[sic.Count - 1] < completedUploadedList.Count - 1)
            {
                for (int i = sic.Count - 1; i >= 0; i--)
                {
                    int index = sic[i];
                    uploadInstance item = completedUploadedList[index];
                    completedUploadedList.Insert(index + 2, item);
                    completedUploadedList.RemoveAt(index);

                    myListView9.Items[index].Selected = false;
                    myListView9.Items[index + 1].Selected = true;
                }
                myListView9.Refresh();

            }
        }

        /// <summary>
        /// Same one-step move down for accounts, with the account list and the row list moved in
        /// lockstep.
        /// </summary>
        private void moveDownLogin()
        {
            ListView.SelectedIndexCollection sic = myListView1.SelectedIndices;

            if (sic.Count > 0 && sic[sic.Count - 1] < accountInstanceList.Count - 1)
            {
                for (int i = sic.Count - 1; i >= 0; i--)
                {
                    int index = sic[i];
                    accountInstance item = accountInstanceList[index];
                    ListViewItem item2 = accountInstanceItem[index];
                    accountInstanceList.Insert(index + 2, item);
                    // The row list gets the same insert and removal as the account list, so both
                    // stay index-aligned.
                    accountInstanceItem.Insert(index + 2, item2);
                    accountInstanceList.RemoveAt(index);
                    accountInstanceItem.RemoveAt(index);

                    myListView1.Items[index].Selected = false;
                    myListView1.Items[index + 1].Selected = true;
                }
                myListView1.Refresh();

            }
        }

        /// <summary>
        /// Same one-step move down for the delete-job list.
        /// </summary>
        private void moveDownDelete()
        {
            ListView.SelectedIndexCollection sic = myListView11.SelectedIndices;

            if (sic.Count > 0 && sic[sic.Count - 1] < virtualDeleteItemList.Count - 1)
            {
                for (int i = sic.Count - 1; i >= 0; i--)
                {
                    int index = sic[i];
                    deleteInstance item = virtualDeleteItemList[index];
                    virtualDeleteItemList.Insert(index + 2, item);
                    virtualDeleteItemList.RemoveAt(index);

                    myListView11.Items[index].Selected = false;
                    myListView11.Items[index + 1].Selected = true;
                }
                myListView11.Refresh();

            }
        }

        /// <summary>
        /// Chooses the list by focus. With no matching list focused, nothing moves.
        /// </summary>
        private void moveDownItems()
        {
            if (myListView5.Focused)
            {
                moveDownDownload();
            }
            else if (myListView3.Focused)
            {
                moveDownUpload();
            }
            else if (myListView9.Focused)
            {
                moveDownCompletedUpload();
            }
            else if (myListView1.Focused)
            {
                moveDownLogin();
            }
            else if (myListView11.Focused)
            {
                moveDownDelete();
            }
        }

        /// <summary>
        /// Moves the selected downloads to the bottom while keeping their relative order, starting
        /// from the lowest selected row. Nothing moves if the lowest selected row is already last.
        /// </summary>
        private void moveBottomDownload()
        {
            ListView.SelectedIndexCollection sic = myListView5.SelectedIndices;
            // Each step deselects one row and selects another, so the selection keeps this size
            // across the loop.
            int count = sic.Count;

            if (sic.Count > 0 && sic[sic.Count - 1] < virtualDownloadItemList.Count - 1)
            {
                int movedCount = 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    int old_index = sic[i];
                    downloadInstance item = virtualDownloadItemList[old_index];
                    // movedCount counts the items already sent down, so each one is inserted just
                    // above them. Example: in a list of 6 with selection 1 and 3, item 3 is
                    // inserted at 6 and removed at 3, ending at 5. Item 1 is then inserted at 5
                    // and removed at 1, so the final order places old 1 at 4 and old 3 at 5.
                    virtualDownloadItemList.Insert(virtualDownloadItemList.Count - movedCount, item);
                    virtualDownloadItemList.RemoveAt(old_index);
                    // old_index now holds the item that slid up into it, so its row is deselected.
                    myListView5.Items[old_index].Selected = false;
                    // The count here is taken after the removal, so Count - 1 - movedCount is the
                    // row the item now occupies.
                    myListView5.Items[virtualDownloadItemList.Count - 1 - movedCount].Selected = true;
                    movedCount++;
                }
                myListView5.Refresh();
            }
        }

        /// <summary>
        /// Same move-to-bottom for the upload queue. The six-item trace in moveBottomDownload
        /// applies unchanged.
        /// </summary>
        private void moveBottomUpload()
        {
            ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;
            int count = sic.Count;

            if (sic.Count > 0 && sic[sic.Count - 1] < virtualUploadItemList.Count - 1)
            {
                int movedCount = 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    int old_index = sic[i];
                    uploadInstance item = virtualUploadItemList[old_index];
                    virtualUploadItemList.Insert(virtualUploadItemList.Count - movedCount, item);
                    virtualUploadItemList.RemoveAt(old_index);
                    myListView3.Items[old_index].Selected = false;
                    myListView3.Items[virtualUploadItemList.Count - 1 - movedCount].Selected = true;
                    movedCount++;
                }
                myListView3.Refresh();
            }
        }


        /// <summary>
        /// Same move-to-bottom for the completed-uploads list.
        /// </summary>
        private void moveBottomCompletedUpload()
        {
            ListView.SelectedIndexCollection sic = myListView9.SelectedIndices;
            int count = sic.Count;

            if (sic.Count > 0 && sic[sic.Count - 1] < completedUploadedList.Count - 1)
            {
                int movedCount = 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    int old_index = sic[i];
                    uploadInstance item = completedUploadedList[old_index];
                    completedUploadedList.Insert(completedUploadedList.Count - movedCount, item);
                    completedUploadedList.RemoveAt(old_index);
                    myListView9.Items[old_index].Selected = false;
                    myListView9.Items[completedUploadedList.Count - 1 - movedCount].Selected = true;
                    movedCount++;
                }
                myListView9.Refresh();
            }
        }

        /// <summary>
        /// Same move-to-bottom for accounts. The account list and the row list are inserted into
        /// and removed from at the same positions.
        /// </summary>
        private void moveBottomLogin()
        {
            ListView.SelectedIndexCollection sic = myListView1.SelectedIndices;
            int count = sic.Count;

            if (sic.Count > 0 && sic[sic.Count - 1] < accountInstanceList.Count - 1)
            {
                int movedCount = 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    int old_index = sic[i];
                    accountInstance item = accountInstanceList[old_index];
                    ListViewItem item2 = accountInstanceItem[old_index];
                    accountInstanceList.Insert(accountInstanceList.Count - movedCount, item);
                    // accountInstanceItem has the same count as accountInstanceList, so both
                    // inserts target the same slot.
                    accountInstanceItem.Insert(accountInstanceItem.Count - movedCount, item2);
                    accountInstanceList.RemoveAt(old_index);
                    accountInstanceItem.RemoveAt(old_index);

                    myListView1.Items[old_index].Selected = false;
                    myListView1.Items[accountInstanceList.Count - 1 - movedCount].Selected = true;
                    movedCount++;
                }
                myListView1.Refresh();
            }
        }


        /// <summary>
        /// Same move-to-bottom for the delete-job list.
        /// </summary>
        private void moveBottomDelete()
        {
            ListView.SelectedIndexCollection sic = myListView11.SelectedIndices;
            int count = sic.Count;

            if (sic.Count > 0 && sic[sic.Count - 1] < virtualDeleteItemList.Count - 1)
            {
                int movedCount = 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    int old_index = sic[i];
                    deleteInstance item = virtualDeleteItemList[old_index];
                    virtualDeleteItemList.Insert(virtualDeleteItemList.Count - movedCount, item);
                    virtualDeleteItemList.RemoveAt(old_index);
                    myListView11.Items[old_index].Selected = false;
                    myListView11.Items[virtualDeleteItemList.Count - 1 - movedCount].Selected = true;
                    movedCount++;
                }
                myListView11.Refresh();
            }
        }

        /// <summary>
        /// Chooses the list by focus. With no matching list focused, nothing moves.
        /// </summary>
        private void moveBottomItems()
        {
            if (myListView5.Focused)
            {
                moveBottomDownload();
            }
            else if (myListView3.Focused)
            {
                moveBottomUpload();
            }
            else if (myListView9.Focused)
            {
                moveBottomCompletedUpload();
            }
            else if (myListView1.Focused)
            {
                moveBottomLogin();
            }
            else if (myListView11.Focused)
            {
                moveBottomDelete();
            }
        }

        /// <summary>
        /// Opens the settings dialog with the current config and its path. Only OK replaces _config
        /// with the dialog's result; any other answer keeps the old config.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            settingGUI sg = new settingGUI();
            sg.setCurrentConfig(_config, configPath);
            if (sg.ShowDialog() == DialogResult.OK)
            {
                _config = sg.getUpdateConfig();
            }
        }

        /// <summary>
        /// Copies the selected rows of the focused log pane as text, one line per row: first
        /// column, a space, second column, then CRLF. The log read is that of the first selected
        /// row in the matching job list. If that list has no selection, the clipboard is left
        /// unchanged.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (myListView2.Focused)
            {
                ListView.SelectedIndexCollection sic = myListView2.SelectedIndices;
                // Without a selected account there is no log to read, so the method returns before
                // touching the clipboard.
                if (myListView1.SelectedIndices.Count == 0)
                {
                    return;
                }
                // Only the first selected account counts, even when several are selected.
                int accountListIndex = myListView1.SelectedIndices[0];
                string copyString = "";


                for (int i = 0; i < sic.Count; i++)
                {
                    int itemIndex = sic[i];
                    // Example: a log row with columns X and Y adds the line "X Y" plus CRLF. With
                    // no log rows selected the copied text is empty.
                    copyString += accountInstanceList[accountListIndex].EventLog[itemIndex].Text + " " + accountInstanceList[accountListIndex].EventLog[itemIndex].SubItems[1].Text + "\r\n";
                }

                // With false, the text is put on the clipboard without being kept after the
                // program exits.
                Clipboard.SetDataObject(copyString, false);

            }
            else if (myListView4.Focused)
            {
                // Same copy for the upload log, read from the first selected upload job.
                ListView.SelectedIndexCollection sic = myListView4.SelectedIndices;
                if (myListView3.SelectedIndices.Count == 0)
                {
                    return;
                }
                int listIndex = myListView3.SelectedIndices[0];
                string copyString = "";


                for (int i = 0; i < sic.Count; i++)
                {
                    int itemIndex = sic[i];
                    copyString += virtualUploadItemList[listIndex].EventLog[itemIndex].Text + " " + virtualUploadItemList[listIndex].EventLog[itemIndex].SubItems[1].Text + "\r\n";
                }

                Clipboard.SetDataObject(copyString, false);

            }
            else if (myListView6.Focused)
            {
                // Same copy for the download log, read from the first selected download job.
                ListView.SelectedIndexCollection sic = myListView6.SelectedIndices;
                if (myListView5.SelectedIndices.Count == 0)
                {
                    return;
                }
                int listIndex = myListView5.SelectedIndices[0];
                string copyString = "";


                for (int i = 0; i < sic.Count; i++)
                {
                    int itemIndex = sic[i];
                    copyString += virtualDownloadItemList[listIndex].EventLog[itemIndex].Text + " " + virtualDownloadItemList[listIndex].EventLog[itemIndex].SubItems[1].Text + "\r\n";
                }

                Clipboard.SetDataObject(copyString, false);
            }
            else if (myListView8.Focused)
            {
                // The manage log and the delete log have their own copy routines.
                copyManageLog();
            }
            else if (myListView12.Focused)
            {
                copyDeleteLog();
            }
        }

        /// <summary>
        /// Clears the log of the focused pane. For the account, upload and download logs, the job
        /// whose log is shown is given by list1Index, list3Index or list5Index; -1 means no job is
        /// shown and nothing is cleared.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myListView2.Focused)
            {
                // With no row selected there is no log to clear.
                if (list1Index == -1)
                {
                    return;
                }
                // The view is emptied first, then the account's own messages, then the cached row
                // list is replaced. At no point does the pane list rows of a log that has already
                // been emptied.
                myListView2.VirtualListSize = 0;
                accountInstanceList[list1Index].clearLogMessages();
                accountLoginLogItem = new List<ListViewItem>();
            }
            else if (myListView4.Focused)
            {
                if (list3Index == -1)
                {
                    return;
                }
                myListView4.VirtualListSize = 0;
                virtualUploadItemList[list3Index].clearLogMessages();
                uploadLogItem = new List<ListViewItem>();
            }
            else if (myListView6.Focused)
            {
                // With no job selected there is no log to clear.
                if (list5Index == -1)
                {
                    return;
                }
                myListView6.VirtualListSize = 0;
                virtualDownloadItemList[list5Index].clearLogMessages();
                downloadLogItem = new List<ListViewItem>();
            }
            else if (myListView8.Focused)
            {
                // The manage log and delete log are cleared by their own routines, with no index
                // check here.
                clearLogMessages();
            }
            else if (myListView12.Focused)
            {
                clearDeleteLog();
            }
        }

        /// <summary>
        /// Selects every row of the focused log pane, one row per entry in the shown job's
        /// EventLog. With no job shown (index -1), nothing is selected.
        /// </summary>
        private void selectallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myListView2.Focused)
            {
                if (list1Index == -1)
                {
                    return;
                }
                // The row count comes from the account's EventLog, so the pane has to list exactly
                // those entries for the indices to exist.
                for (int i = 0; i < accountInstanceList[list1Index].EventLog.Count; i++)
                {
                    myListView2.Items[i].Selected = true;
                }
            }
            else if (myListView4.Focused)
            {
                if (list3Index == -1)
                {
                    return;
                }
                for (int i = 0; i < virtualUploadItemList[list3Index].EventLog.Count; i++)
                {
                    myListView4.Items[i].Selected = true;
                }
            }
            else if (myListView6.Focused)
            {
                if (list5Index == -1)
                {
                    return;
                }
                for (int i = 0; i < virtualDownloadItemList[list5Index].EventLog.Count; i++)
                {
                    myListView6.Items[i].Selected = true;
                }
            }
            else if (myListView8.Focused)
            {
                // The manage log uses its own select-all routine.
                selectAllManageLog();
            }
            else if (myListView12.Focused)
            {
                // The delete log follows list11Index, the delete job whose log is shown.
                if (list11Index == -1)
                {
                    return;
                }
                for (int i = 0; i < virtualDeleteItemList[list11Index].EventLog.Count; i++)
                {
                    myListView12.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// The context-menu handlers from here on forward to the job commands. Of these, removeJob
        /// asks for confirmation first.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startJob();
        }

        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reStartJob();
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopJob();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeJob();
        }

        /// <summary>
        /// Opens the upload form from the upload list and the download form from the download list.
        /// Other lists get nothing.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myListView3.Focused)
            {
                showUploadForm();
            }
            else if (myListView5.Focused)
            {
                showDownloadForm();
            }
        }

        private void moveupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            moveUpItems();
        }

        private void movedownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            moveDownItems();
        }

        /// <summary>
        /// Selects every job row in the focused upload or download list. The row count is the
        /// backing list's count.
        /// </summary>
        private void selectallToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (myListView3.Focused)
            {
                for (int i = 0; i < virtualUploadItemList.Count; i++)
                {
                    myListView3.Items[i].Selected = true;
                }
            }
            else if (myListView5.Focused)
            {
                for (int i = 0; i < virtualDownloadItemList.Count; i++)
                {
                    myListView5.Items[i].Selected = true;
                }
            }
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showProperties();
        }

        /// <summary>
        /// Removes only completed jobs, after a confirmation.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            removeCompletedJob();
        }

        /// <summary>
        /// The four copy items differ in two switches: Url or RealUrl, and whether the file name is
        /// appended.
        /// </summary>
        private void addressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyAddressAndFileName(false);
        }

        private void addressPlusNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyAddressAndFileName(true);
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            copyRealAddress(false);
        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            copyRealAddress(true);
        }

        /// <summary>
        /// Copies one line per selected upload or download job: its Url, then "|" and FileName when
        /// copyFileName is true, then CRLF. Example: Url u and FileName f give "u|f\r\n" with the
        /// name and "u\r\n" without it. Other lists copy nothing.
        /// </summary>
        private void copyAddressAndFileName(bool copyFileName)
        {
            if (myListView3.Focused)
            {
                ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < sic.Count; i++)
                {
                    int index = sic[i];
                    sb.Append(virtualUploadItemList[index].Url);

                    if (copyFileName)
                    {
                        sb.Append("|" + virtualUploadItemList[index].FileName);
                    }

                    sb.Append("\r\n");
                }

                Clipboard.SetDataObject(sb.ToString(), false);
            }
            else if (myListView5.Focused)
            {
                ListView.SelectedIndexCollection sic = myListView5.SelectedIndices;

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < sic.Count; i++)
                {
                    int index = sic[i];
                    sb.Append(virtualDownloadItemList[index].Url);

                    if (copyFileName)
                    {
                        sb.Append("|" + virtualDownloadItemList[index].FileName);
                    }

                    sb.Append("\r\n");
                }

                Clipboard.SetDataObject(sb.ToString(), false);
            }
        }

        /// <summary>
        /// Works like copyAddressAndFileName but takes RealUrl and handles only the upload list.
        /// With the download list focused, nothing is copied.
        /// </summary>
        private void copyRealAddress(bool copyFileName)
        {
            if (myListView3.Focused)
            {
                ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < sic.Count; i++)
                {
                    int index = sic[i];
                    sb.Append(virtualUploadItemList[index].RealUrl);

                    if (copyFileName)
                    {
                        sb.Append("|" + virtualUploadItemList[index].FileName);
                    }

                    sb.Append("\r\n");
                }

                Clipboard.SetDataObject(sb.ToString(), false);
            }
        }


        /// <summary>
        /// Opens the edit dialog for the selected upload or download jobs. If any selected job is
        /// waiting to start or working, a warning appears and the dialog does not open, even for
        /// the other jobs. Edited jobs come back as a list, and each one replaces the entry
        /// carrying the same InstanceID.
        /// </summary>
        private void showProperties()
        {

            if (myListView3.Focused)//上傳列表的右鍵選單
            {
                List<uploadInstance> _uploadList = new List<uploadInstance>();
                ListView.SelectedIndexCollection sic = myListView3.SelectedIndices;
                for (int i = 0; i < sic.Count; i++)
                {
                    int index = sic[i];
                    if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WAITING_FOR_START || virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WORKING)
                    {
                        MessageBox.Show("請先停止工作再編輯內容", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _uploadList.Add(virtualUploadItemList[index]);
                }

                // The dialog gets its own list holding the same account objects. Adding to or
                // removing from that list does not change accountInstanceList.
                List<accountInstance> accountList = new List<accountInstance>();
                for (int i = 0; i < this.accountInstanceList.Count; i++)
                {
                    accountList.Add(this.accountInstanceList[i]);
                }

                _newUploadGUI.setAccountInstance(accountList);


                // The same dialog object is reused on every call, so the mode and the jobs are set
                // afresh each time before it is shown.
                _newUploadGUI.setMode(false);
                _newUploadGUI.setUploadInstance(_uploadList);
                // Nothing in the queue changes unless the dialog returns OK.
                if (_newUploadGUI.ShowDialog() == DialogResult.OK)
                {
                    List<uploadInstance> updateList = _newUploadGUI.getUpdateUploadList();
                    foreach (uploadInstance item in updateList)
                    {
                        // The lookup uses InstanceID, not the selected index, so each returned job
                        // replaces the entry with its own ID wherever that entry sits.
                        int index = findIndexInUploadList(item.InstanceID);
                        virtualUploadItemList[index] = item;
                    }

                }
            }
            else if (myListView5.Focused)//下載列表的右鍵選單
            {
                List<downloadInstance> _downloadList = new List<downloadInstance>();
                ListView.SelectedIndexCollection sic = myListView5.SelectedIndices;
                for (int i = 0; i < sic.Count; i++)
                {
                    int index = sic[i];
                    if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WAITING_FOR_START || virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WORKING)
                    {
                        MessageBox.Show("請先停止工作再編輯內容", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _downloadList.Add(virtualDownloadItemList[index]);
                }

                // Unlike the upload branch, the download dialog is given no account list.
                _newDownloadGUI.setMode(false);
                _newDownloadGUI.setDownloadInstance(_downloadList);
                if (_newDownloadGUI.ShowDialog() == DialogResult.OK)
                {
                    List<downloadInstance> updateList = _newDownloadGUI.getUpdateDownloadList();
                    foreach (downloadInstance item in updateList)
                    {
                        int index = findIndexInDownloadList(item.InstanceID);
                        virtualDownloadItemList[index] = item;
                    }

                }
            }

        }

        /// <summary>
        /// Double-clicking a download toggles its state. A forbidden or failed job goes to
        /// WAITING_FOR_START, a waiting job becomes FORBIDDEN, and a working job gets a stop
        /// request. Completed jobs and any other state are left alone. The first selected row is
        /// taken as the clicked one.
        /// </summary>
        private void myListView5_DoubleClick(object sender, EventArgs e)
        {
            int index = myListView5.SelectedIndices[0];

            if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.FORBIDDEN || virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.ERROR)
            {
                virtualDownloadItemList[index].Status = (int)downloadInstance.STATE.WAITING_FOR_START;
            }
            else if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WAITING_FOR_START)
            {
                virtualDownloadItemList[index].Status = (int)downloadInstance.STATE.FORBIDDEN;
            }
            else if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WORKING)             //如果狀態是下載中
            {
                // A worker thread is matched to the job by its Name equalling the job's Url.
                // downloadWorkerThreadList and _downloadWorkerList share indices, so the stop
                // request goes to the worker at the same position; every thread with that name is
                // asked to stop.
                for (int i = 0; i < downloadWorkerThreadList.Count; i++)                //停止工作
                {
                    if (downloadWorkerThreadList[i].Name == virtualDownloadItemList[index].Url)
                    {
                        _downloadWorkerList[i].requestStop();
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle for uploads. A working upload is stopped through the upload worker list.
        /// </summary>
        private void myListView3_DoubleClick(object sender, EventArgs e)
        {
            int index = myListView3.SelectedIndices[0];

            if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.FORBIDDEN || virtualUploadItemList[index].Status == (int)uploadInstance.STATE.ERROR)
            {
                virtualUploadItemList[index].Status = (int)uploadInstance.STATE.WAITING_FOR_START;
            }
            else if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WAITING_FOR_START)
            {
                virtualUploadItemList[index].Status = (int)uploadInstance.STATE.FORBIDDEN;
            }
            else if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WORKING) //如果狀態是上傳中
            {
                // Upload threads are matched by the job's FilePath rather than its Url, again
                // pairing thread and worker by index.
                for (int i = 0; i < uploadWorkerThreadList.Count; i++)                          //停止工作
                {
                    if (uploadWorkerThreadList[i].Name == virtualUploadItemList[index].FilePath)
                    {
                        _uploadWorkerList[i].requestStop();
                    }
                }
            }
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hideOrShow();
        }

        /// <summary>
        /// Only a left click on the tray icon toggles the window. Other buttons are ignored here.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                hideOrShow();
            }
        }

        /// <summary>
        /// Toggles the window between hidden and shown, keeping the hide flag in step. A window
        /// that was hidden while minimized or maximized is restored to its last normal or maximized state.
        /// </summary>
        private void hideOrShow()
        {
            // The hide flag, not Visible, decides the direction. mainGUI_Resize also sets it when
            // the window is minimized.
            if (!hide)
            {
                // Mono reports a window that the window manager maximized as Normal; its size tells,
                // and hiding it drops the maximized state, which Show then has to set again.
                if (Bounds.Contains(Screen.FromControl(this).WorkingArea))
                    prevState = FormWindowState.Maximized;
                ((Form)this).Hide();
                hide = true;
            }
            else
            {
                ((Form)this).Show();
                hide = false;
                // The saved state is put back only if the window is still minimized after Show or
                // was recorded as maximized. Example: a window hidden while maximized has
                // prevState Maximized, which is set again here.
                if (WindowState == FormWindowState.Minimized || prevState == FormWindowState.Maximized)
                {
                    WindowState = prevState;
                }
            }
        }

        /// <summary>
        /// Minimizing hides the window so that only the tray icon remains. Any other state is
        /// remembered in prevState, which hideOrShow uses to restore the window. A hidden window
        /// is left alone: Mono raises Resize, still minimized, while hideOrShow shows it again.
        /// </summary>
        private void mainGUI_Resize(object sender, EventArgs e)
        {
            if (hide)
                return;
            // Minimizing hides the window and sets the flag that hideOrShow reads, so the next
            // tray click shows the window again.
            if (WindowState == FormWindowState.Minimized)
            {
                ((Form)this).Hide();
                hide = true;
            }
            else
            {
                // Normal and Maximized are both remembered, so the next show can return to them.
                prevState = WindowState;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The two start-all items share one routine, and the two stop-all items share another.
        /// </summary>
        private void startallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startAllJob();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            startAllJob();
        }

        private void stopallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopAllJob();
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            stopAllJob();
        }

        /// <summary>
        /// Sets every job in the focused download or upload list that is not already waiting,
        /// working or completed to WAITING_FOR_START. Example: statuses [ERROR, WORKING, FORBIDDEN,
        /// COMPLETED] become [WAITING_FOR_START, WORKING, WAITING_FOR_START, COMPLETED]. Other
        /// lists are ignored.
        /// </summary>
        private void startAllJob()
        {
            if (myListView5.Focused)
            {
                for (int i = 0; i < virtualDownloadItemList.Count; i++)
                {
                    if (virtualDownloadItemList[i].Status != (int)downloadInstance.STATE.WAITING_FOR_START &&
                        virtualDownloadItemList[i].Status != (int)downloadInstance.STATE.WORKING &&
                        virtualDownloadItemList[i].Status != (int)downloadInstance.STATE.COMPLETED)
                        virtualDownloadItemList[i].Status = (int)downloadInstance.STATE.WAITING_FOR_START;
                }
            }
            else if (myListView3.Focused)
            {
                for (int i = 0; i < virtualUploadItemList.Count; i++)
                {
                    if (virtualUploadItemList[i].Status != (int)uploadInstance.STATE.WAITING_FOR_START &&
                        virtualUploadItemList[i].Status != (int)uploadInstance.STATE.WORKING &&
                        virtualUploadItemList[i].Status != (int)uploadInstance.STATE.COMPLETED)
                        virtualUploadItemList[i].Status = (int)uploadInstance.STATE.WAITING_FOR_START;
                }
            }
        }


    }
}

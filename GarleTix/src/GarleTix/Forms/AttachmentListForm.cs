/*
 * Lists the attachments being uploaded, one row each, above a total progress bar, for upload code
 * running on other threads. AddDataRow adds rows. UpdataDataRow finds a row by the hash-code text
 * kept in its Tag. The static ThisAddIn event removes finished rows by display name. Updates pass
 * through OnUi to reach the window's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BralaRa.NetControls.Contols;
using MelbeNex;

namespace GarleTix.Forms
{
    /// <summary>
    /// "等待上传"窗口：正在上传的附件列表（按附件的 HashCode 找行）和总进度。更新可从上传线程调用；
    /// 上传完成的附件（ThisAddIn.FireToAttachmentListForm）从列表中删除。
    /// </summary>
    public class AttachmentListForm : Form
    {
        private readonly ListViewEx listView;
        private readonly ProgressBar mainProgressBar;
        private readonly Label mainProgressLabel;
        /// <summary>
        /// Next index passed to ListViewEx.AddItem; it starts at 0 and rises by one for each added
        /// row.
        /// </summary>
        private int rowIndex;

        public AttachmentListForm()
        {
            this.Text = "等待上传";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            // the list scales itself with the font (475x308 at a 6x12 font); the total progress and the window follow it
            listView = new ListViewEx { Location = new Point(10, 10) };
            // With the 475x308 list at (10,10), the label sits at y=330. The bar is 375 wide and
            // starts at x=110, so it ends at the list's right edge, 485. The client area is
            // 495x370.
            mainProgressLabel = new Label { Location = new Point(10, listView.Bottom + 12), Size = new Size(100, 24), Text = "总进度 0%" };
            mainProgressBar = new ProgressBar { Location = new Point(110, listView.Bottom + 12), Size = new Size(listView.Width - 100, 20), Minimum = 0, Maximum = 100 };
            this.ClientSize = new Size(listView.Right + 10, listView.Bottom + 52);
            this.Controls.AddRange(new Control[] { listView, mainProgressLabel, mainProgressBar });

            ThisAddIn.FireToAttachmentListForm += ThisAddIn_FireToAttachmentListForm;
            // The event is static, so it is detached on close; otherwise it would keep this closed
            // form reachable and keep calling into it.
            this.FormClosed += (sender, e) => ThisAddIn.FireToAttachmentListForm -= ThisAddIn_FireToAttachmentListForm;
        }

        private void OnUi(Action action)
        {
            if (this.InvokeRequired)
            {
                // A window with no handle yet, or one already disposed, cannot take BeginInvoke,
                // so the action is dropped rather than queued.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(action);
                }
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 加一行：附件名、剩余时间或"等待上传"、进度、附件 HashCode、大小。
        /// </summary>
        public void AddDataRow(string displayName, string restTime, string progress, string attachmentHashCode, string size)
        {
            // Touches the list directly, without OnUi, so it must be called on the window's
            // thread.
            ListViewItemEx item = new ListViewItemEx();
            item.ImagePath = displayName;
            item.FileName = displayName;
            item.FileSize = size;
            // Convert.ToInt32 throws on non-numeric text and gives 0 for null.
            item.ProgressValue = Convert.ToInt32(progress);
            item.Speed = restTime;
            // The Tag holds the hash-code text that UpdataDataRow later passes to UpdataItem to
            // find this row.
            item.Tag = attachmentHashCode;
            item.CloseButtonVisible = false;
            listView.AddItem(rowIndex++, item);
        }

        public void InitAttachmentListForm(int percent)
        {
            UpdataMainProgressBar(percent);
        }

        public void UpdataDataRow(int attachmentHashCode, int progress, string restTime, string speed)
        {
            OnUi(() => listView.UpdataItem(attachmentHashCode.ToString(), progress, restTime, speed));
        }

        public void UpdataMainProgressBar(int percent)
        {
            OnUi(() =>
            {
                // Clamps to the bar's 0 to 100 range, which it would otherwise throw on: 130 shows
                // 100%, and -5 shows 0%.
                int value = Math.Max(0, Math.Min(100, percent));
                mainProgressBar.Value = value;
                mainProgressLabel.Text = "总进度 " + value + "%";
            });
        }

        private void ThisAddIn_FireToAttachmentListForm(object sender, EventArgs e)
        {
            EvritraAttachmentItem item = sender as EvritraAttachmentItem;
            if (item != null)
            {
                OnUi(() => listView.RemoveItemAtName(item.AttachmentDisplayName));
            }
        }
    }
}

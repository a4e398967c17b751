/*
 * Small always-on-top window that shows total upload progress in the lower-right corner of the
 * primary screen. StartStoryboard resets the bar and shows the window, UpdateProgressValue sets
 * the bar, and StopStoryboard hides the window. Each of them posts to the window's thread when
 * called from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarleTix.Forms
{
    /// <summary>
    /// 桌面上的上传总进度小窗口（Outlook 2007）。在界面线程上创建；方法可从上传线程调用，转到界面线程执行。
    /// </summary>
    public class DestopFrom : Form
    {
        private readonly ProgressBar progressBar;

        public DestopFrom()
        {
            this.Text = "Evritra 云附件上传";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(240, 40);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // With a 1920x1040 working area and a window Width of W, it goes to x = 1910 - W and y
            // = 1030 - Height, 10 pixels in from the corner.
            this.Location = new Point(area.Right - this.Width - 10, area.Bottom - this.Height - 10);

            progressBar = new ProgressBar { Location = new Point(10, 10), Size = new Size(220, 20), Minimum = 0, Maximum = 100 };
            this.Controls.Add(progressBar);
            this.FormClosing += (sender, e) =>
            {
                // A close by the user only hides the window, so StartStoryboard can show the same
                // object again.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            };
            // 句柄在创建它的界面线程上
            IntPtr handle = this.Handle;
        }

        private void OnUi(Action action)
        {
            if (this.InvokeRequired)
            {
                // Posts the action without waiting; the handle forced in the constructor gives
                // BeginInvoke a target.
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public void StartStoryboard()
        {
            OnUi(() =>
            {
                progressBar.Value = 0;
                this.Show();
            });
        }

        public void StopStoryboard()
        {
            OnUi(() => this.Hide());
        }

        public void UpdateProgressValue(int percent)
        {
            OnUi(() => progressBar.Value = Math.Max(0, Math.Min(100, percent)));
        }
    }
}

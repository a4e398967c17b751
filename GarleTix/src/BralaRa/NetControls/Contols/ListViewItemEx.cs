/*
 * A single row control for a task list, showing a file-type icon, the file name, its size, a
 * progress bar, a speed text and a cancel button. Each property setter writes the value straight
 * into a child control built by InitializeComponent, so the constructor must run before any of
 * them. Clicking the cancel button asks for confirmation and then calls the CancleOneTask delegate
 * with the row's FileName and the row itself. The mouse handlers swap the cancel button's
 * background image between its normal, hover and pressed states.
 */
using System;
using System.Windows.Forms;
using GarleTix;

namespace BralaRa.NetControls.Contols
{
    public partial class ListViewItemEx : UserControl
    {
        public ListViewItemEx()
        {
            InitializeComponent();
        }

        #region 属性
        private string _ImagePath;
        public string ImagePath
        {
            get { return _ImagePath; }
            set
            {
                _ImagePath = value;
                SetImagePath(_ImagePath);
            }
        }
        /// <summary>
        /// The extension is the text after the last '.', so "a.tar.gz" gives "gz". A name with no
        /// '.' gives index -1 + 1 = 0, so the whole name is used. A null name throws. The icon is
        /// loaded from BaseDirectory\Assets\icon\&lt;iconName&gt;, and a missing file makes the
        /// Bitmap constructor throw.
        /// </summary>
        private void SetImagePath(string picName)
        {
            var extension =
                picName.Substring(picName.LastIndexOf(".") + 1);
            var iconName = CommonConfigure.GetFolderIcon(extension);
            var path =
                System.IO.Path.Combine(
                    System.IO.Path.Combine(
                        System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets"), "icon"), iconName);
            var img = new System.Drawing.Bitmap(path);
            // The new image is assigned before the old one is disposed, so the PictureBox never
            // holds a disposed image.
            var old = ImageBox.Image;
            ImageBox.Image = img;
            if (old != null)
            {
                old.Dispose();
            }
        }

        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set
            {
                FileNameLB.Text = value;
                _FileName = value;
            }
        }

        private string _FileSize;
        public string FileSize
        {
            get { return _FileSize; }
            set
            {
                // The label shows the size in parentheses while the field keeps the raw value, so
                // "50.63MB" shows as "(50.63MB)" and the getter still returns "50.63MB".
                FileSizeLB.Text = "(" + value+")";
                _FileSize = value;
            }
        }

        private int _ProgressValue;
        public int ProgressValue
        {
            get { return _ProgressValue; }
            set
            {
               
                // Values are clamped to 0..100 before they reach the bar and the field, so 150 is
                // stored as 100 and -5 as 0.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 100)
                {
                    value = 100;
                }
                ProgressBar.Value = value;
                _ProgressValue = value;
            }
        }

        private string _Speed;
        public string Speed
        {
            get { return _Speed; }
            set
            {
                SpeedLB.Text = value;
                _Speed = value;
            }
        }

        /// <summary>
        /// Defaults to true to match the button, which is visible after InitializeComponent. The
        /// getter returns this field, not the button's own Visible state.
        /// </summary>
        private bool _CloseButtonVisible = true;

        public bool CloseButtonVisible
        {
            get { return _CloseButtonVisible; }
            set
            {
                _CloseButtonVisible = value;
                if (_CloseButtonVisible)
                {
                    CancleBtn.Visible = true;
                }
                else
                {
                    CancleBtn.Visible = false;
                }
            }
        }
        #endregion

        #region 事件

        public delegate void CancleOneTaskDelegate(string filename,object sender);
        /// <summary>
        /// This is a public delegate field, not an event, so assigning to it replaces any earlier
        /// handler.
        /// </summary>
        public CancleOneTaskDelegate CancleOneTask;

        /// <summary>
        /// The handler is called only when the user picks OK and a handler is set. It gets the last
        /// assigned FileName, which may still be null.
        /// </summary>
        private void CancleBtn_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("你确定要取消当前任务吗？", "提示", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                if (CancleOneTask != null)
                {
                    CancleOneTask(this.FileName, this);
                }
            }

        }

        private void CancleBtn_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage =
                global::GarleTix.Properties.Resources.ListViewCloseBtnBg_Press;

        }
        private void CancleBtn_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage =
                 global::GarleTix.Properties.Resources.ListViewCloseBtnBg_Hover;
        }

        private void CancleBtn_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage =
                global::GarleTix.Properties.Resources.ListViewCloseBtnBg_Normal;
        }

        /// <summary>
        /// On release the button goes back to the normal image even if the pointer is still over
        /// it.
        /// </summary>
        private void CancleBtn_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage =
               global::GarleTix.Properties.Resources.ListViewCloseBtnBg_Normal;
        }


        #endregion



    }
}

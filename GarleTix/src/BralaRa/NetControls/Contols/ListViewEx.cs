/*
 * A custom list control that stacks ListViewItemEx rows in a flow panel framed by four one-pixel
 * grey border panels, with a hidden vertical scroll bar that moves the panel. Callers add rows
 * under an integer key through AddItem, which records them in the ItemRows dictionary and grows
 * PanelHeight by ItemHeight for each row. The removal methods shrink a row in steps, then take it
 * out of both the panel and the dictionary and reduce PanelHeight again. UpdataItem finds a row by
 * file name or tag to set its progress and speed text. The scroll bar manager is created in OnLoad
 * and disposed when the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RalreRio.ScrollBarManager;
using System.Drawing;
using System.Threading;
using RalreRio.Win32.Const;

//span 控件的接收展示区   
namespace BralaRa.NetControls.Contols
{
    public partial class ListViewEx : UserControl
    {
        public int ItemHeight = 55; //改变ITEM高度
        int PanelOldHeight = 1;

        //从左到右依次放置
        public ListViewEx()
        {
            InitializeComponent();
            // The designer places the panel at y = 88; resetting it to the top lets it fill the
            // control from the first row.
            flowLayoutPanel1.Location = new Point(0, 0);
            ValidateHeight();
        }

        private RalreRio.ScrollBarManager.ScrollBarManager _listViewManager;
        private int _PanelHeight;
        private int _VScrollValue;

        protected override void OnLoad(EventArgs e)
        {
            // Built in OnLoad rather than the constructor, and the Disposed handler is attached
            // here too, so the manager exists whenever that handler runs.
            _listViewManager = new RalreRio.ScrollBarManager.ScrollBarManager(flowLayoutPanel1, SB.SB_HORZ);
            this.Disposed += new EventHandler(ListViewEx_Disposed);
            base.OnLoad(e);
        }

        protected void ListViewEx_Disposed(object sender, EventArgs e)
        {
            // Detaches itself before disposing the manager, so the handler does not run again for
            // this control.
            this.Disposed -= new EventHandler(this.ListViewEx_Disposed);
            this._listViewManager.Dispose();
        }

        public int PanelHeight
        {
            get { return _PanelHeight; }
            set { _PanelHeight = value; }
        }

        public int VScrollValue
        {
            get => _VScrollValue;
            set {
                // Assigning a value outside the scroll bar's Minimum..Maximum throws
                // ArgumentOutOfRangeException, which is swallowed; the stored value is kept
                // anyway, so VScrollValue can differ from the bar's real position.
                try
                {
                    vScrollBar1.Value = value;
                }
                catch (Exception)
                { }
                _VScrollValue = value;
            }
        }

        public void AddItem(int index, ListViewItemEx listViewItemEx)
        {
            listViewItemEx.Margin = new Padding(0, 0, 0, 0);
            flowLayoutPanel1.Controls.Add(listViewItemEx);
            // Dictionary.Add throws ArgumentException on a duplicate index; by then the row is
            // already in the panel, and PanelHeight is not increased.
            ItemRows.Add(index, listViewItemEx);
            // PanelHeight grows by ItemHeight per added row, e.g. three rows at the default 55
            // give 165, whatever each row's real Height is.
            PanelHeight += ItemHeight;
            ValidateHeight();
        }

        //增加了附件序号；为了根据序号删除列表项
        public void RemoveItemAt(int index)
        {
            if (ItemRows.Keys.Contains(index))
            {
                // Greys the row, then shrinks it to 50, 45, 40, 35, 30, 25, 20 and 10, with a 20
                // ms pause and Application.DoEvents after each step, about 160 ms on the UI
                // thread; DoEvents repaints each step but can also run other queued handlers
                // meanwhile.
                ItemRows[index].BackColor = Color.FromArgb(209, 209, 209);
                ItemRows[index].Height = 50;
                Thread.Sleep(20);
                Application.DoEvents();
                ItemRows[index].Height = 45;

                Thread.Sleep(20);
                Application.DoEvents();

                ItemRows[index].Height = 40;

                Thread.Sleep(20);
                Application.DoEvents();
                ItemRows[index].Height = 35;

                Thread.Sleep(20);
                Application.DoEvents();
                ItemRows[index].Height = 30;

                Thread.Sleep(20);
                Application.DoEvents();
                ItemRows[index].Height = 25;

                Thread.Sleep(20);
                Application.DoEvents();
                ItemRows[index].Height = 20;

                Thread.Sleep(20);
                Application.DoEvents();

                ItemRows[index].Height = 10;

                Thread.Sleep(20);
                Application.DoEvents();
                // The row leaves the panel before it is disposed, and the dictionary entry is
                // dropped only afterwards, so ItemRows[index] is still valid for the Dispose call.
                flowLayoutPanel1.Controls.Remove(ItemRows[index]);
                ItemRows[index].Dispose();
                ItemRows.Remove(index);
                PanelHeight -= ItemHeight;
                ValidateHeight();
            }
        } //增加了附件名称；为了根据名字查找列表项并删除
        public void RemoveItemAtName(string attachmentname)
        {
            // -1 marks "not found"; the first row in dictionary order whose FileName matches is
            // removed, and a row stored under key -1 can't be reached this way.
            int key = -1;
            foreach (KeyValuePair<int, ListViewItemEx> listitem in ItemRows)
            {
                ListViewItemEx item = listitem.Value;
                if (item.FileName == attachmentname)
                {
                    key = listitem.Key;
                    break;
                }
            }
            if(key != -1)
            {
                RemoveItemAt(key);
            }
        }
        public int GetItemCount()
        {
            return ItemRows.Count;
        }
        /// <summary>
        /// 删除列表项
        /// </summary>
        /// <param name="listViewItemEx"></param>
        public void RemoveItem(ListViewItemEx listViewItemEx)
        {
            // Any exception during the shrink or removal is swallowed; if it happens early,
            // PanelHeight and the panel stay unchanged.
            try
            {
                listViewItemEx.BackColor = Color.FromArgb(209, 209, 209);
                listViewItemEx.Height = 50;
                Application.DoEvents();
                Thread.Sleep(20);
                listViewItemEx.Height = 45;

                Application.DoEvents();
                Thread.Sleep(20);

                listViewItemEx.Height = 40;

                Application.DoEvents();
                Thread.Sleep(20);
                listViewItemEx.Height = 35;

                Application.DoEvents();
                Thread.Sleep(20);
                listViewItemEx.Height = 30;

                Application.DoEvents();
                Thread.Sleep(20);
                listViewItemEx.Height = 25;

                Application.DoEvents();
                Thread.Sleep(20);
                listViewItemEx.Height = 20;

                Application.DoEvents();
                Thread.Sleep(20);

                listViewItemEx.Height = 10;

                Application.DoEvents();
                Thread.Sleep(20);
                flowLayoutPanel1.Controls.Remove(listViewItemEx);
                // The entry removed is the one keyed by the row's hash code; Dictionary.Remove
                // returns false without throwing when no such key exists.
                ItemRows.Remove(listViewItemEx.GetHashCode());
                listViewItemEx.Dispose();
                PanelHeight -= ItemHeight;
                ValidateHeight();
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// 清空全部ITEM项目
        /// </summary>
        public void ClearItem()
        {
            // Clearing the panel's Controls detaches the rows without disposing them, hence the
            // explicit loop; PanelHeight is reset to 0 rather than decremented per row.
            flowLayoutPanel1.Controls.Clear();
            foreach (ListViewItemEx item in ItemRows.Values)
            {
                item.Dispose();
            }
            ItemRows.Clear();
            PanelHeight = 0;
            ValidateHeight();
        }
        private Dictionary<int, ListViewItemEx> _ItemRows = new Dictionary<int, ListViewItemEx>();

        private Dictionary<int, ListViewItemEx> ItemRows
        {
            get { return _ItemRows; }
            set { _ItemRows = value; }
        }
        private void ValidateHeight()
        {
        }

        //查看附件状态使用
        //更新附件，增加了附件序号以更新大附件下载进度
        //增加了附件名称；为了根据名字查找列表项并更新进度
        public void UpdataItem(string attachmentindex, int value,string resttime,string speedtime = "")
        {

            foreach (KeyValuePair<int, ListViewItemEx> listitem in ItemRows)
            {
                ListViewItemEx item = listitem.Value;
                // Tag is only read when FileName differs, so every non-matching row passed over
                // needs a Tag; only the first match is updated.
                if (item.FileName == attachmentindex || item.Tag.ToString() == attachmentindex)
                {

                    item.ProgressValue = value;
                    // If either time string is null, only the progress is set; otherwise Speed
                    // becomes speed, two spaces, then remaining time, e.g. "1MB/s  00:10".
                    if (resttime == null || speedtime == null)
                    {
                        break;
                    }
                    item.Speed = speedtime+"  "+ resttime;
                    break;
                }
            }
        }
        /// <summary>
        /// 滚动条事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            int value = vScrollBar1.Value;
            // Shifts the panel up by the bar's value: a value of 100 places it at y = -100,
            // showing rows from pixel 100 down.
            flowLayoutPanel1.Location = new Point(0, 0 - value);
        }
    }
}

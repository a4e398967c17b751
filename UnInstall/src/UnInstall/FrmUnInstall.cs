/*
 * Drives a borderless uninstall window that fades in, asks for confirmation, runs the uninstall
 * steps on the UI thread and then offers a closing button that starts self-deletion. lblOK_Click
 * first ends any OUTLOOK processes, or kills this process if the user refuses. It then deletes
 * folders and files beside the executable and removes registry keys, and it deletes a user data
 * folder only when the delete-data label's Tag is "CHK". Progress shows through lblLoadingTxt, a
 * widening lblLoadingDoing and Application.DoEvents between blocking steps, and each step catches
 * and logs its own exceptions. FrmMain_FormClosing uses lblSuccess.Visible to tell an unfinished
 * run from a finished one.
 */
using CommonHelper.Def;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace UnInstall
{
	public partial class FrmUnInstall : Form
    {
        #region 定义各种变量和引用

        #region private method
        /// <summary>
        /// Window-class style bit and class-long index used with GetClassLong/SetClassLong in the
        /// constructor; ORing the bit into the class style gives the borderless form a system drop
        /// shadow, and the change applies to the window class, not just this instance.
        /// </summary>
        private const int CS_DropSHADOW = 0x20000;
        private const Int32 GCL_STYLE = -26;

        /// <summary>
        /// Base design size that the constructor stores as CommonConfigure.DPIXBase/DPIYBase and
        /// divides the actual form size by.
        /// </summary>
        private const int FormWidth = 640;
        private const int FormHeight = 420;
        /// <summary>
        /// Backing field for the Logger property; it stays null until the property is first read.
        /// </summary>
        private ILogger logger;

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        [DllImport("kernel32.dll")]
        public static extern uint WinExec(string lpCmdLine,uint uCmdShow);
        #endregion
        #region public method
        public string strProductNameEnglish = "MESBarcodeServer";
        public string strServiceNameEnglish = "MES Barcode Server";

        /// <summary>
        /// Ratio of the form's actual width to FormWidth, set in the constructor and passed to
        /// CommonConfigure.GetToDPIX whenever the progress bar is resized.
        /// </summary>
        private double DPIXRate = 1.0;//当前分辨率DPI相对于基础分辨率DPI倍数
        private double DPIYRate = 1.0;

        /// <summary>
        /// Filled in by DeleteFile with the folder holding the running executable; every file and
        /// folder that DeleteFile removes is built from it.
        /// </summary>
        private string strInstallationPath = "";//安装路径

        /// <summary>
        /// Wraps the anonymous fade-in step so ShowMain can hand it to Invoke from a thread-pool
        /// thread.
        /// </summary>
        private delegate void delegateDo();
        #endregion
        #endregion

        #region 窗体移动、开启Windows阴影
        public FrmUnInstall()
        {
            // InitializeComponent must run first: the localized texts below overwrite the
            // designer's resource texts, and the size read for the DPI rates is the one the
            // designer applied.
            InitializeComponent();

  
            // Button and message texts come from the shared language table, so the UI follows
            // whatever language LanguageManager is set to.
            lblCancel.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_CANCEL);
            lblDeleteConfig.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DELETE_USER_DATA);
            lblLoadingTxt.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_UNINSTALLING);
            lblMainTitle.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_TITLE);
            lblMark.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_MARK);
            lblOK.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_BTN_OK);
            lblSuccess.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_SUCCESS);


            //初始化分辨率
            CommonConfigure.DPIXBase = FormWidth;
            CommonConfigure.DPIYBase = FormHeight;
            // The current form size is compared with the 640 x 420 base; with a form 640 wide, for
            // example, the X rate works out to 1.
            CommonConfigure.DPIX = this.Size.Width;
            CommonConfigure.DPIY = this.Size.Height;
            DPIXRate = CommonConfigure.DPIX / CommonConfigure.DPIXBase;
            DPIYRate = CommonConfigure.DPIY / CommonConfigure.DPIYBase;

            // Attached here in code rather than in the designer; the handler only writes begin and
            // end log lines.
            this.FormClosed += new FormClosedEventHandler(FrmUnInstall_FormClosed);

            //窗体开启Windows阴影
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);

            // Overrides the title text set from IDS_UNINSTALL_UI_TITLE a few lines above; the
            // later assignment is the one that shows.
            lblMainTitle.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT);


            string strProductName = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_APP);
            string strConfirm = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_CONFIRM);
            string strMark = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_QUESTION_MARK);

            // The caption joins two localized strings with no separator between them.
            this.Text = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT) + strProductName;

            this.Icon = Properties.Resources.UnInstall;

            // Overrides the lblMark text set earlier, making the prompt out of the confirm text,
            // the attachment string and a question mark string.
            lblMark.Text = strConfirm + CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT) + strMark;            



        }

        /// <summary>
        /// Runs after the form has closed; in the paths in FrmMain_FormClosing that kill the
        /// process it may not be reached.
        /// </summary>
        void FrmUnInstall_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.Debugs("FrmUnInstall_FormClosed Begin");

            Logger.Debugs("FrmUnInstall_FormClosed End");
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The fade-in runs on a pool thread so the Load handler returns at once and the form
            // can be shown with the Opacity of 0 set in the designer.
            ThreadPool.QueueUserWorkItem(ShowMain);
        }

        /// <summary>
        /// 窗体淡入
        /// </summary>
        /// <param name="state"></param>
        private void ShowMain(object state)
        {
            // Each pass marshals one step onto the UI thread through Invoke; from 0 it takes about
            // ten steps of 0.1, each followed by a 2 ms sleep and a DoEvents so the change paints.
            while (this.Opacity != 1)
            {
                this.Invoke(new delegateDo(delegate()
                {
                    this.Opacity += 0.1;
                    System.Threading.Thread.Sleep(2);
                    Application.DoEvents();
                }));
            }
        }

        private void FrmMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; the title label and lblTag send their MouseDown
            // here too, so pressing on them also moves the form.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                // After mouse capture is released, a WM_SYSCOMMAND message is sent to the form's
                // own window, letting Windows take over the mouse press for the borderless form.
                SendMessage(this.Handle, 0x112, 0xF009, 0);
            }
        }        
       
        #region Close 按钮
        private void lblClose_MouseEnter(object sender, EventArgs e)
        {
            lblClose.Image = Properties.Resources.Close_Ent;
        }

        private void lblClose_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed image plus a one-pixel shift down and right gives a pushed look;
            // lblClose_MouseUp shifts it back, so the two handlers must stay paired or the label
            // drifts.
            lblClose.Image = Properties.Resources.Close2_Dwn;
            lblClose.Location = new System.Drawing.Point(lblClose.Location.X + 1, lblClose.Location.Y + 1);
        }

        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            lblClose.Image = Properties.Resources.Close2_Nor;
        }

        private void lblClose_MouseUp(object sender, MouseEventArgs e)
        {
            lblClose.Location = new System.Drawing.Point(lblClose.Location.X - 1, lblClose.Location.Y - 1);
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
         
            // Close goes through FrmMain_FormClosing, so the same close button either asks to quit
            // or starts self-deletion, depending on whether lblSuccess is showing.
            this.Close();
            
        }
        #endregion


        #region OK 按钮
        private void lblOK_MouseDown(object sender, MouseEventArgs e)
        {
            // Same pressed-look pattern as the close label: image swap plus a one-pixel shift that
            // lblOK_MouseUp undoes.
            lblOK.Image = Properties.Resources.btn3_Dwn;
            lblOK.Location = new System.Drawing.Point(lblOK.Location.X + 1, lblOK.Location.Y + 1);
        }

        private void lblOK_MouseEnter(object sender, EventArgs e)
        {
            lblOK.Image = Properties.Resources.btn3_Ent;
        }

        private void lblOK_MouseLeave(object sender, EventArgs e)
        {
            lblOK.Image = Properties.Resources.btn3_Nor;
        }

        private void lblOK_MouseUp(object sender, MouseEventArgs e)
        {
            lblOK.Location = new System.Drawing.Point(lblOK.Location.X - 1, lblOK.Location.Y - 1);
        }
        #endregion

        #region logger
        /// <summary>
        /// 日志服务类
        /// </summary>
        public ILogger Logger
        {
            get
            {
                // Created on first read and kept for later calls, with the layer set to UnInistall
                // and the category set to this form's type name.
                if (logger == null)
                {
                    logger = CommonHelper.LoggerManager.Instance.Create(CommonHelper.Enum.LayerEnum.UnInistall, this.GetType().ToString());
                }

                return logger;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// OK 卸载程序
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOK_Click(object sender, EventArgs e)
        {


            // Hides the confirmation controls, including the delete-data check label, so its Tag
            // can no longer change while DeleteDBInfo reads it.
            lblMark.Visible =                                
                lblOK.Visible =      
                lblCancel.Visible = 
                lblDeleteConfig.Visible = false;


            // Shows the text, track and bar of the progress display that the steps below update
            // and widen.
            lblLoadingTxt.Visible =
                lblLoadingBack.Visible =
                lblLoadingDoing.Visible = true;
            





            #region 卸载主流程
            //1.关闭outlook和服务
            CloseOutlook();


            //2.卸载文件
            DeleteFile();


            
            //3.删除注册表
            DeleteRegeditInfo();


            //4.删除用户私有文件外的数据     


            DeleteDBInfo();


            //5.删成功提示
            string strSuccess = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_SUCCEEDED);
            string strThanks = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_THANKS_FOR);
            string strWelcome = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_WELCOME_BACK);
            string stcComplete = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_COMPLETE);
            // All steps have returned, including any that logged a failure, so the success text is
            // shown whether or not every deletion worked.
            lblLoadingTxt.Visible = lblLoadingBack.Visible = lblLoadingDoing.Visible = false;
            lblSuccess.Text = strSuccess + CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT) + strThanks + Application.ProductName + strWelcome;
            // lblCancel comes back relabelled as the completion button; since lblSuccess is now
            // visible, clicking it leads FrmMain_FormClosing into DeleteItself.
            lblSuccess.Visible = lblCancel.Visible = true;
            this.lblCancel.Text = stcComplete;

            #endregion
        }



        #region 基础方法

        /// <summary>
        /// 第一步：关闭outlook压栈app
        /// </summary>
        private void CloseOutlook()
        {
            try
            {
                // The status text is set and DoEvents pumps messages so the label repaints before
                // the process scan and any dialog block the UI thread.
                string strClose = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_CLOSING);

                lblLoadingTxt.Text = strClose;
                Application.DoEvents();

                //关闭outlook 
                bool isOutlookRunning = IsExistOutlookProcess();
                if (isOutlookRunning == true)
                {
                    Logger.Debugs("CloseOutlook Outlook is Runing...");
                    string strTip = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_SYSTEM_TIP);
                    string strAutoCheck = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_BY_UNINSTALL_APP);
                    string strConfirm = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_COMFIRM);
                    string strCancel = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UNINSTALL_CANCEL);
                    // The third argument of FrmMsg is true here, as in FrmMain_FormClosing; only
                    // an OK result goes on to kill the OUTLOOK processes.
                    DialogResult dr = new FrmMsg(strTip, strAutoCheck + strConfirm + strCancel, true).ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // Every OUTLOOK process is killed. The loop below then polls once a
                        // second, on the UI thread, until no OUTLOOK process is left.
                        IsExistOutlookProcess(true);//关闭进程。

                        //等待进程关闭
                        while (IsExistOutlookProcess() != false)
                        {
                            // Sleeps on the UI thread, so the window does not repaint until every
                            // OUTLOOK process has exited.
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        Logger.Debugs("CloseOutlook Outlook is Kill...");
                        // Refusing ends this uninstaller at once, before any file, registry key or
                        // user data has been deleted.
                        Process.GetCurrentProcess().Kill();
                        return;
                        //如果用户选择取消则终止卸载。
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while checking or closing processes is logged only, and lblOK_Click
                // moves on to deleting files.
                Logger.Debugs("CloseOutlook Ex...");
                Logger.Debugs(ex);
            }       
        }

        /// <summary>
        /// 判断outlook是否启动
        /// </summary>
        /// <returns></returns>
        private bool IsExistOutlookProcess(bool isKill = false)
        {
            // Result starts false, so an empty process list returns false.
            bool exists = false;
            Process[] processes = Process.GetProcesses();

            foreach (Process p in processes)
            {
                // The name is compared after ToUpper, so outlook, Outlook and OUTLOOK all match.
                if (p.ProcessName.ToUpper() == "OUTLOOK")
                {
                    exists = true;
                    if (isKill)
                    {
                        p.Kill();
                        // Killing goes on through the whole list, so every OUTLOOK process ends.
                        continue;
                    }
                    // In check mode the first match ends the scan with true; for example, with
                    // [explorer, OUTLOOK] the first entry sets false, then OUTLOOK sets true and
                    // breaks.
                    break;
                }
                else if (!isKill)
                {
                    // Resets the flag for a non-matching process in check mode only; since a match
                    // breaks out of the loop, a later non-match never clears a found one.
                    exists = false;
                }
            }
            // In kill mode this is true when at least one process was killed.
            return exists;
        }




        /// <summary>
        /// 第二步：删除注册表信息
        /// </summary>
        private void DeleteRegeditInfo()
        {
            try
            {
                Logger.Debugs("DeleteRegeditInfo Begin");

                string strDel = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_DELETING_RELATED_REG_ITEMS);

                lblLoadingTxt.Text = strDel;
                // DoEvents lets the new status text paint before the registry work blocks the UI
                // thread.
                Application.DoEvents();//界面刷新

                // Each progress step widens the bar by 100 before scaling through GetToDPIX with
                // DPIXRate; over a full run the bar is widened four times, twice in DeleteFile and
                // twice here.
                lblLoadingDoing.Size = new Size(CommonConfigure.GetToDPIX(lblLoadingDoing.Size.Width + 100, DPIXRate), CommonConfigure.GetToDPIY(lblLoadingDoing.Size.Height, DPIYRate));
                // Pauses 100 ms on the UI thread after each progress step.
                Thread.Sleep(100);

                //注册加载项插件
                RegistryKey addinsKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Outlook\\Addins", true);
                if (addinsKey != null)
                {
                    // The child is checked first because DeleteSubKey throws when the named subkey
                    // does not exist; it also throws if that subkey has children of its own.
                    if (Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Outlook\\Addins\\MelbeNex_2007.OutlookAddIn", true) != null)
                    {
                        addinsKey.DeleteSubKey("MelbeNex_2007.OutlookAddIn");
                    }
                }

                lblLoadingDoing.Size = new Size(CommonConfigure.GetToDPIX(lblLoadingDoing.Size.Width + 100, DPIXRate), CommonConfigure.GetToDPIY(lblLoadingDoing.Size.Height, DPIYRate));
                Thread.Sleep(100);


                // Same check-then-delete pattern for the uninstall entry under HKCU; entries under
                // HKLM are not touched here.
                RegistryKey uninstallKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall", true);
                if (uninstallKey != null)
                {
                    if (Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\MelbeNex_2007", true) != null)
                    {
                        uninstallKey.DeleteSubKey("MelbeNex_2007");
                    }
                }


                //清空测试版的注册表信息
                DelRegTestInfo(Registry.CurrentUser, "Software\\Microsoft\\Office\\Outlook\\Addins");
                // Each root is tried separately inside DelRegTestInfo's own try, so being refused
                // write access on LocalMachine stops only that one call.
                DelRegTestInfo(Registry.LocalMachine, "Software\\Microsoft\\Office\\Outlook\\Addins");
                DelRegTestInfo(Registry.LocalMachine, "Software\\Wow6432Node\\Microsoft\\Office\\Outlook\\Addins");


                Registry.CurrentUser.Close();//关闭Registry.CurrentUser。
                Registry.LocalMachine.Close();//关闭Registry.LocalMachine。


                Logger.Debugs("DeleteRegeditInfo End");
            }
            catch (Exception ex)
            {
                Logger.Debugs("DeleteRegeditInfo Ex...");
                Logger.Debugs(ex);
            }
        }


        /// <summary>
        /// 第三步：删除用户信息
        /// </summary>
        private void DeleteDBInfo()
        {
            try
            {
                Logger.Debugs("DeleteDBInfo Begin");
                // The Tag is "CHK" only after lblDeleteConfig_Click has ticked the check label;
                // the designer starts it at "".
                if (lblDeleteConfig.Tag == "CHK")
                {
                    string strDel = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_DELETING_RELATED_USER_DATA);

                    lblLoadingTxt.Text = strDel;
                    Application.DoEvents();//界面刷新

                    //删除 DB目录
                    string strPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Evritra\\EvritraData");
                    DeleteFolderPath(strPath);
                    Logger.Debugs("DeleteDBInfo Delete");
                }
                else
                {
                    Logger.Debugs("DeleteDBInfo No Delete");
                    //不删除DB 不做处理
                }

                Logger.Debugs("DeleteDBInfo End");
            }
            catch (Exception ex)
            {
                Logger.Debugs("DeleteDBInfo Ex...");
                Logger.Debugs(ex);
            }
        }



        /// <summary>
        /// 第四步： 删除文件
        /// </summary>
        private void DeleteFile()
        {
            try
            {
                Logger.Debugs("DeleteFile Begin...");
                string strDel = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_DELETING_RELATED_FILES);
                
                lblLoadingTxt.Text = strDel;
                Application.DoEvents();//界面刷新

                // Overwritten on the next line; the folder of the running executable is the value
                // actually used, so the uninstaller must run from the install folder.
                strInstallationPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                strInstallationPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);//得到模块内部的路径
                Logger.Debugs("DeleteFile Path... = " + strInstallationPath);



                lblLoadingDoing.Size = new Size(CommonConfigure.GetToDPIX(lblLoadingDoing.Size.Width + 100, DPIXRate), CommonConfigure.GetToDPIY(lblLoadingDoing.Size.Height, DPIYRate));
                Thread.Sleep(100);



                #region 删除目录
                // Each call catches its own errors, so a folder that is locked or missing does not
                // stop the deletions after it.
                DeleteFolderPath(strInstallationPath + "\\Assets");
                DeleteFolderPath(strInstallationPath + "\\x86");
                DeleteFolderPath(strInstallationPath + "\\x64");

                #endregion

                lblLoadingDoing.Size = new Size(CommonConfigure.GetToDPIX(lblLoadingDoing.Size.Width + 100, DPIXRate), CommonConfigure.GetToDPIY(lblLoadingDoing.Size.Height, DPIYRate));
                Thread.Sleep(100);



                #region 删除文件
                // Only the files named in this list are removed; the uninstaller's own executable
                // and anything else left in the folder are removed later by the batch script from
                // DeleteItself.
                DeleteFilePath(strInstallationPath + "\\CommonHelper.dll");
                
                DeleteFilePath(strInstallationPath + "\\DBHelper.dll");
                DeleteFilePath(strInstallationPath + "\\MelbeNex_2007.dll");
                DeleteFilePath(strInstallationPath + "\\MelbeNex_2007.dll.manifest");
                DeleteFilePath(strInstallationPath + "\\MelbeNex_2007.vsto");
                DeleteFilePath(strInstallationPath + "\\MelbeNex_2010.dll");
                DeleteFilePath(strInstallationPath + "\\MelbeNex_2010.dll.manifest");
                DeleteFilePath(strInstallationPath + "\\MelbeNex_2010.vsto");
                DeleteFilePath(strInstallationPath + "\\Newtonsoft.Json.dll");
                DeleteFilePath(strInstallationPath + "\\ServerHelper.dll");
                DeleteFilePath(strInstallationPath + "\\System.Data.SQLite.dll");
                DeleteFilePath(strInstallationPath + "\\System.Data.SQLite.Linq.dll");
                
                DeleteFilePath(strInstallationPath + "\\OutlookUpdata.exe");
                
                #endregion

                Logger.Debugs("DeleteFile End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("DeleteFile Ex...");
                Logger.Debugs(ex);
            }
        }







        /// <summary>
        /// 删除目录及所有子目录
        /// </summary>
        /// <param name="path"></param>
        private void DeleteFolderPath(string path)
        {
            try
            {
                Logger.Debugs("DeleteFolderPath Begin");

                // Collapses a doubled backslash left by joining; for example, a base of "C:\" plus
                // "\Assets" gives "C:\\Assets", which becomes "C:\Assets".
                path = path.Replace("\\\\", "\\");
                // Recursive delete removes subfolders and files; a missing folder is skipped, and
                // a locked file makes Directory.Delete throw, which is logged here.
                if (Directory.Exists(path)) { Directory.Delete(path, true); }

                Logger.Debugs("DeleteFolderPath End");
            }
            catch (Exception ex)
            {
                Logger.Debugs("DeleteFolderPath Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 清空注册表测试数据
        /// </summary>
        /// <param name="regRootKey">注册根项</param>
        /// <param name="strSubKey">子项名字</param>
        private void DelRegTestInfo(Microsoft.Win32.RegistryKey regRootKey, string strSubKey)
        {
            try
            {
                // A null result (key absent) skips the root silently; an access failure, as on
                // LocalMachine without administrator rights, lands in the catch below.
                RegistryKey addinsKey = regRootKey.OpenSubKey(strSubKey, true);
                if (addinsKey != null)
                {
                    // The child is checked before deleting because DeleteSubKey throws when the
                    // subkey is absent.
                    if (addinsKey.OpenSubKey("1OutlookAddInTest", true) != null)
                    {
                        addinsKey.DeleteSubKey("1OutlookAddInTest");
                        Logger.Debugs("DeleteSubKey 1OutlookAddInTest");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("FrmUnInstall DelRegInfo Ex...");
                Logger.Debugs(ex);
            }
        }





        /// <summary>
        /// 删除文件（绝对）
        /// </summary>
        /// <param name="path"></param>
        private void DeleteFilePath(string path)
        {
            try
            {
                Logger.Debugs("DeleteFilePath Begin");

                path = path.Replace("\\\\", "\\");
                // A missing file is skipped silently; a file that is in use or denied makes
                // File.Delete throw, which is logged without stopping the caller.
                if (File.Exists(path)) { File.Delete(path); }

                Logger.Debugs("DeleteFilePath End");
            }
            catch (Exception ex)
            {
                Logger.Debugs("DeleteFilePath Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 删除自身的目录和文件
        /// </summary>
        private static void DeleteItself()
        {
            // Static, so it builds its own logger with a fixed category name instead of reading
            // the form's Logger property.
            ILogger logger = CommonHelper.LoggerManager.Instance.Create(CommonHelper.Enum.LayerEnum.UnInistall, "frmunintall");
            try
            {
                logger.Debugs("DeleteItself Begin");
                // The script is written into the install folder, which the script then empties,
                // the script itself included.
                string strPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\DeleteItself.bat";

                

                // The same doubled-backslash collapse as in DeleteFolderPath, needed when the
                // executable sits in a drive root.
                strPath = strPath.Replace("\\\\", "\\");
                // Written with the system's default ANSI code page and with append false, so a
                // script left by an earlier run is overwritten.
                using (StreamWriter streamWriter = new StreamWriter(strPath, false, Encoding.Default))
                {                   
                    string currentPath = new System.IO.DirectoryInfo(Application.StartupPath).FullName;//获取"应用程序路径"
                    // The script loops on deleting the executable until the file is gone, because
                    // the file stays locked while this process runs. It then deletes every file
                    // under the start-up folder, this script among them, and names the script
                    // (%0) only after that: the command processor reads the script a line at a
                    // time, so no line after the script's deletion runs. del removes files only,
                    // so empty folders stay behind.
                    streamWriter.Write(string.Format(":del\r\n del \"{0}\"\r\nif exist \"{0}\" goto del\r\ndel /F /S /Q \"{1}\"\r\ndel %0", Application.ExecutablePath, currentPath));
                }
                // The script is started hidden (show flag 0), and this process is killed straight
                // after so the executable's file lock is released and the script's delete loop can
                // finish.
                WinExec(strPath, 0);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                logger.Debugs("DeleteItself End");
            }
            catch (Exception ex)
            {
                logger.Debugs("DeleteItself Ex...");
                logger.Debugs(ex);
            }
        }

        #region 删除数据单选
        private void lblDeleteConfig_MouseEnter(object sender, EventArgs e)
        {         
            // An empty Tag means unchecked; the hover image follows the same Tag state that
            // lblDeleteConfig_Click sets.
            if (((Label)sender).Tag.ToString().Length == 0)
            {
                ((Label)sender).Image = Properties.Resources.chk_unchecked_ent;
            }
            else
            {
                ((Label)sender).Image = Properties.Resources.chk_checked_ent;
            }
        }

        private void lblDeleteConfig_MouseLeave(object sender, EventArgs e)
        {
            if (((Label)sender).Tag.ToString().Length == 0)
            {
                ((Label)sender).Image = Properties.Resources.chk_unchecked_nor;
            }
            else
            {
                ((Label)sender).Image = Properties.Resources.chk_checked_nor;
            }
        }

        private void lblDeleteConfig_Click(object sender, EventArgs e)
        {
            // Toggles between "" and "CHK"; the image shown is the hover variant because the
            // pointer is over the label when it is clicked.
            if (this.lblDeleteConfig.Tag.ToString().Length == 0)
            {
                this.lblDeleteConfig.Image = Properties.Resources.chk_checked_ent;
                this.lblDeleteConfig.Tag = "CHK";
            }
            else
            {
                this.lblDeleteConfig.Image = Properties.Resources.chk_unchecked_ent;
                this.lblDeleteConfig.Tag = "";
            }
        }
        #endregion

        #endregion

        private void lblCancel_Click(object sender, EventArgs e)
        {
            // Before the uninstall this asks through FrmMain_FormClosing whether to quit; after
            // success the same button starts self-deletion.
            this.Close();
        }

        private void lblCancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.lblCancel.Image = Properties.Resources.btn4_Dwn;
            this.lblCancel.Location = new Point(this.lblCancel.Location.X + 1, this.lblCancel.Location.Y + 1);
        }

        private void lblCancel_MouseEnter(object sender, EventArgs e)
        {
            this.lblCancel.Image = Properties.Resources.btn4_Ent;
        }

        private void lblCancel_MouseLeave(object sender, EventArgs e)
        {
            this.lblCancel.Image = Properties.Resources.btn4_Nor;
        }

        private void lblCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.lblCancel.Location = new Point(this.lblCancel.Location.X - 1, this.lblCancel.Location.Y - 1);
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {            
            // lblSuccess becomes visible only at the end of lblOK_Click, so a hidden label means
            // the uninstall has not finished or never started.
            if (this.lblSuccess.Visible == false)
            {                
                Logger.Debugs("FrmMain_FormClosing Begin");
                string strTip = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_SYSTEM_TIP);
                string strConfirm = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_CONFIRM_TO_QUIT_AND_UNINSTALL);

                DialogResult dr = new FrmMsg(strTip, strConfirm
                    , true).ShowDialog();
                if (dr != DialogResult.OK)
                {
                    // Cancelling the close keeps the form open in its current state.
                    e.Cancel = true;
                }
                else
                {
                    Logger.Debugs("FrmMain_FormClosing End Kill Process");
                    // The process is killed rather than closed normally, so steps that have not
                    // yet run never run.
                    Process.GetCurrentProcess().Kill();
                }
            }
            else
            {
                Logger.Debugs("FrmMain_FormClosing Begin else");
                // When the script starts, DeleteItself kills the process, so the log line after
                // this call may never be written.
                DeleteItself();
                Logger.Debugs("FrmMain_FormClosing Begin Kill Process delete myself");
            }
        }


    }
}

using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office;
using Microsoft.Office.Core;
using System;
using DBHelper;
using DBHelper.Model;
using ServerHelper;
using CommonHelper.Def;
using System.IO;
using MelbeNex;
using System.Drawing;
using ServerHelper.Def;
using ServerHelper.Enum;
using CommonHelper;
using System.Linq;
using ServerHelper.Structs;
using ServerHelper.JsonModel;
using System.Timers;
using System.Runtime.Serialization.Json;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.Tools.Applications;
using MelbeNex_2010.Model;
using System.Net;
using System.Net.Sockets;
using MelbeNex_2010.JsonModel;
using Newtonsoft.Json;
using GarleTix.Forms;
using System.Web.Script.Serialization;
using System.Xml;
using System.Security.Cryptography;
using System.Reflection;

namespace GarleTix
{
    public partial class ThisAddIn
    {
        public const string TaskPaneDisplayName = "Evritra";
        public static List<Form> AllForm = new List<Form>();
        public static ThisAddIn CommonThisAddIn = null;
        public static object lockobject = new object();
        public static UserModel CurrentUserModel = null;
        public static bool IsLogin = false;
        public static Outlook.Application CommonApplication = null;
        public static AccountJson CurrentAccountJson = null;
        public static UserJson CurrentUserJson = null;
        public static AdvancedSettingModel CurrentAdvancedSettingsModel = null;
        public static RecordMailModel CurrentRecordMailModel = null;     
        public static OutlookVersion CurrentOfficeVersion = OutlookVersion.Unknown;
        public static EvritraExplorerCommandBar CurrentEvritraExplorerCommandBar = null;
        private CommonHelper.Def.ILogger logger = null;
        public ILogger Logger
        {
            get
            {
                if (logger == null)
                {
                    logger = LoggerManager.Instance.Create(CommonHelper.Enum.LayerEnum.MAIN, this.GetType().ToString());
                }
                return logger;
            }
        }

        private Outlook.NameSpace _NS = null;
        public Outlook.NameSpace NS
        {
            get
            {
                if (_NS == null)
                {
                    _NS = this.Application.Session;
                }
                return _NS;
            }
            set
            {
                _NS = value;
            }
        }

        private System.Timers.Timer SessionTimer;
        private Outlook.MailItem currentitem;
        private bool IsReplyAll;
        private bool IsReply;
        private bool IsForward;

        #region ThreadUpload
        public static readonly object lockobj = new object();
        public static AutoTransferMail autoTransferMail = new AutoTransferMail();

        #endregion

        private CustomTaskPane taskPane = null;
        public CustomTaskPane TaskPane { get { return taskPane; } set { taskPane = value; } }

        private UserControl taskPaneControl = null;
        public UserControl TaskPaneControl { get { return taskPaneControl; } set { taskPaneControl = value; } }

        public static string EvritraVersion = "";

        private DBHelper.SQLiteHelper sqlHelper;
        public DBHelper.SQLiteHelper SqlHelper
        {
            get
            {
                sqlHelper = SQLiteHelper.Instance;
                return sqlHelper;
            }
        }

        private ILDServerApi serverApi = null;
        public ILDServerApi ServerApi
        {
            get
            {
                if (serverApi == null)
                {
                    serverApi = ServerHelper.LDServerApi.Instance;
                }
                return serverApi;
            }
        }

        private static List<Outlook._MailItem> _AwaitAutoUploadMailList = new List<Outlook._MailItem>();
        public static List<Outlook._MailItem> AwaitAutoUploadMailList
        {
            get
            {
                CommonThisAddIn.Logger.Debugs("......Get AwaitAutoUploadMailList.Count = " + _AwaitAutoUploadMailList.Count());
                return _AwaitAutoUploadMailList;
            }
            set
            {
                _AwaitAutoUploadMailList = value;
                CommonThisAddIn.Logger.Debugs("......Set AwaitAutoUploadMailList.Count = " + _AwaitAutoUploadMailList.Count());
            }
        }
        public static UpdataTipForm updataTipForm = new UpdataTipForm();
        public static DestopFrom destopfrom = new DestopFrom();
        public static bool Visible = false;

        public static event EventHandler FireToAttachmentListForm;

        public bool cancleTask { get; set; }

        #region EvritraCloud

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            try
            {
                CommonThisAddIn = this;

                ServerHelper.LDServerApi.ShareFolder = "/outlook_CloudAttachments";

                #region 初始化工作
                CurrentOfficeVersion = CreateOfficeVersion();
                ServerHelper.LDServerApi.OutlookVersion = CurrentOfficeVersion.ToString();

                SetLogAndSQLPath();

                #region 删除文件时 保证资源释放完毕
                #region  UploadOneFileInfo
                try
                {
                    if (Directory.Exists(ServerHelper.LDServerApi.CachePath))
                    {
                        Directory.Delete(ServerHelper.LDServerApi.CachePath, true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debugs("ThisAddIn_Startup 资源被占用\u3000Ex...");
                    Logger.Debugs(ex);
                }
                #endregion
               
                #endregion



                try
                {
                    EvritraVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    Logger.Debugs("Application_MAPILogonComplete " + EvritraVersion);
                }
                catch (Exception ex)
                {
                    Logger.Debugs("Application_MAPILogonComplete Exception  " + EvritraVersion);
                    Logger.Debugs(ex);
                }


                Logger.Debugs("Application_MAPILogonComplete 1 = " + EvritraVersion);


                Logger.Debugs("ThisAddIn_Startup Begin : OutLook Start Up");
                Logger.Debugs("ThisAddIn_Startup Run : Enter SetLogAndSQLPath()");


                Logger.Debugs("ThisAddIn_Startup Run : 查询数据库中的最后一条用户信息作为当前用户（按照最后登录的时间）");
                CurrentUserModel = SqlHelper.LastUser();

                CurrentAdvancedSettingsModel = SqlHelper.LastAdvancedSetting();

                CurrentRecordMailModel = SqlHelper.LastRecordMail();

                #region Guid
                try
                {
                    if (CurrentRecordMailModel == null)
                    {
                        CurrentRecordMailModel = new RecordMailModel();
                        SqlHelper.InsertRecordMail(CurrentRecordMailModel);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debugs("SqlHelper.InsertRecordMail; Ex...");
                    Logger.Debugs(ex);
                }
                #endregion



                InitLDServerAPICertification();
                try
                {
                    Logger.Debugs("ThisAddIn.InitLDServerAPIProxy(); Begin...");
                    ThisAddIn.InitLDServerAPIProxy();
                    Logger.Debugs("ThisAddIn.InitLDServerAPIProxy(); End...");
                }
                catch (Exception ex)
                {
                    Logger.Debugs("ThisAddIn.InitLDServerAPIProxy(); Ex...");
                    Logger.Debugs(ex);
                }

                try
                {
                    Logger.Debugs("ThisAddIn.InitLDServerAPIHostAddress(); Begin...");
                    ThisAddIn.InitLDServerAPIHostAddress();
                    Logger.Debugs("ThisAddIn.InitLDServerAPIHostAddress(); End...");
                }
                catch (Exception ex)
                {
                    Logger.Debugs("ThisAddIn.InitLDServerAPIHostAddress(); Ex...");
                    Logger.Debugs(ex);
                }

                if (CurrentUserModel == null)
                {
                    Logger.Debugs("ThisAddIn_Startup Run : 当前用户为空，设置登录标记为false，设置Ribbon的等待按钮和保存上传按钮不能用");
                    ThisAddIn.IsLogin = false;
                    ThisAddIn.SetRibbonEnabled(false);
                }
                else
                {
                    #region 用户名口令登录

                    ThisAddIn.SetRibbonEnabled(false);
                    Logger.Debugs("ThisAddIn_Startup Run : 当前用户不为空，开始验证联想网盘的账号 ");

                    Logger.Debugs("ThisAddIn_Startup Run : 当前用户不为空，开始验证联想网盘的账号，添加LoginCompleteEvent，发送Login请求 ");

                    ServerApi.BeginGetLoginCompleteEvent += ServerApi_BeginGetLoginCompleteEvent;
                    ServerApi.SendLogin(CurrentUserModel.UserName, CurrentUserModel.PassWord, PageCode.ThisAddIn);
                    #endregion
                    
                }

                Logger.Debugs("ThisAddIn_Startup Run : Enter AddEvent()");

                AddEvent();

                #region SessionTimer


                SessionTimer = new System.Timers.Timer();
                SessionTimer.Elapsed += new ElapsedEventHandler(SessionTimer_Elapsed);
                SessionTimer.Interval = 900000;

                Logger.Debugs("Session Timer Start");
                SessionTimer.Start();

                #endregion

                Logger.Debugs("ThisAddIn_Startup End : OutLook Start Up");

                #endregion



                try
                {
                    updataTipForm.Opacity = 0;
                    updataTipForm.Show();
                    updataTipForm.Visible = false;

                    Logger.Debugs("Application_MAPILogonComplete Begin : Outlook组件初始化完成");

                    #region UserTip

                    TipModel tipCurrent = SqlHelper.FindTipModel("FirstTipForm");

                    Logger.Debugs("Application_MAPILogonComplete Run : 读取数据库中的提示信息 ");
                    if (CurrentUserModel == null)
                    {
                        Logger.Debugs("Application_MAPILogonComplete Run : 当前用户为空， 判断提示信息的NextNoTip = false，弹出提示信息对话框");



                        EvritraConfigureForm configureForm = new EvritraConfigureForm();
                        DisplayFormDelegate dis = new DisplayFormDelegate(DisplayForm);
                        dis.Invoke(configureForm);
                    }
                    else
                    {
                        Logger.Debugs("Application_MAPILogonComplete Run : 当前用户不为空， 查看当前联想网盘的账号是否登录");
                        if (ThisAddIn.IsLogin)
                        {

                            Logger.Debugs("Application_MAPILogonComplete Run : 当前用户不为空， 联想网盘的账号未登录，判断提示信息的NextNoTip");

                            if (tipCurrent.NextNoTip)
                            {
                                Logger.Debugs("Application_MAPILogonComplete Run : 当前用户不为空， 联想网盘的账号未登录，判断提示信息的NextNoTip = true，不弹出提示信息对话框");
                            }
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Logger.Debugs("Application_MAPILogonComplete EX...");
                    Logger.Debugs(ex);
                }


            }
            catch (Exception ex)
            {
                Logger.Debugs("ThisAddIn_Startup Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 15分钟发送一次Session请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SessionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Logger.Debugs("SessionTimer_Elapsed Begin...");

                ServerApi.BeginGetUserInfoCompleteEvent += ServerApi_BeginGetUserInfoCompleteEvent;
                ServerApi.SendGetUserInfo(PageCode.ThisAddIn);


                Logger.Debugs("SessionTimer_Elapsed End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SessionTimer_Elapsed EX...");
                Logger.Debugs(ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            try
            {
                ServerApi.BeginGetLoginCompleteEvent -= ServerApi_BeginGetLoginCompleteEvent;
                serverApi.BeginGetAccountInfoCompleteEvent -= ServerApi_BeginGetAccountInfoCompleteEvent;
                ServerApi.BeginGetUserInfoCompleteEvent -= ServerApi_BeginGetUserInfoCompleteEvent;
                ServerApi.BeginGetOneUploadCompleteEvent -= ServerApi_BeginGetOneUploadCompleteEvent;
                ServerApi.BeginGetVersionCompleteEvent -= ServerApi_BeginGetVersionCompleteEvent;

                if ((CurrentOfficeVersion != OutlookVersion.Outlook2010) && (CurrentOfficeVersion != OutlookVersion.Outlook2013) && (CurrentOfficeVersion != OutlookVersion.Outlook2016))
                {
                    if (CurrentOfficeVersion == OutlookVersion.Outlook2007)
                    {
                        if (CurrentEvritraExplorerCommandBar != null)
                        {
                            CurrentEvritraExplorerCommandBar.AwaitClick -= this.AwaitButton_Click;
                            CurrentEvritraExplorerCommandBar.UserSetClick -= this.UserSetButton_Click;
                            CurrentEvritraExplorerCommandBar.WebSiteClick -= this.LoginWebButton_Click;
                        }
                    }
                }
                SessionTimer.Stop();
            }
            catch (Exception ex)
            {
                Logger.Debugs("ThisAddIn_Shutdown Ex...");
                Logger.Debugs(ex);
            }

        }

        public static void AutoUploadAttachment()
        {
            try
            {
                CommonThisAddIn.Logger.Debugs("AutoUploadAttachment Begin...");
                if (IsLogin && CurrentUserModel.AttachmentType && CurrentUserModel.AutoTransfer)
                {
                    lock (AutoTransferMail.lockobj)
                    {
                        AwaitAutoUploadMailList = new List<Outlook._MailItem>();
                    }
                    Outlook.Folder folder = CommonThisAddIn.NS.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox) as Outlook.Folder;

                    LoadMailItemFromInFolder(folder);

                    autoTransferMail.SaveToSkyDrive("/outlookMailBackupFolder");
                }

                CommonThisAddIn.Logger.Debugs("AutoUploadAttachment End...");
            }
            catch (Exception ex)
            {
                CommonThisAddIn.Logger.Debugs("AutoUploadAttachment Ex...");
                CommonThisAddIn.Logger.Debugs(ex);
            }
        }

        public static void GetAllMails(Outlook.Folders foldes, ref List<Outlook._MailItem> ls)
        {
            foreach (Outlook.MAPIFolder folder in foldes)
            {
                int itemCount = 0;
                foreach (object item in folder.Items)
                {
                    if (item is Outlook._MailItem)
                    {
                        ls.Add(item as Outlook._MailItem);
                        itemCount++;
                    }
                }
                GetAllMails(folder.Folders, ref ls);
            }
        }

        private static void LoadMailItemFromInFolder(Outlook.Folder infolder)
        {
            try
            {
                CommonThisAddIn.Logger.Debugs("LoadMailItemFromInFolder Begin...");
                if ((infolder.Folders != null) && (infolder.Folders.Count != 0))
                {
                    foreach (Outlook.Folder item in infolder.Folders)
                    {
                        LoadMailItemFromInFolder(item);
                    }
                }

                foreach (object item in infolder.Items)
                {
                    Outlook._MailItem mailitem = (item as Outlook._MailItem);

                    if ((mailitem != null) && (mailitem.ReceivedTime > CurrentRecordMailModel.UploadLastMailTime))
                    {
                        lock (AutoTransferMail.lockobj)
                        {
                            AwaitAutoUploadMailList.Add(mailitem);
                            List<Outlook._MailItem> lstMessages = AwaitAutoUploadMailList.OrderBy(n => n.ReceivedTime).ToList();
                            AwaitAutoUploadMailList.Clear();
                            foreach (Outlook._MailItem AwaitAutoUploadMail in lstMessages)
                            {
                                AwaitAutoUploadMailList.Add(AwaitAutoUploadMail);
                            }
                        }
                    }
                }
                CommonThisAddIn.Logger.Debugs("LoadMailItemFromInFolder End...");
            }
            catch (Exception ex)
            {
                CommonThisAddIn.Logger.Debugs("LoadMailItemFromInFolder Ex...");
                CommonThisAddIn.Logger.Debugs(ex);
            }
        }

        public static void LogoutUserClearAutoUploadList()
        {
            try
            {
                CommonThisAddIn.Logger.Debugs("LogoutUserClearAutoUploadList Begin...");
                AwaitAutoUploadMailList.Clear();
                autoTransferMail.ClearThreadDic();
                CommonThisAddIn.Logger.Debugs("LogoutUserClearAutoUploadList End...");
            }
            catch (Exception ex)
            {
                CommonThisAddIn.Logger.Debugs("LogoutUserClearAutoUploadList Ex...");
                CommonThisAddIn.Logger.Debugs(ex);
            }
        }
        private void ServerApi_BeginGetLoginCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent Begin : 接收LoginCompleteEvent");
                if (e.Handle) { Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent End : LoginCompleteEvent事件已经处理过"); return; }
                if ((PageCode)e.UserState == PageCode.ThisAddIn) { CommonConfigure.BefortLoginDateTime = DateTime.Now; e.Handle = true; Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent Run : 删除LoginCompleteEvent"); ServerApi.BeginGetLoginCompleteEvent -= this.ServerApi_BeginGetLoginCompleteEvent; }
                else { return; }

                CurrentUserModel.IsLastLoginStatus = true;
                if (e.Data == ErrorCode.Success)
                {
                    Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent Run : 当前用户不为空，联想网盘的账号登录成功，设置登录标记为false，设置Ribbon的等待按钮和保存上传按钮可以使用，更新当前用户的最后登录时间到数据库中");
                    ThisAddIn.IsLogin = true;

                    if (CurrentUserModel.ShareFile == null || CurrentUserModel.ShareFile.Trim() == "")
                    {
                        ServerHelper.LDServerApi.ShareFolder = "/outlook_CloudAttachments";
                    }
                    else
                    {
                        ServerHelper.LDServerApi.ShareFolder = CurrentUserModel.ShareFile;
                    }

                    ThisAddIn.SetRibbonEnabled(true);
                    CurrentUserModel.LastLoginTime = DateTime.Now;
                    SqlHelper.Updata(CurrentUserModel);

                    ServerApi.BeginGetAccountInfoCompleteEvent += ServerApi_BeginGetAccountInfoCompleteEvent;
                    ServerApi.BeginGetUserInfoCompleteEvent += ServerApi_BeginGetUserInfoCompleteEvent;
                    Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent Run : 当前用户不为空，联想网盘的账号登录成功，发送 AccountInfo请求，UserInfo请求");
                    ServerApi.SendGetAccountInfo(PageCode.ThisAddIn);
                    ServerApi.SendGetUserInfo(PageCode.ThisAddIn);



                    Thread AutoUploadThread = new Thread(AutoUploadAttachment);
                    AutoUploadThread.Start();

                    try
                    {
                        ServerApi.BeginGetVersionCompleteEvent += ServerApi_BeginGetVersionCompleteEvent;

                        XmlDocument doc = new XmlDocument();
                        string url = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData") + @"\VersionUrl.xml";
                        url = url.Replace(@"\\", @"\");
                        Logger.Debugs("VersionUrl.xml Path = " + url);
                        doc.Load(url);

                        XmlNode childNode = doc.SelectSingleNode("VersionUrl");
                        string host = ServerHelper.LDServerApi.HOST.Remove(ServerHelper.LDServerApi.HOST.Count() - 1);
                        CommonConfigure.UpdataREPath = childNode.ChildNodes[1].InnerText;
                        CommonConfigure.UpdateDownURL = host + CommonConfigure.UpdataREPath;
                        childNode.FirstChild.InnerText = host;



                        string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData");
                        DirectoryInfo directory = new DirectoryInfo(path);
                        directory.Create();
                        childNode.ChildNodes[0].InnerText = CurrentAdvancedSettingsModel.ServerAddress;

                        childNode.ChildNodes[2].InnerText = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                        string versionUrlFile = path + @"\VersionUrl.xml";
                        doc.Save(versionUrlFile);
                        Logger.Debugs("获取更新服务器地址 ：....................... " + CommonConfigure.UpdateDownURL);
                        ServerApi.SendGetVersion(CommonConfigure.UpdateDownURL, PageCode.ThisAddIn);


                    }
                    catch (Exception ex)
                    {
                        Logger.Debugs("Application_MAPILogonComplete Ex...");
                        Logger.Debugs(ex);
                    }
                }
                else
                {
                    Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent Run : 当前用户不为空，联想网盘的账号登录失败，设置登录标记为false，设置Ribbon的等待按钮和保存上传按钮不能用");
                    ThisAddIn.IsLogin = false;
                    if (CurrentUserModel.ShareFile == null || CurrentUserModel.ShareFile.Trim() == "")
                    {
                        ServerHelper.LDServerApi.ShareFolder = "/outlook_CloudAttachments";
                    }
                    else
                    {
                        ServerHelper.LDServerApi.ShareFolder = CurrentUserModel.ShareFile;
                    }
                    ThisAddIn.SetRibbonEnabled(false);

                    LogoutUserClearAutoUploadList();
                }
                if (ThisAddIn.IsLogin && ConfigureForm != null)
                {
                    ConfigureForm.AsyncInitConfigureForm(CurrentUserModel);
                }


                Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent End : 接收LoginCompleteEvent");
                
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetLoginCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        private void ServerApi_BeginGetAccountInfoCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent Begin : 接收SendGetAccountInfo");
                if (e.Handle) { Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent End : SendGetAccountInfo已经处理过"); return; }
                if ((PageCode)e.UserState == PageCode.ThisAddIn) { CommonConfigure.BefortLoginDateTime = DateTime.Now; e.Handle = true; ServerApi.BeginGetAccountInfoCompleteEvent -= this.ServerApi_BeginGetAccountInfoCompleteEvent; }
                else { return; }
                if (e.Data == ErrorCode.Success)
                {
                    Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent Run : 读取Account信息成功，此时提前打开用户设置窗口，显示Null");
                    string response = e.AppData as string;
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    ThisAddIn.CurrentAccountJson = serializer.Deserialize<AccountJson>(response);
                }
                else
                {
                    Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent Run : 读取Account信息失败");
                    ThisAddIn.CurrentAccountJson = null;
                }
                if (ThisAddIn.CurrentAccountJson != null && ConfigureForm != null)
                {
                    ConfigureForm.AsyncInitAccountGroup(ThisAddIn.CurrentAccountJson);
                }

                Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent End : 接收SendGetAccountInfo");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        private void ServerApi_BeginGetUserInfoCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent Begin : 接收SendGetUserInfo");
                if (e.Handle) { Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent End : SendGetUserInfo已经处理过"); return; }
                if ((PageCode)e.UserState == PageCode.ThisAddIn) { CommonConfigure.BefortLoginDateTime = DateTime.Now; e.Handle = true; ServerApi.BeginGetUserInfoCompleteEvent -= this.ServerApi_BeginGetUserInfoCompleteEvent; }
                else { return; }
                if (e.Data == ErrorCode.Success)
                {
                    Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent Run : 读取UserInfo信息成功，此时提前打开用户设置窗口，显示Null");
                    string response = e.AppData as string;
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    CurrentUserJson = serializer.Deserialize<UserJson>(response);
                }
                else
                {
                    Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent Run : 读取UserInfo信息失败");
                    CurrentUserJson = null;
                }

                if (CurrentUserJson != null && ConfigureForm != null)
                {
                    ConfigureForm.AsyncInitUserGroup(CurrentUserJson);
                }

                Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent End : 接收SendGetUserInfo");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }


        private delegate void DisplayFormDelegate(EvritraConfigureForm form);
        private void DisplayForm(EvritraConfigureForm form)
        {
            System.Threading.Thread.Sleep(1200);
            form.InitConfigureForm(CurrentUserModel);
            form.ShowDialog();
        }

        private void Application_MAPILogonComplete()
        {
            try
            {
                #region 弹出上次退出时未发送的草稿箱
                RecordDraftBoxModel recordDraftBox = SqlHelper.LastRecordDraftBox();
                if (recordDraftBox != null)
                {
                    if (recordDraftBox.IsTipDraftBox)
                    {
                        DialogResult dialogResult = MessageBox.Show("您有未发送并含有大附件的邮件,是否重新打开发送?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dialogResult == DialogResult.Yes)
                        {
                            GetDraftBoxMail();
                        }

                        //不弹出
                        recordDraftBox.IsTipDraftBox = false;
                        SqlHelper.UpdataRecordDraftBox(recordDraftBox);
                    }
                }
                #endregion
                Logger.Debugs("Application_MAPILogonComplete End : Outlook组件初始化完成");

            }
            catch (Exception ex)
            {
                Logger.Debugs("Application_MAPILogonComplete Ex...");
                Logger.Debugs(ex);
            }

        }



        private void ServerApi_BeginGetVersionCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetVersionCompleteEvent Begin...");
                if (e.Handle) { Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent End : SendGetAccountInfo已经处理过"); return; }
                if ((PageCode)e.UserState == PageCode.ThisAddIn) { CommonConfigure.BefortLoginDateTime = DateTime.Now; e.Handle = true; ServerApi.BeginGetVersionCompleteEvent -= this.ServerApi_BeginGetVersionCompleteEvent; }
                else { return; }
                if (e.Data == ErrorCode.Success)
                {
                    string response = e.AppData as string;
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    VersionJson model = serializer.Deserialize<VersionJson>(response);
                    Logger.Debugs("获取更新服务器地址返回内容 ：....................... " + (e.AppData as string));
                    if (model.VersionNum.Trim() != EvritraVersion.Trim())
                    {
                        Visible = true;
                        Thread updateThread = new Thread(this.SetFormThread);
                        updateThread.Start(model);
                    }
                }
                Logger.Debugs("ServerApi_BeginGetVersionCompleteEvent End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetVersionCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        private delegate void SetFormDelegate(object form);
        private void SetFormThread(object obj)
        {
            SetFormDelegate setFormdelegate = new SetFormDelegate(SetForm);
            setFormdelegate.Invoke(obj);
        }

        private void SetForm(object obj)
        {
            try
            {
                Logger.Debugs("SetForm Begin...");
                VersionJson model = obj as VersionJson;
                updataTipForm.InitUpdataTipFormAndShow(model);
                Logger.Debugs("SetForm End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetForm Ex...");
                Logger.Debugs(ex);
            }
        }



        #endregion

        #region DraftBoxMail

        /// <summary>
        /// 加载草稿箱大附件邮件
        /// </summary>
        public void GetDraftBoxMail()
        {
            try
            {
                Logger.Debugs("GetDraftBoxMail Begin...");
                List<Outlook._MailItem> DraftBoxMails = new List<Outlook._MailItem>();
                List<DraftBoxMailModel> Ret = SqlHelper.AllDraftBoxMail();
                if (Ret == null || Ret.Count == 0) { return; }

                Outlook.Folder draftsFolder = CommonThisAddIn.NS.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDrafts) as Outlook.Folder;

                foreach (object item in draftsFolder.Items)
                {
                    Outlook._MailItem mailitem = item as Outlook._MailItem;

                    if (mailitem != null)
                    {
                        foreach (DraftBoxMailModel model in Ret)
                        {
                            string subject = mailitem.Subject == null ? "" : mailitem.Subject;
                            if (subject == model.MailSubject && mailitem.CreationTime == model.MailCreateTime)
                            {
                                mailitem.Display(Missing.Value);
                            }
                        }
                    }
                }

                Logger.Debugs("GetDraftBoxMail End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("GetDraftBoxMail Ex...");
                Logger.Debugs(ex);
            }
        }
        #endregion

        #region Weird stuff
        private void mailitem_Unload()
        {

        }

        private void mailevent_Read()
        {

        }

        private void mailitem_PropertyChange(string Name)
        {

        }

        private void mailitem_Write(ref bool Cancel)
        {

        }

        private void mailitem_CustomPropertyChange(string Name)
        {

        }

        private void mailitem_BeforeRead()
        {

        }

        private void mailitem_BeforeCheckNames(ref bool Cancel)
        {

        }

        private void mailitem_Read()
        {

        }



        private void mailitem_Open(ref bool Cancel)
        {
            try
            {
                Logger.Debugs("mailitem_Open Begin...");
                Outlook.MailItem mailitem = this.currentitem as Outlook.MailItem;
                //如果邮件不存在
                if (mailitem == null)
                {
                    Logger.Debugs("mailitem_Open : mailitem == null");
                    return;
                }
                Outlook.Inspector insp = mailitem.GetInspector;

                //草稿箱邮件
                Outlook.Folder draftsFolder = CommonThisAddIn.NS.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDrafts) as Outlook.Folder;
                //已删除邮件
                Outlook.Folder deletedFolder = CommonThisAddIn.NS.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems) as Outlook.Folder;
                //已发送邮件
                Outlook.Folder sentFolder = CommonThisAddIn.NS.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail) as Outlook.Folder;

                Outlook.Folder parentFolder = mailitem.Parent as Outlook.Folder;
                if (parentFolder != null && parentFolder.EntryID == draftsFolder.EntryID)
                {
                    return;
                }

                if (parentFolder != null && parentFolder.EntryID == deletedFolder.EntryID)
                {
                    return;
                }

                if (parentFolder != null && parentFolder.EntryID == sentFolder.EntryID)
                {
                    return;
                }


                if (mailitem.Body != null && mailitem.Body.ToString().Trim() != "" && mailitem.Subject != null)
                {
                    if ((IsReply || IsReplyAll || IsForward))
                    {
                        IsReply = false;
                        IsReplyAll = false;
                        IsForward = false;
                        Logger.Debugs("mailitem_Open : IsReply || IsReplyAll || IsForward");
                    }
                    else if (!mailitem.Subject.Contains("FW:") && !mailitem.Subject.Contains("转发: ") || mailitem.To != null)
                    {
                        if (!mailitem.Subject.Contains("RE:") && !mailitem.Subject.Contains("答复: ") || mailitem.SenderEmailAddress != null)
                        {
                            Logger.Debugs("mailitem_Open : return");
                            Logger.Debugs("mailitem_Open : return : IsReply :" + IsReply.ToString() + "   IsReplyAll : " + IsReplyAll.ToString() + "  IsForward :" + IsForward.ToString());
                            return;
                        }
                    }
                }
                else if (mailitem.To != null)
                {
                    return;
                }
                Logger.Debugs("xianshi");

                string styles = "<p class=MsoNormal><span lang=EN-US><o:p>&nbsp;</o:p></span></p><p class=MsoNormal><span lang=EN-US style='height:0px;'><o:p>&nbsp;</o:p></span></p>";
                string ShareHtml = string.Format(CommonConfigure.NewShareHtml, "id='EvritraDiv'>");
                string insertHtml = styles + ShareHtml;

                string findStr = "<body";
                int index1 = mailitem.HTMLBody.IndexOf(findStr);

                string findStr2 = "<div";
                int index2 = mailitem.HTMLBody.IndexOf(findStr2, index1 + findStr.Length);


                string findStr3 = ">";
                int index3 = mailitem.HTMLBody.IndexOf(findStr3, index2 + findStr2.Length);

                mailitem.HTMLBody = mailitem.HTMLBody.Insert(index3 + findStr3.Length, insertHtml);

                Logger.Debugs("mailitem_Open End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("mailitem_Open Ex...");
                Logger.Debugs(ex);
            }
        }

        private void Application_NewMailEx(string EntryIDCollection)
        {
            try
            {
                Logger.Debugs("Application_NewMailEx Begin...");

                if (IsLogin && CurrentUserModel.AttachmentType && CurrentUserModel.AutoTransfer)
                {


                    Outlook._MailItem mailitem = NS.GetItemFromID(EntryIDCollection, Missing.Value) as Outlook._MailItem;
                    lock (AutoTransferMail.lockobj)
                    {
                        AwaitAutoUploadMailList.Add(mailitem);
                    }

                    autoTransferMail.SaveToSkyDrive("/outlookMailBackupFolder");
                }


                Logger.Debugs("Application_NewMailEx End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("Application_NewMailEx Ex...");
                Logger.Debugs(ex);
            }
        }
        #endregion Weird stuff

        #region Explorer
        private void Application_ItemSend(object Item, ref bool Cancel)
        {
            try
            {

                Outlook.MailItem item = Item as Outlook.MailItem;
                Outlook._MeetingItem meetingItem = Item as Outlook._MeetingItem;

                if (item == null) { return; }

                MelbeNex_2010.Model.MailSavePath mailsavepath = MelbeNex_2010.Model.MailSavePathManager.Instance.FindMailSavePathByMailItemObj(item);
                if ((mailsavepath != null) && (!mailsavepath.UploadComplete))
                {
                    var selectResult = MessageBox.Show("邮件正在通过 从本地选择 的方式上传文件！\r\n确定：发送邮件；\r\n取消：中止发送操作；", "提示", MessageBoxButtons.OKCancel);
                    if (selectResult == DialogResult.Cancel)
                    {
                        Cancel = true;
                        return;
                    }
                    else if (mailsavepath.CancleTask != null)
                    {
                        mailsavepath.CancleTask.Invoke();
                    }
                    MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(item);
                }

                string subject = item.Subject;


                #region ValidateMailItem
                Logger.Debugs("Application_ItemSend Begin : MailItem发送邮件名称 ： " + subject);
                TimeSpan sp = (DateTime.Now - CommonConfigure.BefortLoginDateTime);
                if (sp.TotalHours >= CommonConfigure.ChaoShiHours)
                {
                    ThisAddIn.IsLogin = false;
                }

                if ((CurrentUserModel == null) || (!ThisAddIn.IsLogin))
                {
                    Logger.Debugs("Application_ItemSend Run : 当前用户没有登录，直接发送邮件，不使用联想网盘");
                    Logger.Debugs("Application_ItemSend End : MailItem发送邮件名称 ： " + subject);
                    MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(item);

                    return;
                }

                if (!CurrentUserModel.AttachmentType)
                {
                    MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(item);
                    return;
                }
                #region 只要能判断大附件占的个数是大于0的就用联想网盘

                #region V1
                #region 需要上传大附件

                int invalidFilesNum = 0;
                List<string> internalNames = CommonConfigure.GetInternalFileNames(item.HTMLBody);
                for (int i = item.Attachments.Count; i > 0; i--)
                {
                    Outlook.Attachment attachment = item.Attachments[i];
                    if (attachment.Size == 0)
                    {
                        invalidFilesNum++;
                        continue;
                    }
                    bool isContains = false;
                    foreach (string name in internalNames)
                    {
                        if (attachment.DisplayName == name || attachment.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg" || attachment.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg" || (attachment.DisplayName == "title.jpg" && attachment.Size == 13248) || (attachment.DisplayName == "bottom.jpg" && attachment.Size == 12456) || (attachment.DisplayName == "left.jpg" && attachment.Size == 4607) || (attachment.DisplayName == "right.jpg" && attachment.Size == 4587))
                        {
                            isContains = true;
                            break;
                        }
                    }

                    if (!isContains && CurrentUserModel.FileType && CurrentUserModel.FileFilter != "用逗号分开(例如:.doc,.xls)")
                    {
                        string[] array = CurrentUserModel.FileFilter.Split(',');
                        List<string> fileType = new List<string>();
                        foreach (string filterType in array)
                        {
                            string[] typeParts = filterType.Split('.');
                        }
                        string fileName = "." + attachment.FileName.Split('.').Last();
                        foreach (string filterType in array)
                        {
                            if (fileName == filterType)
                            {
                                isContains = true;
                                break;
                            }
                        }
                    }

                    if (!isContains)
                    {
                        if (CurrentUserModel.MinAttchmentSize == 0 && CurrentUserModel.MaxAttchmentSize == -1)
                        {
                            attachment.Position = 2;
                        }
                        else
                        {
                            double length = attachment.Size / 1024.0 / 1024.0;
                            if (length < CurrentUserModel.MinAttchmentSize || length > ((CurrentUserModel.MaxAttchmentSize == -1) ? int.MaxValue : CurrentUserModel.MaxAttchmentSize))
                            {
                                invalidFilesNum++;
                            }
                            else
                            {
                                attachment.Position = 2;
                            }
                        }
                    }
                    else
                    {
                        invalidFilesNum++;
                    }
                }
                Logger.Debugs("Application_ItemSend Run : 计算邮件名称 ： " + subject + " 的无效附件个数count = " + invalidFilesNum.ToString());
                if (item.Attachments.Count - invalidFilesNum <= 0)
                {
                    Logger.Debugs("Application_ItemSend Run : 计算 附件总数- 无效附件数 = 0 得到邮件名称 ： " + subject + " 没有附件要上传");

                    EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(Item);
                    if (lenovomailitem != null)
                    {
                        Logger.Debugs("Application_ItemSend Run : EvritraMail的List中有该邮件，则从List中删除。不使用联想网盘");
                        EvritraMail.Instance.RemoveEvritraMailItem(lenovomailitem);
                        ShareMark.Instance.RemoveShareMarkByMailItem(item);
                    }
                    else
                    {
                        Logger.Debugs("Application_ItemSend Run : EvritraMail的List中没有有该邮件，不使用联想网盘");

                    }

                    Logger.Debugs("Application_ItemSend End : MailItem发送邮件名称 ： " + subject);
                    if (mailsavepath != null)
                    {
                        bool isContainsTip = false;
                        foreach (Outlook.Attachment attachment in item.Attachments)
                        {
                            if (attachment.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg" || attachment.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg")
                            {
                                isContainsTip = true;
                                break;
                            }
                        }
                        if (!isContainsTip)
                        {
                            try
                            {
                                string attTip = System.IO.Path.Combine(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Assets"), "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg");
                                item.Attachments.Add(attTip, Outlook.OlAttachmentType.olOLE, 1, Type.Missing);
                            }
                            catch(Exception ex)
                            {
                                Logger.Debugs("English OS");
                                Logger.Debugs(ex);
                                item.Attachments.Add(System.IO.Path.Combine(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Assets"), "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg"), Outlook.OlAttachmentType.olOLE, 1, Type.Missing);
                            }
                        }
                    }
                    MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(item);
                    return;
                }
                else
                {
                    Logger.Debugs("Application_ItemSend Run : 邮件名称 ： " + subject + " 含有附件count = " + item.Attachments.Count.ToString() + " 使用联想网盘");
                }
                #endregion


                EvritraMailItem lenovomailitem2 = EvritraMail.Instance.FindEvritraMailItem(Item);

                #region SendMailTipForm
                if (CurrentUserModel.SendMailTip && lenovomailitem2 == null)
                {
                    MelbeNex_2010.Forms.SendMailTipForm form = new MelbeNex_2010.Forms.SendMailTipForm();
                    form.InitSendMailTipForm(CurrentUserModel);
                    DialogResult result = form.ShowDialog();

                    if (result != DialogResult.OK)
                    {
                        if (result == DialogResult.Abort)
                        {
                            Cancel = true;
                            return;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(item);
                            return;
                        }
                    }

                }
                #endregion



                #region FindEvritraMail
                if (lenovomailitem2 == null)
                {
                    Logger.Debugs("Application_ItemSend Run : 邮件名称 ： " + subject + "是第一次发送，取消发送，添加到LenovoMail的List中");
                    lenovomailitem2 = new EvritraMailItem();

                    lenovomailitem2.OutlookMailItem = Item;
                    lenovomailitem2.IsSend = false;

                    EvritraMail.Instance.AddEvritraMailItem(lenovomailitem2);

                    #region SetMarkRead
                    ShareMark mark = ShareMark.Instance.CreateShareMark();

                    ShareMark.Instance.InsertMailItemShareMark(item, mark);
                    #endregion

                    Cancel = true;
                }
                else
                {
                    Logger.Debugs("Application_ItemSend Run : 邮件名称 ： " + subject + "是上传完附件发送的，从LenovoMail的List中删除");
                    lenovomailitem2.IsSend = true;


                    EvritraMail.Instance.RemoveEvritraMailItem(lenovomailitem2);
                    ShareMark.Instance.RemoveShareMarkByMailItem(item);
                    Cancel = false;

                    Logger.Debugs("Application_ItemSend End : MailItem发送邮件名称 ： " + subject);
                    MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(item);
                    return;
                }
                #endregion


                #region BeginThreadUpLoad
                Logger.Debugs("Application_ItemSend Run : 邮件名称 ： " + subject + "是第一次发送，取消发送，关闭Mail窗口");

                item.GetInspector.Close(Outlook.OlInspectorClose.olDiscard);

                Logger.Debugs("Application_ItemSend Run : 邮件名称 ： " + subject + "是第一次发送，取消发送，开启线程，将附件上传到联想网盘");
                Thread BeginUpLoadAttachmentThread = new Thread(this.BeginUpLoadAttachment);
                BeginUpLoadAttachmentThread.Start(item);

                Logger.Debugs("Application_ItemSend End : MailItem发送邮件名称 ： " + subject);
                #endregion

                return;

                #endregion
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Debugs("Application_ItemSend Ex...");
                Logger.Debugs(ex);
            }
        }
        #endregion

        #region Application & Explorer Quit Event
        private void applicaitonevent_Quit()
        {
            try
            {
                Logger.Debugs("applicationevent_Quit Begin...");

                //草稿箱邮件记录全部清掉，如果包含了大附件邮件则记录
                SqlHelper.DeleteAllDraftBoxMail();

                RecordDraftBoxModel recordex = SqlHelper.LastRecordDraftBox();
                if (EvritraMail.Instance.EvritraMailItemList.Count != 0)
                {

                    #region 草稿箱说明
                    try
                    {
                        foreach (EvritraMailItem lenovomailitem in EvritraMail.Instance.EvritraMailItemList)
                        {
                            (lenovomailitem.OutlookMailItem as Outlook.MailItem).Save();

                            Outlook._MailItem item = lenovomailitem.OutlookMailItem as Outlook.MailItem;


                            DraftBoxMailModel model = new DraftBoxMailModel();
                            model.MailSubject = item.Subject == null ? "" : item.Subject;
                            model.MailCreateTime = item.CreationTime;

                            SqlHelper.InsertDraftBoxMail(model);


                        }

                        LogoutUserClearAutoUploadList();
                    }
                    catch (Exception ex)
                    {
                        Logger.Debugs("applicaitonevent_Quit Ex...");
                        Logger.Debugs(ex);
                    }
                    #endregion


                    #region 弹出


                    if (recordex == null)
                    {
                        recordex = new RecordDraftBoxModel();
                        recordex.ID = 1;
                        recordex.IsTipDraftBox = true;
                        SqlHelper.InsertRecordDraftBox(recordex);
                    }
                    else
                    {
                        recordex.IsTipDraftBox = true;
                        SqlHelper.UpdataRecordDraftBox(recordex);
                    }

                    MessageBox.Show("您正在使用云附件的方式发送邮件!此邮件将被保存到草稿箱,重新启动后您可到草稿箱重新发送!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    #endregion

                }
                else if (recordex != null)
                {
                    recordex.IsTipDraftBox = false;
                    SqlHelper.UpdataRecordDraftBox(recordex);
                }
                Logger.Debugs("applicationevent_Quit End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("applicationevent_Quit Ex...");
                Logger.Debugs(ex);
            }
        }

        #endregion


        #region InitializeRibbonButtonEvent
        public void AwaitButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Logger.Debugs("AwaitButton_Click Begin : ");
                attachmentListForm = new AttachmentListForm();

                attachmentListForm.FormClosed += attachmentListForm_FormClosed;

                long totallength = 0;//待上传附件总大小
                long pastuplength = 0;//附件已上传大小


                lock (EvritraAttachments.Instance.EvritraAttachmentItemList)
                {
                    totallength = 0;
                    pastuplength = 0;
                    foreach (EvritraAttachmentItem item in EvritraAttachments.Instance.EvritraAttachmentItemList)
                    {
                        Outlook.Attachment attachment = item.OutlookAttachment as Outlook.Attachment;

                        attachmentListForm.AddDataRow(attachment.DisplayName, (item.RestTime == "" ? "等待上传" : item.RestTime), item.ProgressValue.ToString(), attachment.GetHashCode().ToString(), CommonConfigure.ToSizeString(attachment.Size));
                        totallength += item.AttachmentLength;
                        pastuplength += item.PastUploadAttachmentLength;
                    }

                    EvritraAttachments.Instance.AllMailAllAttachmentAllLength = totallength;
                    EvritraAttachments.Instance.PastUploadAllMailAllAttachmentAllLength = pastuplength;
                }

                int percent = EvritraAttachments.Instance.AllMailAllAttachmentAllLength == 0 ? 0 : (int)(((double)EvritraAttachments.Instance.PastUploadAllMailAllAttachmentAllLength) / EvritraAttachments.Instance.AllMailAllAttachmentAllLength * 100);

                attachmentListForm.InitAttachmentListForm(percent);

                attachmentListForm.ShowDialog();
                Logger.Debugs("AwaitButton_Click End : ");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AwaitButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        private void attachmentListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            attachmentListForm = null;
        }

        private AttachmentListForm attachmentListForm;

        private void WriteLineInfo(string SaveLocation, Outlook.MailItem mailitem)
        {
        }


        #region 带进度上传附件到联想网盘
        public void BeginUpLoadAttachment(object obj)
        {
            try
            {
                Logger.Debugs("BeginUpLoadAttachment Begin : MailItem发送邮件");
                Outlook._MailItem mailitem = obj as Outlook._MailItem;

                if (mailitem == null)
                {

                    Logger.Debugs("BeginUpLoadAttachment Begin : MailItem发送邮件 mailitem == null return");
                    return;
                }

                string subject = mailitem.Subject;
                Logger.Debugs("BeginUpLoadAttachment Begin : MailItem发送邮件名称 ： " + subject);



                if (CurrentUserModel != null)
                {
                    Logger.Debugs("BeginUpLoadAttachment Run : MailItem发送邮件名称 ： " + subject + " 当前用户存在");
                    if (!CurrentUserModel.AttachmentType)
                    {
                        Logger.Debugs("BeginUpLoadAttachment Run : MailItem发送邮件名称 ： " + subject + " 当前用户存在，设置为不保存到联想网盘，直接发送邮件");
                        Logger.Debugs("BeginUpLoadAttachment End : MailItem发送邮件名称 ： " + subject);
                        mailitem.Send();

                        MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(mailitem);

                        return;
                    }


                    bool check = false;
                    #region Mail HTML

                    if (CommonConfigure.sharehtml != "")
                    {
                        if (CurrentUserModel.FanWei)
                        {
                            //如果不受到大小限制 那么就直接打开
                            if (CurrentUserModel.MinAttchmentSize == 0 && CurrentUserModel.MaxAttchmentSize == -1)
                            {
                                check = false;
                                Logger.Debugs("BeginUpLoadAttachment Run : MailItem发送邮件名称 ： " + subject + " 当前用户存在,附件大小不受限制方式");
                                Logger.Debugs("BeginUpLoadAttachment Run : 附件不受到限制的上传方式,获取分享链接格式成功");
                                Logger.Debugs("BeginUpLoadAttachment Run : 附件不受到限制的上传方式,获取分享链接格式成功，检查附件大小，上传附件到联想网盘");

                            }
                            else
                            {
                                Logger.Debugs("BeginUpLoadAttachment Run : MailItem发送邮件名称 ： " + subject + " 当前用户存在,附件大小受限制方式");
                                Logger.Debugs("BeginUpLoadAttachment Run : 附件受到限制的上传方式,获取分享链接格式成功");
                                Logger.Debugs("BeginUpLoadAttachment Run : 附件受到限制的上传方式,获取分享链接格式成功，检查附件大小，上传附件到联想网盘");

                                check = true;
                            }
                        }
                        else
                        {
                            check = false;
                        }

                        Logger.Debugs("BeginUpLoadAttachment Run : Enter CheckAttachments(mailitem, check)");

                        CheckAttachments(mailitem, check);
                        bool UploadEvritraAttachmentListHasAttachments = false;

                        long withoutUploadEvritraAttachmentAllLength = 0;
                        foreach (Outlook.Attachment attachment in mailitem.Attachments)
                        {
                            if (attachment.Position == 2)
                            {
                                attachment.Position = 1;
                                UploadEvritraAttachmentListHasAttachments = true;
                                withoutUploadEvritraAttachmentAllLength += attachment.Size;
                            }
                        }

                        if (!UploadEvritraAttachmentListHasAttachments)
                        {
                            mailitem.Send();

                            MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(mailitem);
                            return;
                        }

                        ServerApi.BeginGetValidateFileSizeCompleteEvent += ServerApi_BeginGetValidateFileSizeCompleteEvent;

                        ServerApi.SendValidateFileSize(ServerHelper.LDServerApi.ShareFolder, withoutUploadEvritraAttachmentAllLength.ToString(), PageCode.ThisAddIn, mailitem);
                    }
                    else
                    {
                        Logger.Debugs("BeginUpLoadAttachment Run : 附件受到限制的上传方式,获取分享链接格式失败");
                    }
                    #endregion
                }
                else
                {
                    MessageBox.Show("云存储系统未登录，请登录后进行操作，邮件自动保存", "提示");
                    Logger.Debugs("BeginUpLoadAttachment Run : 云存储系统未登录，请登录后进行操作，邮件自动保存 MailItem发送邮件名称 ： " + subject);
                    mailitem.Save();

                }




                Logger.Debugs("BeginUpLoadAttachment End : MailItem发送邮件名称 ： " + subject);
            }
            catch (Exception ex)
            {
                Logger.Debugs("BeginUpLoadAttachment EX...");
                Logger.Debugs(ex);
            }

        }

        private void ServerApi_BeginGetValidateFileSizeCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                if (e.Handle) { return; }
                if ((PageCode)e.UserState == PageCode.ThisAddIn) { CommonConfigure.BefortLoginDateTime = DateTime.Now; e.Handle = true; ServerApi.BeginGetValidateFileSizeCompleteEvent -= ServerApi_BeginGetValidateFileSizeCompleteEvent; }
                else { return; }
                Outlook._MailItem mailitem = e.AppData as Outlook._MailItem;
                if (e.Data == ErrorCode.Success)
                {
                    Logger.Debugs("BeginUpLoadAttachment Run : Enter UploadAttachments(mailitem)");
                    UploadAttachments(mailitem);
                }
                else
                {
                    if (e.Data == ErrorCode.FAIL)
                    {
                        MessageBox.Show("请检查网络连接后重试", "提示");
                        EvritraAttachments.Instance.ClearEvritraAttachmentItem(mailitem.GetHashCode());
                        if (EvritraAttachments.Instance.EvritraAttachmentItemList.Count == 0)
                        {

                            Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 上传的附件最终为0，动画停止");

                            if ((CurrentOfficeVersion != OutlookVersion.Outlook2010) && (CurrentOfficeVersion != OutlookVersion.Outlook2013) && (CurrentOfficeVersion != OutlookVersion.Outlook2016))
                            {
                                if (CurrentOfficeVersion == OutlookVersion.Outlook2007)
                                {
                                    if (CurrentEvritraExplorerCommandBar != null)
                                    {
                                        CurrentEvritraExplorerCommandBar.StopStoryboard();
                                    }
                                    if (destopfrom != null)
                                    {
                                        destopfrom.StopStoryboard();
                                    }
                                }
                            }

                        }

                        EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(mailitem);

                        if (lenovomailitem != null)
                        {
                            Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 邮件保存,从LenovoMail的List中删除");
                            lenovomailitem.IsSend = true;
                            EvritraMail.Instance.RemoveEvritraMailItem(lenovomailitem);
                            ShareMark.Instance.RemoveShareMarkByMailItem(mailitem);
                        }
                        mailitem.Display(this.missing);
                    }
                    else if (e.Data == ErrorCode.ProtocolError)
                    {
                        DialogResult selectresult = MessageBox.Show("帐户空间不足！是否继续发送邮件？\r\n选择“是”，使用Outlook附件功能继续发送邮件；\r\n选择“否”，终止邮件发送，将邮件保存到“草稿箱”。", "提示", MessageBoxButtons.YesNo);
                        EvritraAttachments.Instance.ClearEvritraAttachmentItem(mailitem.GetHashCode());
                        if (EvritraAttachments.Instance.EvritraAttachmentItemList.Count == 0)
                        {

                            Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 上传的附件最终为0，动画停止");

                            if ((CurrentOfficeVersion != OutlookVersion.Outlook2010) && (CurrentOfficeVersion != OutlookVersion.Outlook2013) && (CurrentOfficeVersion != OutlookVersion.Outlook2016))
                            {
                                if (CurrentOfficeVersion == OutlookVersion.Outlook2007)
                                {
                                    if (CurrentEvritraExplorerCommandBar != null)
                                    {
                                        CurrentEvritraExplorerCommandBar.StopStoryboard();
                                    }
                                    if (destopfrom != null)
                                    {
                                        destopfrom.StopStoryboard();
                                    }
                                }
                            }

                        }
                        if (selectresult == DialogResult.Yes)
                        {
                            mailitem.Send();

                        }
                        else
                        {

                            EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(mailitem);

                            if (lenovomailitem != null)
                            {
                                Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 邮件保存,从LenovoMail的List中删除");
                                lenovomailitem.IsSend = true;
                                EvritraMail.Instance.RemoveEvritraMailItem(lenovomailitem);
                                ShareMark.Instance.RemoveShareMarkByMailItem(mailitem);
                            }
                            mailitem.Save();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetValidateFileSizeCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        private void CheckAttachments(Outlook._MailItem mailitem, bool check)
        {
            try
            {
                Logger.Debugs("CheckAttachments Begin : MailItem发送邮件名称 ： " + mailitem.Subject);
                foreach (object attachmentObject in mailitem.Attachments)
                {
                    Outlook.Attachment attachment = attachmentObject as Outlook.Attachment;
                    //附件大小受到限制
                    if (check)
                    {
                        Logger.Debugs("CheckAttachments Run : 附件大小需要检查 ");


                        double length = attachment.Size / 1024.0 / 1024.0;
                        if (length < CurrentUserModel.MinAttchmentSize || length > ((CurrentUserModel.MaxAttchmentSize == -1) ? int.MaxValue : CurrentUserModel.MaxAttchmentSize))
                        {
                            Logger.Debugs("CheckAttachments Run : 附件受到限制不能上传的附件Name = " + attachment.DisplayName);
                        }

                        else
                        {
                            if (attachment.Position == 2)
                            {
                                Logger.Debugs("CheckAttachments Run : 附件受到限制能够上传的附件Name = " + attachment.DisplayName);
                                EvritraAttachmentItem lenovoattachmentitem = new EvritraAttachmentItem();

                                lenovoattachmentitem.MailId = mailitem.GetHashCode();
                                lenovoattachmentitem.OutlookAttachment = attachment;
                                lenovoattachmentitem.AttachmentDisplayName = attachment.DisplayName;
                                lenovoattachmentitem.PastUploadAttachmentLength = 0;
                                lenovoattachmentitem.AttachmentLength = attachment.Size;


                                EvritraAttachments.Instance.AddEvritraAttachmentItem(lenovoattachmentitem);
                            }

                        }


                    }
                    else
                    {
                        Logger.Debugs("CheckAttachments Run : 附件大小不需要检查 ");

                        //附件大小不受到限制
                        if (attachment.Position == 2)
                        {
                            Logger.Debugs("CheckAttachments Run : 附件不受到限制能够上传的附件Name = " + attachment.DisplayName);


                            EvritraAttachmentItem lenovoattachmentitem = new EvritraAttachmentItem();

                            lenovoattachmentitem.MailId = mailitem.GetHashCode();
                            lenovoattachmentitem.OutlookAttachment = attachment;
                            lenovoattachmentitem.AttachmentDisplayName = attachment.DisplayName;
                            lenovoattachmentitem.PastUploadAttachmentLength = 0;
                            lenovoattachmentitem.AttachmentLength = attachment.Size;

                            EvritraAttachments.Instance.AddEvritraAttachmentItem(lenovoattachmentitem);
                        }
                    }


                    if (EvritraAttachments.Instance.EvritraAttachmentItemList.Count != 0)
                    {
                        if ((CurrentOfficeVersion != OutlookVersion.Outlook2010) && (CurrentOfficeVersion != OutlookVersion.Outlook2013) && (CurrentOfficeVersion != OutlookVersion.Outlook2016))
                        {
                            if (CurrentOfficeVersion == OutlookVersion.Outlook2007)
                            {
                                if (CurrentEvritraExplorerCommandBar != null)
                                {
                                    CurrentEvritraExplorerCommandBar.StartStoryboard();
                                }
                                if (destopfrom != null)
                                {
                                    destopfrom.StartStoryboard();
                                }
                            }
                        }
                    }
                }
                Logger.Debugs("CheckAttachments End : MailItem发送邮件名称 ： " + mailitem.Subject);
            }
            catch (Exception ex)
            {
                Logger.Debugs("CheckAttachments Ex...");
                Logger.Debugs(ex);
            }
        }

        public void UploadAttachments(Outlook._MailItem mailitem)
        {
            try
            {

                #region 统计上传

                if (CurrentUserJson != null)
                {
                    NoteUserBase noteuserbase = new NoteUserBase();
                    noteuserbase.Category = Categorys.CategoryName1;
                    noteuserbase.ActionName = ActionNames.SendUpload;
                    noteuserbase.Content = Contents.File;
                    noteuserbase.Uid = CurrentUserJson.User_id != "" ? CurrentUserJson.User_id : (CurrentUserJson.Uid).ToString();
                    noteuserbase.Aid = CurrentUserJson.Account_id;
                    ServerApi.SendNoteUserAction(noteuserbase);
                }

                #endregion

                #region BigAttachment Name and Object List
                Logger.Debugs("UploadAttachments Begin : MailItem发送邮件名称 ： " + mailitem.Subject);
                List<string> attachmentName = new List<string>();
                List<object> attachmentObj = new List<object>();

                int mailHashCode = mailitem.GetHashCode();

                for (int i = EvritraAttachments.Instance.EvritraAttachmentItemList.Count - 1; i > -1; --i)
                {
                    if (EvritraAttachments.Instance.EvritraAttachmentItemList[i].MailId == mailHashCode)
                    {
                        Outlook.Attachment attachment = EvritraAttachments.Instance.EvritraAttachmentItemList[i].OutlookAttachment as Outlook.Attachment;
                        attachmentName.Add(attachment.FileName);
                        attachmentObj.Add(attachment);
                    }
                }

                EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(mailitem);

                lenovomailitem.UploadAttachmentCount = attachmentName.Count;

                #endregion

                #region Action
                Action<ParamBase> Fail = UploadOneFail;
                Action<ParamBase> Sucess = UploadOneSucess;
                Func<ParamBase, bool> SaveAttachmentFunc = SaveAttachment;

                Action<ParamBase> ProgressDisplay = UploadProgress;

                attachmentName.Reverse();
                attachmentObj.Reverse();



                #region 先计算在上传到哪个文件件下面
                string SaveToSkyPath = "";
                MelbeNex_2010.Model.MailSavePath mailsavepath = MelbeNex_2010.Model.MailSavePathManager.Instance.FindMailSavePathByMailItemObj(mailitem);
                if (mailsavepath == null)
                {
                    SaveToSkyPath = "";
                    string subject = mailitem.Subject;

                    if (subject == null)
                    {
                        SaveToSkyPath = LDServerApi.ShareFolder + "/" + string.Format("{0:F}", DateTime.Now).Replace(":", "-") + "_大附件列表_" + Guid.NewGuid().ToString().Remove(6);
                    }
                    else if (subject.Trim() == "")
                    {
                        SaveToSkyPath = LDServerApi.ShareFolder + "/" + string.Format("{0:F}", DateTime.Now).Replace(":", "-") + "_大附件列表_" + Guid.NewGuid().ToString().Remove(6);
                    }
                    else
                    {
                        int maxSubjectLength = 10;
                        if (subject.Count() <= maxSubjectLength)
                        {
                            SaveToSkyPath = LDServerApi.ShareFolder + "/" + string.Format("{0:F}", DateTime.Now).Replace(":", "-") + "_" + CommonConfigure.ExChar(subject) + "_" + Guid.NewGuid().ToString().Remove(6);
                        }
                        else
                        {
                            SaveToSkyPath = LDServerApi.ShareFolder + "/" + string.Format("{0:F}", DateTime.Now).Replace(":", "-") + "_" + CommonConfigure.ExChar(subject.Remove(maxSubjectLength, subject.Count() - maxSubjectLength)) + "_" + Guid.NewGuid().ToString().Remove(6);
                        }
                    }



                    mailsavepath = new MelbeNex_2010.Model.MailSavePath();
                    mailsavepath.MailItemObj = mailitem;
                    mailsavepath.SaveToSkyPath = SaveToSkyPath;
                    MelbeNex_2010.Model.MailSavePathManager.Instance.AddMailSavePath(mailsavepath);
                }
                else
                {
                    SaveToSkyPath = mailsavepath.SaveToSkyPath;
                }

                try
                {
                    Logger.DebugsFolder("Mail  文件目录:" + SaveToSkyPath + " Mailitem HashCode : " + mailsavepath.MailItemObj.GetHashCode());
                }
                catch (Exception)
                {
                }

                #endregion

                #region Upload

                for (int i = 0; i < attachmentName.Count; i++)
                {

                    string strAttName = Guid.NewGuid().ToString() + attachmentName[i].Remove(0, attachmentName[i].LastIndexOf('.') + 1);

                    string strDispName = attachmentName[i];
                    object objAtt = attachmentObj[i];
                    Outlook.Attachment attachment = objAtt as Outlook.Attachment;

                    DateTime ValidDateTime = CommonConfigure.ToValidDateTime(CurrentUserModel.ValidTimeInt);

                    if (i < CommonConfigure.MaxThreadCount)
                    {
                        object[] uploadParams = { strAttName, attachmentName[i], objAtt, attachment.Size, SaveAttachmentFunc, Fail, Sucess, ProgressDisplay, mailitem, SaveToSkyPath, PageCode.ThisAddIn, ValidDateTime };


                        Thread UploadAttachmentThread = new Thread(this.ThreadUploadOneAttachment);

                        lenovomailitem.ThreadDic.Add(uploadParams[2], UploadAttachmentThread);
                        UploadAttachmentThread.Start(uploadParams);
                    }
                    else
                    {
                        EvritraAttachmentItem lenovoattachmentitem = new EvritraAttachmentItem();

                        lenovoattachmentitem.AttachmentCacheSafePath = strAttName;
                        lenovoattachmentitem.OutlookAttachment = objAtt;

                        lenovoattachmentitem.AttachmentDisplayName = strDispName;


                        lenovoattachmentitem.AttachmentLength = attachment.Size;
                        lenovoattachmentitem.AttachmentSaveToSkyPath = SaveToSkyPath;
                        lenovoattachmentitem.ValidDateTime = ValidDateTime;

                        lenovomailitem.CacheAttachmentList.Add(lenovoattachmentitem);
                    }
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                Logger.Debugs("UploadAttachments EX...");
                Logger.Debugs(ex);
            }



        }

        private void ThreadUploadOneAttachment(object obj)
        {
            try
            {
                object[] uploadParams = obj as object[];

                string strCachePath = uploadParams[0] as string;
                string strDispName = uploadParams[1] as string;
                object objAtt = uploadParams[2];
                long size = Convert.ToInt64(uploadParams[3]);
                Func<ParamBase, bool> SaveAttachmentFunc = uploadParams[4] as Func<ParamBase, bool>;
                Action<ParamBase> Fail = uploadParams[5] as Action<ParamBase>;
                Action<ParamBase> Sucess = uploadParams[6] as Action<ParamBase>;
                Action<ParamBase> ProgressDisplay = uploadParams[7] as Action<ParamBase>;
                object mailitem = uploadParams[8];
                string SaveToSkyPath = uploadParams[9].ToString();
                PageCode currentPageCode = (PageCode)uploadParams[10];

                DateTime ValidDateTime = (DateTime)uploadParams[11];

                ServerApi.BeginGetOneUploadCompleteEvent += ServerApi_BeginGetOneUploadCompleteEvent;

                EvritraAttachmentItem Item = EvritraAttachments.Instance.FindAttachmentItem(0, objAtt);

                if (Item != null)
                {
                    Item.UploadState = UploadStates.Begin;
                }

                ServerApi.SendOneUpLoad(strCachePath, strDispName, objAtt, size, SaveAttachmentFunc, Fail, Sucess, ProgressDisplay, mailitem, SaveToSkyPath, PageCode.ThisAddIn, ValidDateTime, "default", "r", false, true);
            }
            catch (Exception ex)
            {
                Logger.Debugs("ThreadUploadOneAttachment Ex...");
                Logger.Debugs(ex);
            }
        }

        private void ServerApi_BeginGetOneUploadCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                lock (lockobj)
                {


                    if (e.Handle) { Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent End : UpLoad Complete Event已经处理过"); return; }

                    if ((PageCode)e.UserState == PageCode.ThisAddIn) { CommonConfigure.BefortLoginDateTime = DateTime.Now; e.Handle = true; Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 删除 UpLoad Complete Event"); ServerApi.BeginGetOneUploadCompleteEvent -= this.ServerApi_BeginGetOneUploadCompleteEvent; }
                    else { return; }

                    object[] appData = e.AppData as object[];

                    Outlook._MailItem mailitem = appData[0] as Outlook._MailItem;

                    EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(mailitem);




                    if (e.Data != ErrorCode.Success)
                    {
                        string message = "";

                        if (e.Data == ErrorCode.ProtocolError)
                        {
                            string errJson = appData[1].ToString();

                            if (errJson != "")
                            {

                                JavaScriptSerializer serializer = new JavaScriptSerializer();
                                ErrorJson errModel = serializer.Deserialize<ErrorJson>(errJson);
                                message = errModel.Message;
                            }
                        }
                        else
                        {
                            message = "网络异常";
                        }

                        #region 变量计算

                        string AttachmentName = ((object[])e.Param)[0] as string;
                        string AttachmentDisplayName = ((object[])e.Param)[1] as string;
                        object AttachmentObj = ((object[])e.Param)[2];

                        #endregion

                        // The question waits outside the lock, so the other uploads go on; meanwhile this failure is not
                        // counted, so no other upload's completion finishes the mail before the answer.
                        lenovomailitem.UploadFailAttachmentIndex = lenovomailitem.UploadFailAttachmentIndex - 1;
                        Monitor.Exit(lockobj);
                        DialogResult result = MessageBox.Show("文件\"" + AttachmentDisplayName + "\"上传失败；\r\n原因：" + message + "；\r\n是否重新上传该文件", "提示", MessageBoxButtons.OKCancel);
                        Monitor.Enter(lockobj);
                        lenovomailitem.UploadFailAttachmentIndex = lenovomailitem.UploadFailAttachmentIndex + 1;
                        if (result == DialogResult.OK && cancleTask == false)
                        {
                            #region 重新上传失败的附件
                            EvritraAttachmentItem item = lenovomailitem.FindEvritraAttachmentItemByName(AttachmentDisplayName);

                            if (item != null)
                            {
                                lenovomailitem.PastUploadAttachmentAllLength = lenovomailitem.PastUploadAttachmentAllLength - item.PastUploadAttachmentLength;
                                item.UploadState = UploadStates.Begin;
                            }

                            lenovomailitem.UploadFailAttachmentIndex = lenovomailitem.UploadFailAttachmentIndex - 1;


                            Thread UploadAttachmentThread = new Thread(this.ThreadUploadOneAttachment);
                            lenovomailitem.ThreadDic.Add(((object[])e.Param)[2], UploadAttachmentThread);
                            UploadAttachmentThread.Start(((object[])e.Param));

                            return;
                            #endregion
                        }
                    }


                    if (lenovomailitem != null && (lenovomailitem.UploadFailAttachmentIndex + lenovomailitem.UploadSucessAttachmentIndex == lenovomailitem.UploadAttachmentCount))
                    {
                        if (lenovomailitem.UploadFailAttachmentIndex == 0)
                        {
                            Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 附件全部上传成功，邮件发送 Name = " + mailitem.Subject);
                            MelbeNex_2010.Model.MailSavePathManager.Instance.FindMailSavePathByMailItemObj(mailitem).UploadComplete = true;
                            try
                            {
                                mailitem.Send();
                            }
                            catch (Exception ex)
                            {
                                Logger.Debugs(ex);
                            }
                        }
                        else
                        {
                            Monitor.Exit(lockobj);
                            DialogResult selectresult = MessageBox.Show("附件转换为云附件失败！是否继续发送邮件？\r\n选择“是”，使用Outlook附件功能继续发送邮件；\r\n选择“否”，终止邮件发送，将邮件保存到“草稿箱”。", "提示", MessageBoxButtons.YesNo);
                            Monitor.Enter(lockobj);

                            Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 附件全部上传失败，清空附件列表，停止动画，将附件显示个数设置为0");
                            EvritraAttachments.Instance.ClearEvritraAttachmentItem(mailitem.GetHashCode());
                            MelbeNex_2010.Model.MailSavePathManager.Instance.RemoveMailSavePathByMailItemObj(mailitem);
                            if (selectresult == DialogResult.Yes)
                            {
                                mailitem.Send();

                            }
                            else
                            {

                                if (lenovomailitem != null)
                                {
                                    Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 邮件保存,从LenovoMail的List中删除");
                                    lenovomailitem.IsSend = true;
                                    EvritraMail.Instance.RemoveEvritraMailItem(lenovomailitem);
                                    ShareMark.Instance.RemoveShareMarkByMailItem(mailitem);
                                }
                                mailitem.Save();
                            }
                        }
                    }
                    else if (lenovomailitem != null && lenovomailitem.CacheAttachmentList.Count != 0)
                    {
                        #region 上传下一个缓存附件
                        EvritraAttachmentItem FirstCacheAttachment = lenovomailitem.CacheAttachmentList.First();

                        lenovomailitem.CacheAttachmentList.Remove(FirstCacheAttachment);

                        ServerApi.BeginGetOneUploadCompleteEvent += ServerApi_BeginGetOneUploadCompleteEvent;

                        #region 变量计算
                        Action<ParamBase> Fail = UploadOneFail;
                        Action<ParamBase> Sucess = UploadOneSucess;


                        Func<ParamBase, bool> SaveAttachmentFunc = SaveAttachment;
                        Action<ParamBase> ProgressDisplay = UploadProgress;

                        object[] uploadParams = new object[12];

                        //目标文件 展示的文件名 对应的附件对象 总大小 解析方法
                        //回调处理 ui进度
                        uploadParams[0] = FirstCacheAttachment.AttachmentCacheSafePath;
                        uploadParams[1] = FirstCacheAttachment.AttachmentDisplayName;
                        uploadParams[2] = FirstCacheAttachment.OutlookAttachment;
                        uploadParams[3] = FirstCacheAttachment.AttachmentLength;
                        uploadParams[4] = SaveAttachmentFunc;
                        uploadParams[5] = Fail;
                        uploadParams[6] = Sucess;
                        uploadParams[7] = ProgressDisplay;
                        //定位邮件的识别
                        uploadParams[8] = mailitem;
                        uploadParams[9] = FirstCacheAttachment.AttachmentSaveToSkyPath;
                        uploadParams[10] = PageCode.ThisAddIn;

                        uploadParams[11] = FirstCacheAttachment.ValidDateTime;

                        if (cancleTask == false)
                        {
                            Thread UploadAttachmentThread = new Thread(this.ThreadUploadOneAttachment);
                            lenovomailitem.ThreadDic.Add(uploadParams[2], UploadAttachmentThread);
                            UploadAttachmentThread.Start(uploadParams);
                        }
                        #endregion
                        #endregion
                    }

                    if (EvritraAttachments.Instance.EvritraAttachmentItemList.Count == 0)
                    {

                        Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 上传的附件最终为0，动画停止");

                        if ((CurrentOfficeVersion != OutlookVersion.Outlook2010) && (CurrentOfficeVersion != OutlookVersion.Outlook2013) && (CurrentOfficeVersion != OutlookVersion.Outlook2016))
                        {
                            if (CurrentOfficeVersion == OutlookVersion.Outlook2007)
                            {
                                if (CurrentEvritraExplorerCommandBar != null)
                                {
                                    CurrentEvritraExplorerCommandBar.StopStoryboard();
                                }
                                if (destopfrom != null)
                                {
                                    destopfrom.StopStoryboard();
                                }
                            }
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetOneUploadCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }


        private bool SaveAttachment(ParamBase parambase)
        {
            try
            {
                lock (lockobj)
                {
                    Logger.Debugs("SaveAttachment Begin : 受限制的保存附件");

                    SaveParam param = parambase as SaveParam;

                    bool Ret = false;
                    Outlook.Attachment attachment = param.AttachmentObj as Outlook.Attachment;

                    #region Save

                    try
                    {
                        attachment.SaveAsFile(param.AttachmentCachePath);
                        Ret = true;
                    }
                    catch (Exception ex)
                    {
                        Logger.Debugs(ex);
                        Ret = false;
                    }
                    #endregion
                    return Ret;
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("SaveAttachment Ex...");
                Logger.Debugs(ex);
                return false;
            }
        }

        private void UploadProgress(ParamBase parambase)
        {
            try
            {
                lock (lockobj)
                {
                    ProgressParam param = parambase as ProgressParam;


                    #region Variables Declaration

                    EvritraAttachmentItem item = EvritraAttachments.Instance.FindAttachmentItem(0, param.AttachmentObj);

                    #region 有数据项 正上传
                    if (item != null)
                    {
                        item.PastUploadAttachmentLength = param.PastUploadLength;
                        EvritraAttachments.Instance.PastUploadAllMailAllAttachmentAllLength += param.NowUploadLength;

                        item.ProgressValue = param.Value;
                        item.RestTime = param.RestTime;

                        lock (EvritraAttachments.Instance.EvritraAttachmentItemList)
                        {

                            long totallength = 0;
                            long pastuplength = 0;

                            foreach (EvritraAttachmentItem attachmentItem in EvritraAttachments.Instance.EvritraAttachmentItemList)
                            {
                                totallength += attachmentItem.AttachmentLength;
                                pastuplength += attachmentItem.PastUploadAttachmentLength;
                            }

                            EvritraAttachments.Instance.AllMailAllAttachmentAllLength = totallength;
                            EvritraAttachments.Instance.PastUploadAllMailAllAttachmentAllLength = pastuplength;
                        }
                        int mainpercent = (int)(((double)(EvritraAttachments.Instance.PastUploadAllMailAllAttachmentAllLength) / (EvritraAttachments.Instance.AllMailAllAttachmentAllLength)) * 100);

                        double ispeed = (double)item.PastUploadAttachmentLength / Convert.ToInt32(param.OutTime);
                        if (!double.IsInfinity(ispeed))
                        {
                            item.Speed = CommonConfigure.ToSpeedString(ispeed);
                        }
                        else
                        {
                            item.Speed = "";
                        }

                        if (destopfrom != null)
                        {
                            destopfrom.UpdateProgressValue(mainpercent);

                        }

                        if (attachmentListForm != null)
                        {
                            if (!double.IsInfinity(ispeed) && param.IsDisplaySpeed)
                            {
                                string speed = CommonConfigure.ToSpeedString(ispeed);
                                TimeSpan sp = TimeSpan.FromSeconds(Convert.ToInt32(param.RestTime));
                                attachmentListForm.UpdataDataRow(param.AttachmentObj.GetHashCode(), param.Value, sp.ToString(), speed);
                            }
                            else
                            {
                                attachmentListForm.UpdataDataRow(param.AttachmentObj.GetHashCode(), param.Value, null, null);
                            }

                            attachmentListForm.UpdataMainProgressBar(mainpercent);
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Debugs("UploadProgress Ex...");
                Logger.Debugs(ex);
            }


        }

        /// <summary>
        /// 单个附件上传失败
        /// </summary>
        /// <param name="parambase"></param>
        private void UploadOneFail(ParamBase parambase)
        {
            try
            {
                lock (lockobj)
                {
                    #region Variables Declaration
                    Logger.Debugs("UploadOneFail Begin : 附件上传失败");
                    FailParam param = parambase as FailParam;

                    Outlook.Attachment attachment = param.AttachmentObj as Outlook.Attachment;
                    Outlook.MailItem mailitem = param.MailitemObj as Outlook.MailItem;

                    EvritraAttachmentItem item = EvritraAttachments.Instance.FindAttachmentItem(mailitem.GetHashCode(), attachment);


                    if (item != null)
                    {
                        #region 提示窗口
                        if (attachmentListForm != null)
                        {
                            attachmentListForm.UpdataDataRow(attachment.GetHashCode(), 0, "上传失败", "");

                        }
                        #endregion
                        item.ProgressValue = 0;
                        item.RestTime = "上传失败";
                        item.UploadState = UploadStates.Fail;

                    }
                    #endregion

                    Logger.Debugs("UploadOneFail Run : 附件上传失败,工具栏的需要上传失败的附件 Name = " + attachment.DisplayName);
                    EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(mailitem);

                    lenovomailitem.UploadFailAttachmentIndex = lenovomailitem.UploadFailAttachmentIndex + 1;
                    lenovomailitem.ThreadDic.Remove(param.AttachmentObj);
                    Logger.Debugs("UploadOneFail End : 附件上传失败");
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("UploadOneFail Ex...");
                Logger.Debugs(ex);
            }

        }
        /// <summary>
        /// 单个附件上传成功
        /// </summary>
        /// <param name="parambase"></param>
        private void UploadOneSucess(ParamBase parambase)
        {

            try
            {
                lock (lockobj)
                {
                    Logger.Debugs("UploadOneSucess Begin : 附件上传成功");

                    #region Variables Declaration
                    SucessParam param = parambase as SucessParam;

                    Outlook.Attachment attachment = param.AttachmentObj as Outlook.Attachment;
                    Outlook.MailItem mailitem = param.MailitemObj as Outlook.MailItem;
                    if (!mailitem.Saved)
                    {
                        Logger.Debugs("UploadOneSucess Run : 邮件名称 Name = " + mailitem.Subject);
                        //附件信息
                        string CurrentDispName = param.AttachmentDisplayName;

                        //外链分享地址
                        string strSharedUrls = param.OutLink;
                        #endregion

                        #region 从邮件中移除该附件
                        try
                        {
                            mailitem.Attachments.Remove(attachment.Index);
                        }
                        catch (Exception ex)
                        {
                            Logger.Debugs(ex);
                        }
                        Logger.Debugs("UploadOneSucess Run : 工具栏的需要上传成功，删除该附件后的个数 Count : " + mailitem.Attachments.Count.ToString());

                        #endregion

                        #region 从附件列表中移除该附件 已上传 显示进度完毕

                        EvritraAttachmentItem item = EvritraAttachments.Instance.FindAttachmentItem(mailitem.GetHashCode(), attachment);

                        string cachepath = item != null ? item.AttachmentSaveToSkyPath : "";
                        EvritraAttachments.Instance.RemoveEvritraAttachmentItem(item);

                        if (item != null && FireToAttachmentListForm != null)
                        {
                            FireToAttachmentListForm(item, null);
                        }
                        #endregion


                        #region 正式代码
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        ShareLinkJson model = serializer.Deserialize<ShareLinkJson>(strSharedUrls);

                        //API 返回 Expiration = -1 时 expiration = "无限期" 不等于-1时转换为年月日格式 

                        string expiration = "无限期";
                        try
                        {
                            if (model.Expiration != "-1")
                            {
                                expiration = model.Expiration.Remove(10);
                            }
                        }
                        catch (Exception)
                        {

                        }


                        //附件大小
                        string allSize = CommonConfigure.ToSizeString(attachment.Size);
                        string extension = CurrentDispName.Substring(CurrentDispName.LastIndexOf(".") + 1);
                        string name16 = CommonConfigure.GetFolderIcon_16(extension);



                        string previewLink = param.PreviewLink;
                        string previewStr = "";
                        if (previewLink == "")
                        {
                            previewStr = "";
                        }
                        else
                        {
                            previewStr = string.Format(CommonConfigure.Preview, previewLink, CommonConfigure.PreviewPic);
                        }

                        string downloadLink = param.DownLoadLink;
                        string downloadStr = "";
                        downloadStr = string.Format(CommonConfigure.Download, downloadLink, CommonConfigure.DownloadPic);


                        string gridStr = string.Format(CommonConfigure.OutlookSendNewShareTable, new object[] { param.DownLoadLink, CommonConfigure.AddPicture(CommonConfigure.CenterPic + "\\" + name16, mailitem), CommonConfigure.GetSpitChinessString(param.AttachmentDisplayName, 30), allSize, CommonConfigure.AddPicture(CommonConfigure.LeftPic, mailitem), CommonConfigure.AddPicture(CommonConfigure.RightPic, mailitem), previewStr, downloadStr });
                        EvritraMailItem lenovomailitem = EvritraMail.Instance.FindEvritraMailItem(mailitem);
                        ShareMark mark = ShareMark.Instance.CreateShareMark();
                        ShareMark.Instance.InsertMailItemShareMark(mailitem, mark);
                        ShareMark mailMark = ShareMark.Instance.FindShareMarkByMailItem(mailitem);
                        mailitem.HTMLBody = CommonConfigure.ShareLinkAddToHTMLBody(mailitem.HTMLBody, mailMark, gridStr, expiration, false, lenovomailitem.UploadSucessAttachmentIndex + Globals.Ribbons.EvritraMailRibbon.currentEvritraMailItem.ShareIndex, mailitem);
                        lenovomailitem.UploadSucessAttachmentIndex = lenovomailitem.UploadSucessAttachmentIndex + 1;
                        #endregion

                        Logger.Debugs("UploadOneSucess End : 附件上传成功");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("UploadOneSucess Ex...");
                Logger.Debugs(ex);
            }



        }
        #endregion
        #endregion

        #region VSTO generated code

        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        private void SetLogAndSQLPath()
        {
            try
            {
                Logger.Debugs("SetLogAndSQLPath Begin : 设置日志、数据库路径");

                Logger.Debugs("SetLogAndSQLPath Run : 初始化文件图标数组 ");
                CommonConfigure.CreatDic();




                CommonApplication = this.Application;



                #region SQLite


                Logger.Debugs("SetLogAndSQLPath Run : 创建数据库记录邮件附件上传的邮件信息表 ");
                SqlHelper.CreateRecordMail();

              

                Logger.Debugs("SetLogAndSQLPath Run : 创建数据库记录草稿箱信息表 ");
                SqlHelper.CreateRecordDraftBox();

                Logger.Debugs("SetLogAndSQLPath Run : 创建数据库记录草稿箱邮件信息表 ");
                SqlHelper.CreateDraftBoxMail();

                Logger.Debugs("SetLogAndSQLPath Run : 创建数据库用户表 ");
                SqlHelper.CreateUser();

                Logger.Debugs("SetLogAndSQLPath Run : 创建数据库提示信息表 ");
                SqlHelper.CreateTip();

                Logger.Debugs("SetLogAndSQLPath Run : 创建数据库高级设置信息表 ");
                SqlHelper.CreateAdvancedSetting();

                #endregion

                Logger.Debugs("SetLogAndSQLPath End : 设置日志、数据库路径");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetLogAndSQLPath Ex...");
                Logger.Debugs(ex);
            }
        }

        public static void SetRibbonEnabled(bool enabled)
        {
            try
            {
                CommonThisAddIn.Logger.Debugs("SetRibbonEnabled Begin...");

                if ((CurrentOfficeVersion != OutlookVersion.Outlook2010) && (CurrentOfficeVersion != OutlookVersion.Outlook2013) && (CurrentOfficeVersion != OutlookVersion.Outlook2016))
                {
                    if (CurrentOfficeVersion == OutlookVersion.Outlook2007)
                    {
                        if (CurrentEvritraExplorerCommandBar != null)
                        {
                            CurrentEvritraExplorerCommandBar.AwaitButton.Enabled = enabled;
                        }
                    }
                }
                Globals.Ribbons.EvritraMailRibbon.SetEnabled(enabled);
                Globals.Ribbons.EvritraReadMailRibbon.SetEnabled(enabled);
                CommonThisAddIn.Logger.Debugs("SetRibbonEnabled End...");
            }
            catch (Exception ex)
            {
                CommonThisAddIn.Logger.Debugs("SetRibbonEnabled Ex...");
                CommonThisAddIn.Logger.Debugs(ex);
            }

        }
        public void UserSetButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Logger.Debugs("UserSetButton_Click Begin : ");
                TimeSpan sp = (DateTime.Now - CommonConfigure.BefortLoginDateTime);
                if (sp.TotalHours >= CommonConfigure.ChaoShiHours)
                {
                    ThisAddIn.IsLogin = false;
                }
                ConfigureForm = new MelbeNex.EvritraConfigureForm();
                ConfigureForm.InitConfigureForm(ThisAddIn.CurrentUserModel);
                ConfigureForm.ShowDialog();
                ConfigureForm = null;
                Logger.Debugs("UserSetButton_Click End : ");
            }
            catch (Exception ex)
            {
                Logger.Debugs("UserSetButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }
        private EvritraConfigureForm ConfigureForm = null;


        public void LoginWebButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Logger.Debugs("LoginWebButton_Click Begin...");
                if (ThisAddIn.CurrentUserModel == null)
                {
                    Process.Start("https://cloudbox.example/user/signin");
                }
                else
                {
                    ServerApi.SendLoginWEB(ThisAddIn.CurrentUserModel.UserName, ThisAddIn.CurrentUserModel.PassWord, PageCode.ThisAddIn);
                }
                Logger.Debugs("LoginWebButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("LoginWebButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        public static void InitLDServerAPIProxy()
        {
            switch (CurrentAdvancedSettingsModel.ProxyMethod)
            {
                case AdvancedSettingModel.ProxyMethodType.NoUseProxy:
                    ServerHelper.LDServerApi.WEBPROXY = null;
                    break;
                case AdvancedSettingModel.ProxyMethodType.UseSystemSetting:
                    ServerHelper.LDServerApi.WEBPROXY = WebProxy.GetDefaultProxy();
                    break;
                case AdvancedSettingModel.ProxyMethodType.ManualSetting:
                    {
                        ServerHelper.LDServerApi.WEBPROXY = new WebProxy();

                        string useProxyway = "http://";
                        if (CurrentAdvancedSettingsModel.ProxyAddress.Contains("http://"))
                        {
                            useProxyway = CurrentAdvancedSettingsModel.ProxyAddress;
                        }
                        else
                        {
                            useProxyway += CurrentAdvancedSettingsModel.ProxyAddress;
                        }
                        ServerHelper.LDServerApi.WEBPROXY.Address = new Uri(useProxyway + ":" + CurrentAdvancedSettingsModel.ProxyPort);


                        if (CurrentAdvancedSettingsModel.ProxyCheckPassword)
                        {
                            ServerHelper.LDServerApi.WEBPROXY.Credentials = new NetworkCredential(CurrentAdvancedSettingsModel.ProxyUser, CurrentAdvancedSettingsModel.ProxyPassword);
                        }
                    }
                    break;
                default:
                    ServerHelper.LDServerApi.WEBPROXY = WebProxy.GetDefaultProxy();
                    break;
            }
        }

        public static void InitLDServerAPIHostAddress()
        {
            try
            {
                CommonThisAddIn.Logger.Debugs("InitLDServerAPIHostAddress Begin...");

                if (!CurrentAdvancedSettingsModel.ServerAddress.EndsWith("/"))
                {
                    CurrentAdvancedSettingsModel.ServerAddress += "/";
                }
                ServerHelper.LDServerApi.HOST = CurrentAdvancedSettingsModel.ServerAddress;//高级选项中的服务器地址


                #region 将服务器地址存到数据文件夹里的文件中
                CommonConfigure.UpdateDownURL = ServerHelper.LDServerApi.HOST.Remove(ServerHelper.LDServerApi.HOST.Count() - 1) + CommonConfigure.UpdataREPath;

                try
                {
                    XmlDocument doc = new XmlDocument();
                    string url = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData") + @"\VersionUrl.xml";
                    url = url.Replace(@"\\", @"\");
                    doc.Load(url);



                    XmlNode childNode = doc.SelectSingleNode("VersionUrl");

                    string host = ServerHelper.LDServerApi.HOST.Remove(ServerHelper.LDServerApi.HOST.Count() - 1);

                    CommonConfigure.UpdataREPath = childNode.ChildNodes[1].InnerText;
                    CommonConfigure.UpdateDownURL = host + CommonConfigure.UpdataREPath;

                    childNode.FirstChild.InnerText = host;

                    string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData");
                    DirectoryInfo directory = new DirectoryInfo(path);
                    directory.Create();
                    childNode.ChildNodes[0].InnerText = CurrentAdvancedSettingsModel.ServerAddress;


                    childNode.ChildNodes[2].InnerText = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string versionUrlFile = path + @"\VersionUrl.xml";
                    doc.Save(versionUrlFile);

                }
                catch (Exception)
                {

                }

                #endregion

                CommonThisAddIn.Logger.Debugs("InitLDServerAPIHostAddress End...");
            }
            catch (Exception ex)
            {
                CommonThisAddIn.Logger.Debugs("InitLDServerAPIHostAddress Ex...");
                CommonThisAddIn.Logger.Debugs(ex);
            }


        }
        public static void InitLDServerAPICertification()
        {
            try
            {
                CommonThisAddIn.Logger.Debugs("InitLDServerAPICertification Begin...");
                #region Configure Certification
                if (!CurrentAdvancedSettingsModel.CertificationAddress.EndsWith("/"))
                {
                    CurrentAdvancedSettingsModel.CertificationAddress += "/";
                }
                if (CurrentAdvancedSettingsModel.UseCertification)
                {
                    LDServerApi.IsUseCertification = true;
                    LDServerApi.HOSTCERTIFICATION = CurrentAdvancedSettingsModel.CertificationAddress;//高级选项中的验证地址

                }
                else
                {
                    LDServerApi.IsUseCertification = false;
                    LDServerApi.HOSTCERTIFICATION = "";
                }
                if (!CurrentAdvancedSettingsModel.UseCompanyUser)
                {
                    ServerHelper.LDServerApi.IsUseCertification = false;
                }
                else
                {
                    ServerHelper.LDServerApi.IsUseCertification = true;
                }
                #endregion
                CommonThisAddIn.Logger.Debugs("InitLDServerAPICertification End...");
            }
            catch (Exception ex)
            {
                CommonThisAddIn.Logger.Debugs("InitLDServerAPICertification Ex...");
                CommonThisAddIn.Logger.Debugs(ex);
            }

        }

        private OutlookVersion CreateOfficeVersion()
        {
            string majorVersion = this.Application.Version.Split(new char[] { '.' }).First();
            OutlookVersion version = OutlookVersion.Unknown;
            switch (majorVersion)
            {
                case "7":
                    {
                        version = OutlookVersion.Outlook95;
                        break;
                    }
                case "8":
                    {
                        version = OutlookVersion.Outlook97;
                        break;
                    }
                case "9":
                    {
                        version = OutlookVersion.Outlook2000;
                        break;
                    }
                case "10":
                    {
                        version = OutlookVersion.OutlookXP;
                        break;
                    }
                case "11":
                    {
                        version = OutlookVersion.Outlook2003;
                        break;
                    }
                case "12":
                    {
                        version = OutlookVersion.Outlook2007;
                        CurrentEvritraExplorerCommandBar = new EvritraExplorerCommandBar();
                        CurrentEvritraExplorerCommandBar.CreateCommandBar(this.Application, this.missing);
                        break;
                    }
                case "14":
                    {
                        version = OutlookVersion.Outlook2010;
                        break;
                    }
                case "15":
                    {
                        version = OutlookVersion.Outlook2013;
                        break;
                    }
                case "16":
                    {
                        version = OutlookVersion.Outlook2016;
                        break;
                    }
            }
            return version;
        }

        #endregion


        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private object missing = System.Type.Missing;
    }
}

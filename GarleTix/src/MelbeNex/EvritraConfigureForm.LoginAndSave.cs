/*
 * Drives the configuration form's account login, user-settings save and server/certification
 * settings. A login click starts a frame animation, disables the advanced settings and subscribes
 * a one-shot handler before sending the request tagged PageCode.Account. When that reply comes
 * back, the handler moves to the UI thread and claims the event through e.Handle. On success it
 * chains account-info and user-info requests whose handlers fill ThisAddIn's JSON state. On
 * success or failure it saves the user row through SqlHelper. Saving server settings copies the
 * form's advancedsettingmodel into the shared ThisAddIn model, persists it and re-initialises the
 * server API. Change-source sets decide when the Save and enable buttons light up.
 */
using System;
using System.Windows.Forms;
using MelbeNex_2010.NetControls.Contols;
using ServerHelper;
using ServerHelper.Def;
using ServerHelper.Enum;
using DBHelper;
using DBHelper.Model;
using System.Collections.Generic;
using System.Diagnostics;
using MelbeNex_2007;
using System.IO;
using MelbeNex_2010.JsonModel;
using MelbeNex_2010.Model;
using MelbeNex;
using GarleTix;

using System.Threading;
using System.Timers;
using System.Drawing;


namespace MelbeNex
{
    public partial class EvritraConfigureForm : MelbeNex_2007.Forms.BaseForm
    {
        #region 高级设置时间处理方法

        /// <summary>
        /// Copies the server address and certification fields from the text boxes into
        /// advancedsettingmodel, and is called by OKButton_Click_DaiLi_Fuwuqi after the proxy
        /// fields are read. If anything throws, the exception is only logged, so the model may be
        /// left partly updated.
        /// </summary>
        private void ReadAdvancedSettingServerFromUI()
        {
            try
            {
                Logger.Debugs("ReadAdvancedSettingServerFormUI Begin...");

                // The value is trimmed here because the Leave handlers add a trailing slash but do
                // not always trim the box's text.
                advancedsettingmodel.ServerAddress = EvritraServerAddressTB.Text.Trim();

                if (UseCertificationCB.Checked)
                {
                    // The certification address is taken from the box only while the checkbox is
                    // ticked.
                    advancedsettingmodel.UseCertification = true;
                    advancedsettingmodel.CertificationAddress = CertificationAddressTB.Text.Trim();
                }

                else
                {
                    advancedsettingmodel.UseCertification = false;
                   
                        if (CertificationAddressTB.Text.Trim() == "")
                        {
                            advancedsettingmodel.CertificationAddress = CertificationAddressTB.Text.Trim();
                        }

                        // Turning certification off also clears UseCompanyUser on the model.
                        advancedsettingmodel.UseCompanyUser = false;
                    
                }

                Logger.Debugs("ReadAdvancedSettingServerFormUI End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ReadAdvancedSettingServerFormUI Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 从UI中读取代理和服务器设置
        /// </summary>
        private void OKButton_Click_DaiLi_Fuwuqi(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("OKButton_Click Begin...");
                // The proxy fields are read first, then the server fields; both write into
                // advancedsettingmodel before it is compared with the live settings.
                ReadAdvancedSettingProxyFromUI();
                ReadAdvancedSettingServerFromUI();

                // This comparison must run before CopyTo on the next lines overwrites the current
                // model, or it would always find them equal. Only the server address, the
                // certification flag and the certification address force a re-login; proxy changes
                // do not.
                if (ThisAddIn.CurrentAdvancedSettingsModel.ServerAddress != advancedsettingmodel.ServerAddress
                    || ThisAddIn.CurrentAdvancedSettingsModel.UseCertification != advancedsettingmodel.UseCertification
                    || ThisAddIn.CurrentAdvancedSettingsModel.CertificationAddress != advancedsettingmodel.CertificationAddress)
                {

                    if (ThisAddIn.IsLogin)
                    {
                        // The message is shown only when a user is logged in, but IsReLogin is set
                        // either way.
                        MessageBox.Show("修改企业认证服务或地址，需要重新登录。", "提示");
                    }

                    IsReLogin = true;
                }

                // The values are copied into the shared ThisAddIn model because the
                // InitLDServerAPI calls below read their settings from it.
                advancedsettingmodel.CopyTo(ThisAddIn.CurrentAdvancedSettingsModel);
                // Upsert keyed on the model ID: the row is updated if it exists, otherwise
                // inserted.
                if (SqlHelper.IsExistAdvancedSetting(advancedsettingmodel.ID))
                {
                    SqlHelper.UpdataAdvancedSetting(advancedsettingmodel);
                }
                else
                {
                    SqlHelper.InsertAdvancedSetting(advancedsettingmodel);
                }

                // These four sources stop counting toward the enable button now that the values
                // are applied.
                DeleteQiYongChangeSource(ChangeSource.StartRenZhengBtn); //去掉启用变化激活“启用”按钮
                DeleteQiYongChangeSource(ChangeSource.EvritraServerAddressTB); //去掉启用变化激活“启用”按钮
                DeleteQiYongChangeSource(ChangeSource.UseCertificationCB); //去掉启用变化激活“启用”按钮
                DeleteQiYongChangeSource(ChangeSource.CertificationAddressTB); //去掉启用变化激活“启用”按钮                 
                
                // The inner try keeps a failed API re-initialisation from skipping the re-login
                // reset and the change-source cleanup that follow.
                try
                {
                    Logger.Debugs("OKButton_Click_DaiLi_Fuwuqi; Begin...");
                    // The host address, certification and proxy are applied to the server API in
                    // this order, and only after CopyTo has put the new values in place.
                    ThisAddIn.InitLDServerAPIHostAddress(); //初始化验证的主机网络地址
                    ThisAddIn.InitLDServerAPICertification();
                    ThisAddIn.InitLDServerAPIProxy();
                    Logger.Debugs("OKButton_Click_DaiLi_Fuwuqi; End...");
                }
                catch (Exception ex)
                {
                    Logger.Debugs("OKButton_Click_DaiLi_Fuwuqi; Ex...");
                    Logger.Debugs(ex);
                }
                
                // Nothing in this method resets IsReLogin, so once set it stays true for later
                // calls on this form.
                if (IsReLogin)
                {
                    // The user is marked logged out and the form is rebuilt for CurrentUserModel,
                    // which returns it to its logged-out layout.
                    ThisAddIn.IsLogin = false;
                    InitConfigureForm(ThisAddIn.CurrentUserModel);
                    InitDailiFuwuQiForm();
                }

                // These sources no longer keep the Save button active, because their values are
                // now saved.
                DeleteChangeSource(ChangeSource.RestoreDefaultButton); //去掉恢复默认按钮激活“保存”按钮
                DeleteChangeSource(ChangeSource.EvritraServerAddressTB); //去掉服务器地址变化激活“保存”按钮
                DeleteChangeSource(ChangeSource.UseCertificationCB); //去掉认证状态变化激活“保存”按钮
                DeleteChangeSource(ChangeSource.CertificationAddressTB); //去掉认证地址变化激活“保存”按钮
                Logger.Debugs("OKButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("OKButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Adds a trailing slash when the user leaves the box, for example "abc" becomes "abc/". An
        /// empty box becomes "/". If the trimmed text already ends in "/", the text is left as
        /// typed, surrounding spaces included.
        /// </summary>
        private void EvritraServerAddressTB_Leave(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("EvritraServerAddressTB_Leave Begin...");

                if (!EvritraServerAddressTB.Text.Trim().EndsWith("/"))
                {
                    EvritraServerAddressTB.Text = EvritraServerAddressTB.Text.Trim()+"/";
                }

                Logger.Debugs("EvritraServerAddressTB_Leave End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("EvritraServerAddressTB_Leave Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Same trailing-slash rule for the certification address, so an empty box turns into "/"
        /// when focus leaves it.
        /// </summary>
        private void CertificationAddressTB_Leave(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("CertificationAddressTB_Leave Begin...");

                if (!CertificationAddressTB.Text.Trim().EndsWith("/"))
                {
                    CertificationAddressTB.Text = CertificationAddressTB.Text.Trim() + "/";
                }
                
                Logger.Debugs("CertificationAddressTB_Leave End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("CertificationAddressTB_Leave Ex...");
                Logger.Debugs(ex);
            }
        }
        
        /// <summary>
        /// 恢复默认按钮操作
        /// </summary>
        private void RestoreDefaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("RestoreDefaultButton_Click Begin...");
                // The server box is set to the built-in default address. The certification
                // checkbox and address are cleared below. Nothing is saved until OK or Save runs.
                EvritraServerAddressTB.Text = "https://box.cloudstore.example/"; //将服务器地址变为默认地址
                UseCertificationCB.Checked = false; //banUseCertificationCB;
                UseCertificationChange(false); //不使用验证
                CertificationAddressTB.Text = ""; //set 为空 
                // Registering these change sources lights up the Save and enable buttons, so the
                // restored defaults can be applied.
                AddChangeSouce(ChangeSource.RestoreDefaultButton); //添加恢复默认按钮激活“保存”按钮
                AddQiYongChangeSouce(ChangeSource.StartRenZhengBtn); //切换默认地址调用“启用”按钮
                Logger.Debugs("RestoreDefaultButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("RestoreDefaultButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Handles the login reply for a click of AccountButton_Click. The handler claims the
        /// reply, unsubscribes itself, restores the UI, records login state, saves the user row,
        /// and then rebuilds the form for the current user.
        /// </summary>
        private void ServerApi_BeginGetLoginInfoEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetLoginInfoEvent Begin...");

                //登录结果在后台线程返回，转到界面线程处理（读取输入框、提示框、更新界面）
                if (this.InvokeRequired)
                {
                    // The reply can arrive on a background thread. The handler re-enters itself on
                    // the UI thread with the same arguments, and the return stops the
                    // background-thread call from running the body a second time.
                    this.Invoke(new EventHandler<AsyncEventWithDataArgs<ErrorCode>>(ServerApi_BeginGetLoginInfoEvent), sender, e);
                    return;
                }

                // e.Handle is shared by every subscriber to the event; once one handler has
                // claimed the reply, the others skip it.
                if (e.Handle)
                {
                    return;
                }

                //pagecode为2判断是账户登录的标志
                if (((PageCode)e.UserState) == PageCode.Account)
                {
                    // Only replies tagged PageCode.Account belong to this form. The handler
                    // unsubscribes at once, so each click's subscription fires once;
                    // AccountButton_Click subscribes again on the next click.
                    CommonConfigure.BefortLoginDateTime = System.DateTime.Now;
                    e.Handle = true;
                    ServerApi.BeginGetLoginCompleteEvent -= ServerApi_BeginGetLoginInfoEvent;
                }
                else
                {
                    // Replies for other pages are left for their own handlers, and this
                    // subscription stays in place.
                    return;
                }

                //查询登录信息前
                SetAdvancedSettingEnabled(true);
                // Advanced settings, disabled when the click was made, are re-enabled and the
                // animation is stopped before the result is examined, so the UI is restored
                // whether the login succeeded or failed.
                StopStoryboard();

                if (e.Data == ErrorCode.Success)
                {
                    Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录成功，设置IsLogin = true");
                    ThisAddIn.IsLogin = true;

                    //获得登录信息后，获得账号信息，用户信息
                    ServerApi.BeginGetAccountInfoCompleteEvent += ServerApi_BeginGetAccountInfoCompleteEvent;
                    // Both handlers are subscribed before the requests are sent, so no completion
                    // can be missed; each one removes itself when it handles its Account-tagged
                    // reply.
                    ServerApi.BeginGetUserInfoCompleteEvent += ServerApi_BeginGetUserInfoCompleteEvent;

                    // Both follow-up requests carry PageCode.Account, which is the tag their
                    // handlers check.
                    ServerApi.SendGetAccountInfo(PageCode.Account);
                    ServerApi.SendGetUserInfo(PageCode.Account);

                    SqlHelper.FindTipModel("LoginSucessForm");
                    Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录成功，设置IsLogin = true，查询LoginSucessForm的信息");

                    Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录成功，设置IsLogin = true，查询数据库中是否存在当前用户的信息");
                    // The user row is looked up by the name typed in the box, not by any name the
                    // server returns.
                    UserModel model = SqlHelper.IsExistUser(UserTextBox.Text);
                      //页面没有值返回null，创建一个用户信息
                    if (model == null)
                    {
                        Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录成功，设置IsLogin = true，查询数据库中不存在当前用户的信息，重新创建一个用户信息，新增到数据库中");
                        // A first-time user gets defaults: a minimum attachment size of 5 and a
                        // maximum of -1 (SetBotton_Click also stores -1 as the maximum). The file
                        // filter holds the hint text, which SetBotton_Click treats as meaning no
                        // filter.
                        model = new UserModel
                        {
                            UserName = this.UserTextBox.Text,
                            PassWord = this.PassWordTextBox.Text,
                            AttachmentType = true,
                            MinAttchmentSize = 5,
                            MaxAttchmentSize = -1,
                            LastLoginTime = System.DateTime.Now,
                            SendMailTip = true,
                            FileType = false,
                            FileFilter = "用逗号分开(例如:.doc,.xls)",
                            FanWei = true,
                            IsLastLoginStatus = true,
                            ShareFile = "/outlook_CloudAttachments",
                        };
                        SqlHelper.Insert(model);
                    }
                    else
                    {
                        //注销后再次登录，下次启动时自动登录
                        model.IsLastLoginStatus = true;
                        if (e.Data == ErrorCode.UserInfoFailed)
                        {
                            MessageBox.Show("登录失败,请检查网络连接后重试", "提示");
                            model.PassWord = this.PassWordTextBox.Text;
                            model.LastLoginTime = System.DateTime.Now;
                            SqlHelper.Updata(model);
                        }
                        else
                        {
                            Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录成功，设置IsLogin = true，查询数据库中存在当前用户的信息，更新用户信息到数据库中");
                            //页面返回一个实体，更新用户数据到数据库中
                            model.PassWord = this.PassWordTextBox.Text;
                            model.LastLoginTime = System.DateTime.Now;
                            SqlHelper.Updata(model);
                        }
                    }

                    Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录成功，设置IsLogin = true，设置等待按钮和上传保存按钮可以使用");
                    // The ribbon is enabled and CurrentUserModel is assigned before the upload
                    // thread starts.
                    ThisAddIn.SetRibbonEnabled(true);
                    ThisAddIn.CurrentUserModel = model;
                    // Auto-upload runs on a new thread that is started and not joined, so this
                    // handler returns without waiting for it.
                    Thread thread = new Thread(ThisAddIn.AutoUploadAttachment);
                    thread.Start();
                }
                else
                {
                    // A failed login clears the auto-upload queue first and then marks the add-in
                    // logged out.
                    ThisAddIn.LogoutUserClearAutoUploadList();
                    Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录失败，设置IsLogin = false，查询数据库中是否存在这个账号");
                    ThisAddIn.IsLogin = false;
                  
                    // Even on failure the user row is inserted or updated with the typed password
                    // and the current time, and it becomes CurrentUserModel.
                    UserModel model = SqlHelper.IsExistUser(UserTextBox.Text);
                       //页面没有值返回null，创建一个用户信息
                    if (model == null)
                    {
                        Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录失败，设置IsLogin = false，数据库中不存在这个账号，重新创建一个用户信息，新增到数据库中");
                        model = new UserModel
                        {
                            UserName = this.UserTextBox.Text,
                            PassWord = this.PassWordTextBox.Text,
                            AttachmentType = true,
                            MinAttchmentSize = 5,
                            MaxAttchmentSize = -1,
                            LastLoginTime = System.DateTime.Now,
                            SendMailTip = true,
                            FileType = false,
                            FileFilter = "用逗号分开(例如:.doc,.xls)",
                            FanWei = true,
                            IsLastLoginStatus = true,
                            ShareFile = "/outlook_CloudAttachments",
                        };
                        SqlHelper.Insert(model);
                    }
                    else
                    {
                        Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录失败，设置IsLogin = false，数据库中存在这个账号，更新账号信息到数据库中");
                        model.PassWord = this.PassWordTextBox.Text;
                        model.LastLoginTime = System.DateTime.Now;
                        SqlHelper.Updata(model);
                    }

                    Logger.Debugs("AccountButton_Click Run : 网盘用户账号登录失败，设置IsLogin = false，设置等待按钮和上传保存按钮不能使用");
                    ThisAddIn.SetRibbonEnabled(false);
                    ThisAddIn.CurrentUserModel = model;

                    // For LoginFail and XmlFormatError, AppData holds the server's response body,
                    // which is parsed as ErrorJson so its Message can be shown. An empty body
                    // shows no message at all.
                    if (e.Data == ErrorCode.LoginFail)
                    {
                        string source = e.AppData.ToString();

                        //没有输入密码服务器返回数据为空
                        if (source != "")
                        {
                            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                            ErrorJson errorMessage = js.Deserialize<ErrorJson>(source);
                            MessageBox.Show(errorMessage.Message, "提示");
                        }

                    }
                    else if (e.Data == ErrorCode.TimeOut)
                    {
                        // Timeouts and malformed addresses get fixed messages; any other error
                        // code falls through to a generic network message.
                        MessageBox.Show("网络超时，请检查网络连接后重试", "提示");
                    }
                    else if (e.Data == ErrorCode.XmlFormatError)
                    {
                        string source = e.AppData.ToString();

                        //没有输入密码服务器返回数据为空
                        if (source != "")
                        {
                            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                            ErrorJson errorMessage = js.Deserialize<ErrorJson>(source);
                            MessageBox.Show(errorMessage.Message, "提示");
                        }
                    }
                    else if (e.Data == ErrorCode.MalformedURL)
                    {
                        MessageBox.Show("服务器地址错误，请检查服务器地址后重试", "提示");
                    }
                    else
                    {
                        MessageBox.Show("网络异常，请检查网络连接后重试", "提示");
                    }
                }

                //登录前
                AsyncInitConfigureFormDelegate deleition = new AsyncInitConfigureFormDelegate(InitConfigureForm);
                // The form is rebuilt for CurrentUserModel on both paths. Because this point
                // already runs on the UI thread, Invoke executes the call synchronously.
                this.Invoke(deleition, ThisAddIn.CurrentUserModel);
                Logger.Debugs("AccountButton_Click End : 点击用户登录按钮");
                Logger.Debugs("ServerApi_BeginGetLoginInfoEvent End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetLoginInfoEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Handles the user-info reply requested after a successful login, stores the parsed
        /// UserJson (or null) on ThisAddIn and passes it to AsyncInitUserGroup. Unlike the login
        /// handler, it makes no InvokeRequired check of its own.
        /// </summary>
        private void ServerApi_BeginGetUserInfoCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent Begin...");

                // This uses the same claim-and-unsubscribe pattern as the login handler: a reply
                // that is already handled, or one for another page, is ignored.
                if (e.Handle)
                {
                    return;
                }

                //pagecode为2判断是账户登录的标志
                if (((PageCode)e.UserState) == PageCode.Account)
                {
                    CommonConfigure.BefortLoginDateTime = System.DateTime.Now;
                    e.Handle = true;
                    ServerApi.BeginGetUserInfoCompleteEvent -= ServerApi_BeginGetUserInfoCompleteEvent;
                }
                else
                {
                    return;
                }

                if (e.Data == ErrorCode.Success)
                {
                    // The 'as' cast yields null when AppData is not a string, and that null is
                    // what the deserializer is then given.
                    string source = e.AppData as string;
                    System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                    ThisAddIn.CurrentUserJson = js.Deserialize<UserJson>(source);
                }
                else
                {
                    // On failure the shared field is set to null, so the previous user's data is
                    // not left behind, and AsyncInitUserGroup receives null.
                    ThisAddIn.CurrentUserJson = null;
                    MessageBox.Show("数据获取失败", "提示");
                }

                AsyncInitUserGroup(ThisAddIn.CurrentUserJson);
                Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetUserInfoCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Mirrors the user-info handler for account info: it parses AccountJson into
        /// ThisAddIn.CurrentAccountJson, or stores null on failure, and passes the result to
        /// AsyncInitAccountGroup.
        /// </summary>
        private void ServerApi_BeginGetAccountInfoCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent Begin...");

                if (e.Handle)
                {
                    return;
                }

                //pagecode为2判断是账户登录的标志
                if (((PageCode)e.UserState) == PageCode.Account)
                {
                    CommonConfigure.BefortLoginDateTime = System.DateTime.Now;
                    // Claiming the reply and unsubscribing makes this a one-shot handler per
                    // login; ServerApi_BeginGetLoginInfoEvent subscribes it again on each
                    // successful login.
                    e.Handle = true;
                    ServerApi.BeginGetAccountInfoCompleteEvent -= ServerApi_BeginGetAccountInfoCompleteEvent;
                }
                else
                {
                    return;
                }

                if (e.Data == ErrorCode.Success)
                {
                    string source = e.AppData as string;
                    System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                    ThisAddIn.CurrentAccountJson = js.Deserialize<AccountJson>(source);
                }
                else
                {
                    ThisAddIn.CurrentAccountJson = null;
                    MessageBox.Show("数据获取失败", "提示");
                }

                // AsyncInitAccountGroup is called even when the value is null, so the account
                // group is refreshed after a failure too.
                AsyncInitAccountGroup(ThisAddIn.CurrentAccountJson);
                Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 账户管理：点击“用户登录”按钮
        /// </summary>
        private void AccountButton_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("AccountButton_Click Begin...");
                Logger.Debugs("AccountButton_Click Run : 验证网盘用户账号");

                // StartStoryboard disables AccountButton, so no second click can add another
                // subscription while a login is pending.
                StartStoryboard();

                // The reply handler is subscribed before the request is sent, so a fast reply
                // cannot be missed; the handler removes itself when it handles the Account-tagged
                // reply.
                ServerApi.BeginGetLoginCompleteEvent += ServerApi_BeginGetLoginInfoEvent;

                // Advanced settings stay disabled until the login handler turns them back on.
                SetAdvancedSettingEnabled(false);

                //pagecode为2判断是账户登录的标志
                ServerApi.SendLogin(UserTextBox.Text, PassWordTextBox.Text, PageCode.Account);
                Logger.Debugs("AccountButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AccountButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Shows the loading animation: frame 1 is drawn at once, then a 60 ms timer steps through
        /// frames 1 to 16. The timer is created lazily with a single Elapsed subscription, and the
        /// isAnimation flag makes a second call while the animation runs a no-op.
        /// </summary>
        public void StartStoryboard()
        {
            if (tmr == null)
            {
                tmr = new System.Timers.Timer();
                tmr.Elapsed += tmr_Elapsed;
            }

            if (this.isAnimation)
            {
                return;
            }

            this.LoginPic.Visible = true;
            this.AccountButton.Enabled = false;

            this.isAnimation = true;
            this.index = 1;
            SetImageMapDelegate del = new SetImageMapDelegate(this.SetImageMap);
            string path = System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets"), "loading");
            // The index is formatted as two digits after a literal "loading0", so index 1 gives
            // "loading001.png" and index 16 gives "loading016.png", in the Assets/loading folder
            // under the application base directory.
            path = System.IO.Path.Combine(path, string.Format("loading0{0}.png", this.index.ToString("00")));
            del(path);
            // At 60 ms per frame, one pass through the 16 frames takes about 0.96 seconds.
            tmr.Interval = 60;
            tmr.Start();
        }

        /// <summary>
        /// Stops the animation and restores the account button. The flag is cleared before the
        /// timer stops, so an Elapsed callback already in flight returns early. tmr must already
        /// exist, which StartStoryboard guarantees.
        /// </summary>
        public void StopStoryboard()
        {
            isAnimation = false;
            tmr.Stop();
            SetAccountButtonEnabledDelegate del = new SetAccountButtonEnabledDelegate(SetEnabled);
            // Invoke marshals SetEnabled to the UI thread and waits for it to finish; when called
            // from the UI thread it runs directly.
            this.Invoke(del);
        }

        /// <summary>
        /// Undoes StartStoryboard's UI changes: hides the animation picture and enables the login
        /// button again.
        /// </summary>
        private void SetEnabled()
        {
            this.LoginPic.Visible = false;
            this.AccountButton.Enabled = true;
        }

        /// <summary>
        /// Runs on a timer thread, because this System.Timers.Timer is created without a
        /// synchronizing object. The path is built here and the bitmap swap is queued onto the UI
        /// thread with BeginInvoke.
        /// </summary>
        private void tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!this.isAnimation) return;

            // The index wraps after frame 16: once 16 has been queued, it becomes 17 and is reset
            // to 1 on the next tick.
            if (this.index > 16)
            {
                this.index = 1;
            }

            SetImageMapDelegate del = new SetImageMapDelegate(this.SetImageMap);
            string path = System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets"), "loading");
            path = System.IO.Path.Combine(path, string.Format("loading0{0}.png", this.index.ToString("00")));
            this.BeginInvoke(del, path);
            this.index++;
        }

        /// <summary>
        /// The new bitmap is assigned to the picture before the old one is disposed, so the control
        /// never holds a disposed image.
        /// </summary>
        private void SetImageMap(string path)
        {
            Bitmap old = this.map;
            this.map = new Bitmap(path);
            this.LoginPic.Image = this.map;
            if (old != null)
            {
                old.Dispose();
            }
        }

        private void SetBotton_Click(object sender, EventArgs e)
        {
            //添加下面四行是，保证在提交代理服务器配置的时候，如果代理服务器设置等其它配置被修改需要同步生效
            try
            {
                // Server and proxy settings are applied first, and may reset the login, before the
                // user's own settings are saved. The separate try keeps the user settings saving
                // even if that step throws.
                OKButton_Click_DaiLi_Fuwuqi(null, null);
            }
            catch (Exception ex)
            {
                Logger.Debugs(ex);
            }

            try
            {
                Logger.Debugs("SetButton_Click Begin...");
                //设置界面点击保存时查询数据库，
                Logger.Debugs("SetBotton_Click Run : 查询数据库中是否存在当前用户");
                // If no row exists for the typed user name, the user is sent to the login tab and
                // nothing is saved.
                UserModel model = SqlHelper.IsExistUser(this.UserTextBox.Text);
                if (model == null)
                {
                    Logger.Debugs("SetBotton_Click Run : 数据库中不存在当前用户，跳转到登录页面。");
                    MessageBox.Show("请先登录您的云存储系统账号", "提示");
                    this.SetTabVisible(TabEnum.LoginBeforeTab);
                }
                else
                {

                    // The chosen share folder goes both to the server API's static field and to
                    // the user row.
                    LDServerApi.ShareFolder = tempShareFolder;
                    model.ShareFile = tempShareFolder;
                    //用户登录状态下修改用户界面设置显示
                    if (ToggleCheckBox.Checked)
                    {
                        // The mail tip and auto-transfer options are read only while the
                        // cloud-save toggle is on. Turning auto-transfer on starts an upload
                        // thread at once.
                        model.SendMailTip = this.SendCB.Checked;
                        model.AutoTransfer = this.AutoTransferCB.Checked;
                        
                        //修改用户设置为自动同步
                        if (model.AutoTransfer)
                        {
                            Thread thread = new Thread(ThisAddIn.AutoUploadAttachment);
                            thread.Start();
                        }
                    }

                    //保存同步文件类型过滤设置
                    if (FileTB.Text.Trim() == "用逗号分开(例如:.doc,.xls)" || FileTB.Text.Trim() == "")
                    {
                        // The hint text or an empty box means no filter. For example ".doc,.xls"
                        // sets FileType to true, and the text is stored as typed, without
                        // trimming.
                        model.FileType = false;
                    }
                    else
                    {
                        model.FileType = true;
                    }
                    string fileFilter = "";
                    if (FileTB.Text.Trim() == "")
                    {
                        // An empty filter is stored as the hint text, the same value a new user
                        // row starts with.
                        fileFilter = "用逗号分开(例如:.doc,.xls)";
                    }
                    else
                    {
                        fileFilter = FileTB.Text;
                    }
                    model.FileFilter = fileFilter;

                    model.ValidTimeInt = ValidTimeCBox.SelectedIndex;

                    //读取附件保存位置的状态：选中表示，使用网盘保存，否则使用OutLook附件形式进行保存
                    Logger.Debugs("SetBotton_Click Run : 数据库中存在当前用户，判断是否使用网盘保存的方式");   
                    // With the toggle off, attachments are saved the Outlook way. The row is saved
                    // and the method returns early, leaving the size limits and FanWei unchanged.
                    if (this.ToggleCheckBox.Checked)
                    {
                        Logger.Debugs("SetBotton_Click Run : 数据库中存在当前用户，使用企业网盘保存");    
                        model.AttachmentType = true;
                    }
                    else
                    {
                        Logger.Debugs("SetBotton_Click Run : 数据库中存在当前用户，不使用企业网盘保存，更新当前用户的设置信息到数据库");
                        model.AttachmentType = false;
                        ThisAddIn.CurrentUserModel = model;
                        SqlHelper.Updata(model);
                        // Clearing both change-source sets deactivates the Save and enable buttons
                        // until something changes again.
                        this.ClearChangeSource(); //修改完成数据清楚之前数据
                        ClearQiYongChangeSource();
                        Logger.Debugs("SetBotton_Click End : 点击用户设置信息按钮");
                        return;
                    }

                    model.FanWei = true;

                    double mins = 0;
                    double maxs = -1;


                    // The combo text is turned into a minimum size in MB: "不限制" gives 0, "512 KB"
                    // gives 0.5, and an item such as "10 MB" becomes 10 once " MB" is stripped.
                    // The maximum is always -1. If nothing is selected, SelectedItem is null and
                    // the outer catch logs the error.
                    if (MinCbox.SelectedItem.ToString() == "不限制")
                    {
                        mins = 0;
                        maxs = -1;
                    }
                    else if (MinCbox.SelectedItem.ToString() == "512 KB")
                    {
                        mins = 0.5;
                        maxs = -1;
                    }
                    else
                    {
                        mins = Convert.ToDouble(MinCbox.SelectedItem.ToString().Replace(" MB", ""));
                        maxs = -1;
                    }

                    model.ValidTimeInt = ValidTimeCBox.SelectedIndex;

                    Logger.Debugs("SetBotton_Click Run : 数据库中存在当前用户，使用企业网盘保存，设置附件大小范围，更新当前用户的设置信息到数据库");
                       
                    model.MinAttchmentSize = mins;
                    model.MaxAttchmentSize = maxs;
                    ThisAddIn.CurrentUserModel = model;
                    SqlHelper.Updata(model);
                    this.ClearChangeSource();  //修改完成数据清楚之前数据
                    ClearQiYongChangeSource();
                }
                Logger.Debugs("SetButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Sets a control's text and logs any exception rather than throwing it.
        /// </summary>
        private void SetLableText(Control lable, string str)
        {
            try
            {
                Logger.Debugs("SetLableText Begin...");
                lable.Text = str;
                Logger.Debugs("SetLableText End...");
            }
            catch (Exception ex)
            {

                Logger.Debugs("SetLableText Ex...");
                Logger.Debugs(ex);
                
            }
        }

        private void SetProgressValue(Control progress, string str)
        {
            try
            {
                Logger.Debugs("SetProgressValue Begin...");
                (progress as ProgressBar).Value = Convert.ToInt32(str);
                Logger.Debugs("SetProgressValue End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetProgressValue Ex...");
                Logger.Debugs(ex);
            }
        }

        private void SetComboboxItem(Control combobox, string str)
        {
            try
            {
                Logger.Debugs("SetComboboxItem Begin...");
                (combobox as ComboBox).SelectedItem = str;
                Logger.Debugs("SetComboboxItem End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetComboboxItem Ex...");
                Logger.Debugs(ex);
            }
        }

        private void SetTabPageEnabled(Control tabpage, string str)
        {
            try
            {
                Logger.Debugs("SetTabPageEnabled Begin...");
                // Convert.ToBoolean accepts "True" or "False" in any letter case. True switches to
                // the attachment tab and enables its settings; false only disables them and leaves
                // the visible tab as it is.
                bool enabled = Convert.ToBoolean(str);

                if (enabled)
                {
                    SetTabVisible(TabEnum.AttachmentTab);
                }

                SetAttachmentSetEnabled(enabled);

                Logger.Debugs("SetTabPageEnabled End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetTabPageEnabled Ex...");
                Logger.Debugs(ex);
            }
        }

        private void SetSelectedIndex(ComboBox combobox, int index)
        {
            try
            {
                Logger.Debugs("SetSelectedIndex Begin...");
                // An index of -1 clears the selection; any index beyond the item count throws
                // ArgumentOutOfRangeException, which is only logged.
                combobox.SelectedIndex = index;
                Logger.Debugs("SetSelectedIndex End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetSelectedIndex Ex...");
                Logger.Debugs(ex);
            }
        }

        private void SetEnabled(Control control, bool enabled)
        {
            try
            {
                Logger.Debugs("SetEnabled Begin...");
                control.Enabled = enabled;
                Logger.Debugs("SetEnabled End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetEnabled Ex...");
                Logger.Debugs(ex);
            }
        }
/// <summary>
/// 线条颜色
/// </summary>
/// <param name="control"></param>
/// <param name="enabled"></param>
        private void SetLineColor(Control control, bool enabled)
        {
            if (enabled)
            {
                // Enabled gives the line a blue tint, RGB 75,172,198; disabled gives dark grey,
                // RGB 79,79,79.
                AdvancedSettingLine.BackColor = Color.FromArgb(75, 172, 198);
            }
            else
            {
                AdvancedSettingLine.BackColor = Color.FromArgb(79, 79, 79);
            }
        }

        private void SetChecked(CheckBox checkbox, bool ischeck)
        {
            try
            {
                Logger.Debugs("SetChecked Begin...");
                // Setting Checked raises the checkbox's CheckedChanged handlers synchronously when
                // the value actually changes.
                checkbox.Checked = ischeck;
                Logger.Debugs("SetChecked End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetChecked Ex...");
                Logger.Debugs(ex);
            }
        }

        private void SetTextBox(TextBox textbox, String text)
        {
            try
            {
                Logger.Debugs("SetTextBox Begin...");  
                // Assigning Text raises TextChanged handlers when the value changes, so change
                // tracking attached to the box can fire from here.
                textbox.Text = text;
                Logger.Debugs("SetTextBox End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetTextBox Ex...");  
                Logger.Debugs(ex);
            }
        }
        private void signupLB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Logger.Debugs("signupLB_LinkClicked Begin...");
                // Opens the sign-up page in the default browser through the shell; if that fails,
                // the error is only logged.
                System.Diagnostics.Process.Start("https://box.cloudstore.example/user/signup");
                Logger.Debugs("signupLB_LinkClicked End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("signupLB_LinkClicked Ex...");
                Logger.Debugs(ex);
            }
           
        }

        private void passwordLB_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("passwordLB_Click Begin...");
                // No separator is added, so HOST must end with a slash for the path to join
                // correctly, for example "x/" gives "x/user/find_password".
                String str = LDServerApi.HOST + "user/find_password";
                System.Diagnostics.Process.Start(str);
                Logger.Debugs("passwordLB_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("passwordLB_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        private void logoutBT_Click(object sender, EventArgs e)
        {

            try
            {
                Logger.Debugs("logoutBT_Click Begin...");
               //不用ClearLoginInfo();SetTabVisible(TabEnum.LoginBeforeTab);代替，即完成退出时清除所以账户信息
                ThisAddIn.IsLogin = false;
                ThisAddIn.CurrentUserModel.IsLastLoginStatus = false;
                SqlHelper.Updata(ThisAddIn.CurrentUserModel);
                // The ribbon is disabled, the auto-upload queue is cleared and the attachment
                // settings are disabled before the form switches back to the login tab.
                ThisAddIn.SetRibbonEnabled(false);

                //清除登录者的定时同步队列（替代退出时的清除登录信息代码）
                ThisAddIn.LogoutUserClearAutoUploadList();

                //新加退出登录关闭附件菜单信息
                SetAttachmentSetEnabled(false);

                SetTabVisible(TabEnum.LoginBeforeTab);
                LoginBeforeEnabled();
                
                if (ThisAddIn.IsLogin)
                {
                    UpdateLB.Visible = true;
                }
                else
                {
                    UpdateLB.Visible = false;
                }
                Logger.Debugs("logoutBT_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("logoutBT_Click Ex...");
                Logger.Debugs(ex);
            }
        }

       /// <summary>
       /// 登陆前Button显示
        /// </summary>
        private void LoginBeforeEnabled()
        {
            
            // Before login the attachment tab button is disabled, while the account, proxy and
            // server buttons stay usable.
            TabAttachmentButton.Enabled = false;
            TabZhanghaoButton.Enabled = true;
            TabDaiLiButton.Enabled = true;
            TabFuWuQiButton.Enabled = true;
        }
        /// <summary>
        /// 登陆后Button显示/
        /// </summary>
        private void LoginAfterEnabled()
        {
            // After login the attachment tab opens up and the server tab button is disabled, so
            // server settings cannot be changed from this form while a user is logged in.
            TabAttachmentButton.Enabled = true;
            TabZhanghaoButton.Enabled = true;
            TabDaiLiButton.Enabled = true;
            TabFuWuQiButton.Enabled = false;
          
        }
    #endregion
    }
}

/*
 * Builds and fills the settings window: login, account, attachment, proxy and certification
 * options. The constructor rewrites VersionUrl.xml in the roaming application-data folder with the
 * current server address and install folder, and stores the size ratios. It then attaches the
 * text-change delegates and loads the proxy and certification controls through
 * InitDailiFuwuQiForm. InitConfigureForm fills the login, account and attachment controls from
 * ThisAddIn's current user and settings; the Async* methods fill the user and account labels from
 * another thread by marshalling onto the UI thread with Invoke. The proxy and certification
 * handlers compare each choice with ThisAddIn.CurrentAdvancedSettingsModel and add or remove a
 * ChangeSource mark, while ReadAdvancedSettingProxyFromUI copies the proxy controls into the
 * form's private settings copy.
 */
namespace MelbeNex
{
    using CommonHelper;
    using CommonHelper.Enum;
    using DBHelper;
    using DBHelper.Model;
    using GarleTix;
    using MelbeNex_2007;
    using MelbeNex_2007.Forms;
    using MelbeNex_2007.Properties;
    using MelbeNex_2010.Model;
    using ServerHelper;
    using ServerHelper.Def;
    using ServerHelper.Enum;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    public partial class EvritraConfigureForm : BaseForm
    {
        public System.Drawing.Color BtnForeColorNoEnabled = System.Drawing.Color.FromArgb(0xb6, 0xb6, 0xb7);
        public Image BtnBackImageNoEnabled = Resources.BtnBg76_27_NoEnabled;
        /// <summary>
        /// Ratio of the form's actual size to its base size, set once in the constructor; both stay
        /// 1.0 if construction fails before that point.
        /// </summary>
        private double DPIXRate = 1.0;
        private double DPIYRate = 1.0;
        private int index = 1;
        /// <summary>
        /// Controls whose current value differs from the saved advanced settings. The handlers
        /// below add an entry through AddChangeSouce when a choice departs from
        /// ThisAddIn.CurrentAdvancedSettingsModel and remove it through DeleteChangeSource when it
        /// matches again.
        /// </summary>
        private List<ChangeSource> ChangeSourceList = new List<ChangeSource>();
        /// <summary>
        /// Second mark list, kept with AddQiYongChangeSouce and DeleteQiYongChangeSource; in this
        /// part only StartRenZhengBtn is put in it, alongside UseCertificationCB.
        /// </summary>
        private List<ChangeSource> QiYongChangeSourceList = new List<ChangeSource>();
        /// <summary>
        /// Copy of LDServerApi.ShareFolder taken when InitConfigureForm loads a saved user; it
        /// stays empty when no user model is given.
        /// </summary>
        private string tempShareFolder = "";

        /// <summary>
        /// Created on first use and then reused, tagged with the UI layer and the runtime type
        /// name, so a subclass logs under its own name.
        /// </summary>
        public CommonHelper.Def.ILogger Logger
        {
            get
            {
                if (this.logger == null)
                {
                    this.logger = LoggerManager.Instance.Create(LayerEnum.UI, base.GetType().ToString());
                }
                return this.logger;
            }
        }

        /// <summary>
        /// Unlike the other two accessors, this one reads SQLiteHelper.Instance on every access and
        /// writes it into the field each time.
        /// </summary>
        public SQLiteHelper SqlHelper
        {
            get
            {
                this.sqlHelper = SQLiteHelper.Instance;
                return this.sqlHelper;
            }
        }

        /// <summary>
        /// Caches the shared LDServerApi instance on first access; OnClosing goes through this
        /// accessor to detach the server events.
        /// </summary>
        public LDServerApi ServerApi
        {
            get
            {
                if (this.serverApi == null)
                {
                    this.serverApi = LDServerApi.Instance;
                }
                return this.serverApi;
            }
        }

        /// <summary>
        /// The whole constructor body up to the version label is wrapped, so a failure there is
        /// only logged and the form is still built. The delegate wiring and proxy loading that
        /// follow are outside that wrapper.
        /// </summary>
        public EvritraConfigureForm()
        {
            try
            {
                this.Logger.Debugs("EvritraConfigureForm Begin...");
                this.InitializeComponent();
                try
                {
                    this.ProxyPasswordTB.IsPassWord = true;
                    XmlDocument document = new XmlDocument();
                    // Combines the application-data folder with the data subfolder and file name.
                    // The Replace collapses any doubled backslash the string joins could leave.
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData") + @"\VersionUrl.xml";
                    path = path.Replace(@"\\", @"\");
                    this.Logger.Debugs("VersionUrl.xml Path = " + path);
                    // Load throws if the file is missing or is not valid XML. The inner catch logs
                    // this, and the constructor goes on with the update paths left unchanged.
                    document.Load(path);
                    // SelectSingleNode returns null when the root is not named VersionUrl; the
                    // following child accesses then throw and end up in the inner catch.
                    XmlNode node = document.SelectSingleNode("VersionUrl");
                    // Removes the last character of HOST, for example "x/" becomes "x". An empty
                    // HOST makes Remove(-1) throw, which the inner catch logs.
                    string hostWithoutSlash = LDServerApi.HOST.Remove(LDServerApi.HOST.Count<char>() - 1);
                    // Child 1 is read before children 0 and 2 are overwritten below. Its text is
                    // appended to the trimmed host to form CommonConfigure.UpdateDownURL.
                    CommonConfigure.UpdataREPath = node.ChildNodes[1].InnerText;
                    CommonConfigure.UpdateDownURL = hostWithoutSlash + CommonConfigure.UpdataREPath;
                    node.FirstChild.InnerText = hostWithoutSlash;
                    string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData");
                    // Creates the data folder if it is absent and does nothing if it exists. Save
                    // then writes the edited document back to the same file it was read from.
                    new DirectoryInfo(dataFolder).Create();
                    // Child 0 takes the configured server address and child 2 the application's
                    // install folder. A null CurrentAdvancedSettingsModel throws here and skips
                    // the save.
                    node.ChildNodes[0].InnerText = ThisAddIn.CurrentAdvancedSettingsModel.ServerAddress;
                    node.ChildNodes[2].InnerText = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string filename = dataFolder + @"\VersionUrl.xml";
                    document.Save(filename);
                    this.Logger.Debugs("获取更新服务器地址 ：....................... " + CommonConfigure.UpdateDownURL);
                }
                catch (Exception exception)
                {
                    this.Logger.Debugs(exception);
                }
                // Stores the base and current form size in CommonConfigure's shared values; each
                // rate is current divided by base, so a form drawn larger than its design size
                // gives rates above 1.
                CommonConfigure.DPIXBase = FormWidth;
                CommonConfigure.DPIYBase = FormHeight;
                CommonConfigure.DPIX = base.Size.Width;
                CommonConfigure.DPIY = base.Size.Height;
                this.DPIXRate = CommonConfigure.DPIX / CommonConfigure.DPIXBase;
                this.DPIYRate = CommonConfigure.DPIY / CommonConfigure.DPIYBase;
                base.BackgroundImageLayout = ImageLayout.Stretch;
                // The form opens on the tab shown before login; InitConfigureForm switches to the
                // attachment tab when a user is loaded and logged in.
                this.SetTabVisible(TabEnum.LoginBeforeTab);
                this.VersionLB.Text = ThisAddIn.EvritraVersion;
                this.Logger.Debugs("EvritraConfigureForm End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("EvritraConfigureForm Ex...");
                this.Logger.Debugs(exception);
            }
            // These delegate assignments sit outside the try above, so an exception here leaves
            // the constructor. OnClosing sets most of them back to null.
            this.EvritraServerAddressTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx.TextExChangedDelegate(this.EvritraServerAddressTB_TextChanged);
            this.CertificationAddressTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx.TextExChangedDelegate(this.CertificationAddressTB_TextChanged);
            this.FileTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx.TextExChangedDelegate(this.FileTB_TextChanged);
            this.ProxyPortTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125.TextExChangedDelegate(this.ProxyPortTB_TextChanged);
            // Placeholder port; InitDailiFuwuQiForm overwrites it with the saved ProxyPort.
            this.ProxyPortTB.Text = "0";
            this.ProxyAddressTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125.TextExChangedDelegate(this.ProxyAddressTB_TextChanged);
            this.ProxyUserTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125.TextExChangedDelegate(this.ProxyUserTB_TextChanged);
            this.ProxyPasswordTB.TextExChange = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125.TextExChangedDelegate(this.ProxyPasswordTB_TextChanged);
            // Hint text asking for comma-separated extensions. InitConfigureForm writes the same
            // hint again for a new user or replaces it with the saved FileFilter.
            this.FileTB.Text = "用逗号分开(例如:.doc,.xls)";
            this.PassWordTextBox.IsPassWord = true;
            // InitDailiFuwuQiForm rethrows its exceptions, and this call is not inside a try, so a
            // failure loading the proxy settings aborts construction.
            this.InitDailiFuwuQiForm();
            // The update label is shown only while logged in; InitConfigureForm repeats this check
            // after loading a user.
            if (ThisAddIn.IsLogin)
            {
                this.UpdateLB.Visible = true;
            }
            else
            {
                this.UpdateLB.Visible = false;
            }
        }

        /// <summary>
        /// Meant for calls from a non-UI thread: it does what InitAccountGroup does but sets the
        /// label through companylb.Invoke, which waits until the UI thread has run SetLableText.
        /// Invoke on a control without a handle throws InvalidOperationException, which is caught
        /// and logged. A null Company also throws here and leaves the label unchanged.
        /// </summary>
        public void AsyncInitAccountGroup(AccountJson accountjson)
        {
            try
            {
                this.Logger.Debugs("AsyncInitAccountGroup Begin...");
                if (accountjson != null)
                {
                    string company = accountjson.Company;
                    // Company names over 30 characters are cut to 30 plus "...". A 35-character
                    // name therefore shows as 33 characters after the prefix.
                    if (company.Length > 30)
                    {
                        company = company.Substring(0, 30) + "...";
                    }
                    SetTextDelegate setText = new SetTextDelegate(this.SetLableText);
                    this.companylb.Invoke(setText, new object[] { this.companylb, "所属企业：" + company });
                }
                else
                {
                    SetTextDelegate setText = new SetTextDelegate(this.SetLableText);
                    this.companylb.Invoke(setText, new object[] { this.companylb, "null" });
                }
                this.Logger.Debugs("AsyncInitAccountGroup End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("AsyncInitAccountGroup Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Runs InitConfigureForm on the UI thread with ThisAddIn.CurrentUserModel, blocking the
        /// caller until it finishes.
        /// </summary>
        public void AsyncInitConfigureForm(DBHelper.UserModel usermodel)
        {
            AsyncInitConfigureFormDelegate method = new AsyncInitConfigureFormDelegate(this.InitConfigureForm);
            base.Invoke(method, new object[] { ThisAddIn.CurrentUserModel });
        }

        /// <summary>
        /// Thread-marshalled version of InitUserGroup. Each label and the progress bar are updated
        /// through their own Invoke, so a failure midway leaves the earlier labels already changed.
        /// </summary>
        public void AsyncInitUserGroup(UserJson userjson)
        {
            try
            {
                this.Logger.Debugs("AsyncInitUserGroup Begin...");
                if (userjson != null)
                {
                    SetTextDelegate setText = new SetTextDelegate(this.SetLableText);
                    this.userlb.Invoke(setText, new object[] { this.userlb, userjson.Email });
                    this.sizelb.Invoke(setText, new object[] { this.sizelb, "已使用 " + CommonConfigure.ToSizeString(userjson.Used) + "/ " + CommonConfigure.ToSizeString(userjson.Quota) });
                    SetTextDelegate setProgress = new SetTextDelegate(this.SetProgressValue);
                    // The usage percentage is cast to int, which truncates. For example, Used 300
                    // and Quota 1200 give 0.25 × 100 = 25, and 0.999 gives 99. It is passed as a
                    // string to SetProgressValue.
                    this.useprogressBar.Invoke(setProgress, new object[] { this.useprogressBar, ((int)((((double)userjson.Used) / ((double)userjson.Quota)) * 100.0)).ToString() });
                }
                else
                {
                    SetTextDelegate setText = new SetTextDelegate(this.SetLableText);
                    this.userlb.Invoke(setText, new object[] { this.userlb, "null" });
                    this.sizelb.Invoke(setText, new object[] { this.sizelb, "null" });
                    SetTextDelegate setProgress = new SetTextDelegate(this.SetProgressValue);
                    this.useprogressBar.Invoke(setProgress, new object[] { this.useprogressBar, "0" });
                }
                this.Logger.Debugs("AsyncInitUserGroup End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("AsyncInitUserGroup Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Grays out the manual proxy fields, then updates the change mark for the proxy-method
        /// radio group.
        /// </summary>
        private void AutoProxyRB_Click(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("AutoProxyRB_Click Begin...");
                // ProxyMethodChange leaves the user and password boxes alone, so
                // ProxyCheckPasswordChange must follow to grey or enable them for the new method.
                if (this.ManualProxyRB.Checked)
                {
                    this.ProxyMethodChange(true);
                    this.ProxyCheckPasswordChange();
                }
                else
                {
                    this.ProxyMethodChange(false);
                    this.ProxyCheckPasswordChange();
                }
                // If the saved method already equals this choice, all three radio marks are
                // removed, since the group is back to its saved state. Otherwise only this
                // button's mark is added. With no saved settings, the choice always counts as a
                // change.
                if ((ThisAddIn.CurrentAdvancedSettingsModel != null) && (ThisAddIn.CurrentAdvancedSettingsModel.ProxyMethod == AdvancedSettingModel.ProxyMethodType.UseSystemSetting))
                {
                    this.DeleteChangeSource(ChangeSource.ManualProxyRB);
                    this.DeleteChangeSource(ChangeSource.AutoProxyRB);
                    this.DeleteChangeSource(ChangeSource.NoUseProxyRB);
                }
                else
                {
                    this.AddChangeSouce(ChangeSource.AutoProxyRB);
                }
                this.Logger.Debugs("AutoProxyRB_Click End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("AutoProxyRB_Click Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// UI-thread twin of AsyncInitAccountGroup, writing companylb directly. It uses the same
        /// 30-character cut and "null" text for a missing account.
        /// </summary>
        private void InitAccountGroup(AccountJson accountjson)
        {
            try
            {
                this.Logger.Debugs("InitAccountGroup Begin...");
                if (accountjson != null)
                {
                    string company = accountjson.Company;
                    if (company.Length > 30)
                    {
                        company = company.Substring(0, 30) + "...";
                    }
                    this.companylb.Text = "所属企业：" + company;
                }
                else
                {
                    this.companylb.Text = "null";
                }
                this.Logger.Debugs("InitAccountGroup End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("InitAccountGroup Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Fills the window from the saved settings and the given user. Any exception, including a
        /// null CurrentAdvancedSettingsModel on the first check, is logged and the rest of the
        /// setup is skipped.
        /// </summary>
        public void InitConfigureForm(DBHelper.UserModel usermodel)
        {
            try
            {
                this.Logger.Debugs("InitConfigureForm Begin...");
                if (ThisAddIn.CurrentAdvancedSettingsModel.UseCertification)
                {
                    this.LoginMethodCB.SelectedIndex = 1;
                    this.LoginMethodCB.Visible = true;
                    this.LoginMethodLB.Visible = true;
                }
                else
                {
                    this.LoginMethodCB.Visible = false;
                    this.LoginMethodLB.Visible = false;
                }
                // The UseCompanyUser flag sets the final SelectedIndex, overriding the index set
                // above. For example, UseCertification true with UseCompanyUser false ends on
                // index 0 with the combo visible.
                if (!ThisAddIn.CurrentAdvancedSettingsModel.UseCompanyUser)
                {
                    this.LoginMethodCB.SelectedIndex = 0;
                }
                else
                {
                    this.LoginMethodCB.SelectedIndex = 1;
                }
                // Adds every user name from the SQLite store to the user combo; a null list adds
                // nothing.
                List<DBHelper.UserModel> list = this.SqlHelper.AllUser();
                if (list != null)
                {
                    foreach (DBHelper.UserModel model in list)
                    {
                        this.UserCB.Items.Add(model.UserName);
                    }
                }
                ThisAddIn.InitLDServerAPICertification();
                this.Logger.Debugs("InitConfigureForm Run : 判断当前用户是否存在");
                // With no user model, the form shows defaults: empty credentials, the toggle and
                // both tip boxes checked, "5 MB", validity index 1, the filter hint and the
                // attachment group disabled.
                if (usermodel == null)
                {
                    this.Logger.Debugs("InitConfigureForm Run : 判断当前用户不存在，界面上的显示默认数据");
                    this.UserTextBox.Text = "";
                    this.PassWordTextBox.Text = "";
                    this.ToggleCheckBox.Checked = true;
                    this.SendCB.Checked = true;
                    this.AutoTransferCB.Checked = true;
                    this.MinCbox.Enabled = true;
                    this.MinCbox.SelectedItem = "5 MB";
                    this.ValidTimeCBox.Enabled = true;
                    this.ValidTimeCBox.SelectedIndex = 1;
                    this.FileTB.Text = "用逗号分开(例如:.doc,.xls)";
                    this.SetAttachmentSetEnabled(false);
                    this.LoginBeforeEnabled();
                }
                else
                {
                    // The user and account labels are filled only when logged in. Otherwise the
                    // login tab is shown and the attachment group stays disabled even though a
                    // user model exists.
                    if (ThisAddIn.IsLogin)
                    {
                        this.InitUserGroup(ThisAddIn.CurrentUserJson);
                        this.InitAccountGroup(ThisAddIn.CurrentAccountJson);
                        this.SetTabVisible(TabEnum.AttachmentTab);
                        this.SetAttachmentSetEnabled(true);
                        this.LoginAfterEnabled();
                    }
                    else
                    {
                        this.SetTabVisible(TabEnum.LoginBeforeTab);
                        this.SetAttachmentSetEnabled(false);
                        this.LoginBeforeEnabled();
                    }
                    this.Logger.Debugs("InitConfigureForm Run : 判断当前用户存在，界面上的显示当前用户的相关设置数据");
                    this.UserTextBox.Text = usermodel.UserName;
                    this.PassWordTextBox.Text = usermodel.PassWord;
                    this.UserCB.Text = usermodel.UserName;
                    // The attachment option controls are enabled only when logged in and the user
                    // chose attachment handling. These writes follow SetAttachmentSetEnabled, so
                    // for these controls they override it.
                    if (ThisAddIn.IsLogin && usermodel.AttachmentType)
                    {
                        this.Logger.Debugs("InitConfigureForm Run : 当前用户设置为使用联想网盘");
                        this.ToggleCheckBox.Checked = true;
                        this.MinCbox.Enabled = true;
                        this.MinLB1.Enabled = true;
                        this.ValidTimeCBox.Enabled = true;
                        this.ValidTimeLB.Enabled = true;
                        this.SendCB.Enabled = true;
                        this.SendLB.Enabled = true;
                        this.FileTB.Enabled = true;
                        this.FileLB.Enabled = true;
                        this.AutoAutoTransferLB.Enabled = true;
                        this.AutoTransferCB.Enabled = true;
                    }
                    else
                    {
                        this.Logger.Debugs("InitConfigureForm Run : 当前用户设置为不使用联想网盘");
                        this.ToggleCheckBox.Checked = false;
                        this.MinCbox.Enabled = false;
                        this.MinLB1.Enabled = false;
                        this.ValidTimeCBox.Enabled = false;
                        this.ValidTimeLB.Enabled = false;
                        this.SendCB.Enabled = false;
                        this.SendLB.Enabled = false;
                        this.FileTB.Enabled = false;
                        this.FileLB.Enabled = false;
                        this.AutoAutoTransferLB.Enabled = false;
                        this.AutoTransferCB.Enabled = false;
                    }
                    this.SendCB.Checked = usermodel.SendMailTip;
                    this.AutoTransferCB.Checked = usermodel.AutoTransfer;
                    // Maps the stored size to a combo item: 0.5 gives "512 KB", Min 0 with Max -1
                    // gives the unlimited item, and any other value is rounded to a whole number,
                    // so 10.0 gives "10 MB".
                    if (usermodel.MinAttchmentSize == 0.5)
                    {
                        this.MinCbox.SelectedItem = "512 KB";
                    }
                    else if ((usermodel.MinAttchmentSize == 0.0) && (usermodel.MaxAttchmentSize == -1.0))
                    {
                        this.MinCbox.SelectedItem = "不限制";
                    }
                    else
                    {
                        this.MinCbox.SelectedItem = usermodel.MinAttchmentSize.ToString("0") + " MB";
                    }
                    // ValidTimeInt is used directly as the combo index. An index outside the item
                    // range makes the setter throw, and the catch then skips the file filter,
                    // share folder and update label.
                    this.ValidTimeCBox.SelectedIndex = usermodel.ValidTimeInt;
                    this.FileTB.Text = usermodel.FileFilter;
                    // Keeps the share folder as it is at load time.
                    this.tempShareFolder = LDServerApi.ShareFolder;
                }
                if (ThisAddIn.IsLogin)
                {
                    this.UpdateLB.Visible = true;
                }
                else
                {
                    this.UpdateLB.Visible = false;
                }
                this.Logger.Debugs("InitConfigureForm End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("InitConfigureForm Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Loads the proxy and certification controls from the saved advanced settings. Unlike the
        /// other methods here, it does not log exceptions but rethrows them to the caller.
        /// </summary>
        public void InitDailiFuwuQiForm()
        {
            try
            {
                // Clears the re-login flag each time the proxy settings are loaded.
                IsReLogin = false;
                this.advancedsettingmodel = ThisAddIn.CurrentAdvancedSettingsModel;
                // The form edits its own AdvancedSettingModel, so changes in the controls do not
                // reach ThisAddIn.CurrentAdvancedSettingsModel. With no saved settings, it starts
                // from a new default model; otherwise the saved values are copied in with CopyTo.
                if (this.advancedsettingmodel == null)
                {
                    this.advancedsettingmodel = new AdvancedSettingModel();
                }
                else
                {
                    this.advancedsettingmodel = new AdvancedSettingModel();
                    ThisAddIn.CurrentAdvancedSettingsModel.CopyTo(this.advancedsettingmodel);
                }
                // Checks the radio button for the stored method and enables the manual fields only
                // for ManualSetting. Any unknown value is shown as the system-setting choice.
                switch (this.advancedsettingmodel.ProxyMethod)
                {
                    case AdvancedSettingModel.ProxyMethodType.NoUseProxy:
                        this.NoUseProxyRB.Checked = true;
                        this.ProxyMethodChange(false);
                        break;

                    case AdvancedSettingModel.ProxyMethodType.UseSystemSetting:
                        this.AutoProxyRB.Checked = true;
                        this.ProxyMethodChange(false);
                        break;

                    case AdvancedSettingModel.ProxyMethodType.ManualSetting:
                        this.ManualProxyRB.Checked = true;
                        this.ProxyMethodChange(true);
                        break;

                    default:
                        this.AutoProxyRB.Checked = true;
                        this.ProxyMethodChange(false);
                        break;
                }
                // Both cases select index 0, so the proxy-type combo always starts on its first
                // entry.
                switch (this.advancedsettingmodel.ProxyInternet)
                {
                    case AdvancedSettingModel.ProxyInternetType.Http:
                        this.ProxyTypeCB.SelectedIndex = 0;
                        break;

                    default:
                        this.ProxyTypeCB.SelectedIndex = 0;
                        break;
                }
                this.ProxyAddressTB.Text = this.advancedsettingmodel.ProxyAddress;
                this.ProxyPortTB.Text = this.advancedsettingmodel.ProxyPort;
                // ProxyCheckPasswordChange reads ManualProxyRB, which the switch above has just
                // set, so this must run after the switch.
                if (this.advancedsettingmodel.ProxyCheckPassword)
                {
                    this.ProxyCheckPasswordCB.Checked = true;
                    this.ProxyCheckPasswordChange();
                }
                else
                {
                    this.ProxyCheckPasswordCB.Checked = false;
                    this.ProxyCheckPasswordChange();
                }
                this.ProxyUserTB.Text = this.advancedsettingmodel.ProxyUser;
                this.ProxyPasswordTB.Text = this.advancedsettingmodel.ProxyPassword;
                this.EvritraServerAddressTB.Text = this.advancedsettingmodel.ServerAddress;
                // The certification checkbox and address box follow the saved UseCertification
                // flag; the address text is written afterwards whatever its enabled state.
                if (this.advancedsettingmodel.UseCertification)
                {
                    this.UseCertificationCB.Checked = true;
                    this.UseCertificationChange(true);
                }
                else
                {
                    this.UseCertificationCB.Checked = false;
                    this.UseCertificationChange(false);
                }
                this.CertificationAddressTB.Text = this.advancedsettingmodel.CertificationAddress;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// UI-thread twin of AsyncInitUserGroup. It shows the e-mail, the used and quota sizes, and
        /// the usage percentage.
        /// </summary>
        private void InitUserGroup(UserJson userjson)
        {
            try
            {
                this.Logger.Debugs("InitUserGroup Begin...");
                if (userjson != null)
                {
                    this.userlb.Text = userjson.Email;
                    this.sizelb.Text = "已使用 " + CommonConfigure.ToSizeString(userjson.Used) + "/ " + CommonConfigure.ToSizeString(userjson.Quota);
                    // Same truncating percentage as in AsyncInitUserGroup. A value outside the
                    // bar's Minimum to Maximum range makes the setter throw; the catch logs it and
                    // the two labels keep their new text.
                    this.useprogressBar.Value = (int)((((double)userjson.Used) / ((double)userjson.Quota)) * 100.0);
                }
                else
                {
                    this.userlb.Text = "null";
                    this.sizelb.Text = "null";
                    this.useprogressBar.Value = 0;
                }
                this.Logger.Debugs("InitUserGroup End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("InitUserGroup Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Enables the manual proxy fields when its button is checked, then sets or clears the
        /// proxy-method change mark against the saved ManualSetting.
        /// </summary>
        private void ManualProxyRB_Click(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("ManualProxyRB_Click Begin...");
                if (this.ManualProxyRB.Checked)
                {
                    this.ProxyMethodChange(true);
                    this.ProxyCheckPasswordChange();
                }
                else
                {
                    this.ProxyMethodChange(false);
                    this.ProxyCheckPasswordChange();
                }
                // Returning to the saved method clears the marks of all three radio buttons;
                // choosing ManualSetting when it is not saved adds only this button's mark.
                if ((ThisAddIn.CurrentAdvancedSettingsModel != null) && (AdvancedSettingModel.ProxyMethodType.ManualSetting == ThisAddIn.CurrentAdvancedSettingsModel.ProxyMethod))
                {
                    this.DeleteChangeSource(ChangeSource.ManualProxyRB);
                    this.DeleteChangeSource(ChangeSource.AutoProxyRB);
                    this.DeleteChangeSource(ChangeSource.NoUseProxyRB);
                }
                else
                {
                    this.AddChangeSouce(ChangeSource.ManualProxyRB);
                }
                this.Logger.Debugs("ManualProxyRB_Click End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("ManualProxyRB_Click Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Same pattern as the other two radio handlers, compared against the saved NoUseProxy
        /// method. Enabling still depends on ManualProxyRB, which is normally unchecked after this
        /// click.
        /// </summary>
        private void NoUseProxyRB_Click(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("NoUseProxyRB_Click Begin...");
                if (this.ManualProxyRB.Checked)
                {
                    this.ProxyMethodChange(true);
                    this.ProxyCheckPasswordChange();
                }
                else
                {
                    this.ProxyMethodChange(false);
                    this.ProxyCheckPasswordChange();
                }
                if ((ThisAddIn.CurrentAdvancedSettingsModel != null) && (ThisAddIn.CurrentAdvancedSettingsModel.ProxyMethod == AdvancedSettingModel.ProxyMethodType.NoUseProxy))
                {
                    this.DeleteChangeSource(ChangeSource.ManualProxyRB);
                    this.DeleteChangeSource(ChangeSource.AutoProxyRB);
                    this.DeleteChangeSource(ChangeSource.NoUseProxyRB);
                }
                else
                {
                    this.AddChangeSouce(ChangeSource.NoUseProxyRB);
                }
                this.Logger.Debugs("NoUseProxyRB_Click End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("NoUseProxyRB_Click Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Detaches this form's handlers from the server API instance and clears the text-change
        /// delegates. Removing a handler that was never added has no effect.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                this.Logger.Debugs("OnClosing Begin...");
                this.ServerApi.BeginGetLoginCompleteEvent -= new EventHandler<AsyncEventWithDataArgs<ErrorCode>>(this.ServerApi_BeginGetLoginInfoEvent);
                this.ServerApi.BeginGetAccountInfoCompleteEvent -= new EventHandler<AsyncEventWithDataArgs<ErrorCode>>(this.ServerApi_BeginGetAccountInfoCompleteEvent);
                this.ServerApi.BeginGetUserInfoCompleteEvent -= new EventHandler<AsyncEventWithDataArgs<ErrorCode>>(this.ServerApi_BeginGetUserInfoCompleteEvent);
                this.EvritraServerAddressTB.TextExChange = null;
                this.CertificationAddressTB.TextExChange = null;
                this.ProxyPortTB.TextExChange = null;
                this.ProxyAddressTB.TextExChange = null;
                this.ProxyUserTB.TextExChange = null;
                this.ProxyPasswordTB.TextExChange = null;
                // Runs only after the detaching succeeds; if any step above throws, the catch logs
                // it and base.OnClosing is not called.
                base.OnClosing(e);
                this.Logger.Debugs("OnClosing End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("OnClosing Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Refreshes the credential fields, then marks the checkbox as changed when its state
        /// differs from the saved ProxyCheckPassword, or when there are no saved settings.
        /// </summary>
        private void ProxyCheckPasswordCB_Click(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("ProxyCheckPasswordCB_Click Begin...");
                this.ProxyCheckPasswordChange();
                if ((ThisAddIn.CurrentAdvancedSettingsModel != null) && (this.ProxyCheckPasswordCB.Checked == ThisAddIn.CurrentAdvancedSettingsModel.ProxyCheckPassword))
                {
                    this.DeleteChangeSource(ChangeSource.ProxyCheckPasswordCB);
                }
                else
                {
                    this.AddChangeSouce(ChangeSource.ProxyCheckPasswordCB);
                }
                this.Logger.Debugs("ProxyCheckPasswordCB_Click End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("ProxyCheckPasswordCB_Click Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// The user and password boxes are enabled, and their labels black, only when the manual
        /// method and the authentication checkbox are both checked. Every other combination greys
        /// them with 0x80 labels.
        /// </summary>
        private void ProxyCheckPasswordChange()
        {
            try
            {
                this.Logger.Debugs("ProxyCheckPasswordChange Begin...");
                if (this.ManualProxyRB.Checked)
                {
                    if (this.ProxyCheckPasswordCB.Checked)
                    {
                        this.ProxyUserTB.Enabled = true;
                        this.ProxyUserLB.ForeColor = System.Drawing.Color.Black;
                        this.ProxyPasswordTB.Enabled = true;
                        this.ProxyPasswordLB.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        this.ProxyUserTB.Enabled = false;
                        this.ProxyUserLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                        this.ProxyPasswordTB.Enabled = false;
                        this.ProxyPasswordLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                    }
                }
                else
                {
                    this.ProxyUserTB.Enabled = false;
                    this.ProxyUserLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                    this.ProxyPasswordTB.Enabled = false;
                    this.ProxyPasswordLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                }
                this.Logger.Debugs("ProxyCheckPasswordChange End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("ProxyCheckPasswordChange Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Enables or greys the proxy type, address, port and authentication checkbox together with
        /// their labels. Callers follow it with ProxyCheckPasswordChange to update the credential
        /// boxes.
        /// </summary>
        private void ProxyMethodChange(bool enabled)
        {
            try
            {
                this.Logger.Debugs("ProxyMethodChange Begin...");
                this.ProxyTypeCB.Enabled = enabled;
                this.ProxyAddressTB.Enabled = enabled;
                this.ProxyPortTB.Enabled = enabled;
                this.ProxyCheckPasswordCB.Enabled = enabled;
                if (enabled)
                {
                    this.ProxyTypeLB.ForeColor = System.Drawing.Color.Black;
                    this.ProxyAddressLB.ForeColor = System.Drawing.Color.Black;
                    this.ProxyPortLB.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.ProxyTypeLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                    this.ProxyAddressLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                    this.ProxyPortLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                }
                this.Logger.Debugs("ProxyMethodChange End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("ProxyMethodChange Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only when the user commits a choice, not when code sets
        /// SelectedIndex. The mark is cleared whenever the saved type is Http and added otherwise,
        /// whatever entry was picked.
        /// </summary>
        private void ProxyTypeCB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("ProxyTypeCB_SelectionChangeCommitted Begin...");
                if ((ThisAddIn.CurrentAdvancedSettingsModel != null) && (ThisAddIn.CurrentAdvancedSettingsModel.ProxyInternet == AdvancedSettingModel.ProxyInternetType.Http))
                {
                    this.DeleteChangeSource(ChangeSource.ProxyTypeCB);
                }
                else
                {
                    this.AddChangeSouce(ChangeSource.ProxyTypeCB);
                }
                this.Logger.Debugs("ProxyTypeCB_SelectionChangeCommitted End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("ProxyTypeCB_SelectionChangeCommitted Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Copies the proxy choice from the controls into the form's private settings copy; nothing
        /// is written to ThisAddIn here.
        /// </summary>
        private void ReadAdvancedSettingProxyFromUI()
        {
            try
            {
                this.Logger.Debugs("ReadAdvancedSettingProxyFormUI Begin...");
                // For the no-proxy and system-setting choices, only the method is stored and the
                // method returns at once. The address, port and credentials already in the copy
                // stay unchanged.
                if (this.NoUseProxyRB.Checked)
                {
                    this.advancedsettingmodel.ProxyMethod = AdvancedSettingModel.ProxyMethodType.NoUseProxy;
                    return;
                }
                else if (this.AutoProxyRB.Checked)
                {
                    this.advancedsettingmodel.ProxyMethod = AdvancedSettingModel.ProxyMethodType.UseSystemSetting;
                    return;
                }
                else
                {
                    this.advancedsettingmodel.ProxyMethod = AdvancedSettingModel.ProxyMethodType.ManualSetting;
                    // Every index maps to Http, so the combo's selection does not change the
                    // stored type.
                    switch (this.ProxyTypeCB.SelectedIndex)
                    {
                        case 0:
                            this.advancedsettingmodel.ProxyInternet = AdvancedSettingModel.ProxyInternetType.Http;
                            break;

                        default:
                            this.advancedsettingmodel.ProxyInternet = AdvancedSettingModel.ProxyInternetType.Http;
                            break;
                    }
                    this.advancedsettingmodel.ProxyAddress = this.ProxyAddressTB.Text.Trim();
                    this.advancedsettingmodel.ProxyPort = this.ProxyPortTB.Text.Trim();
                    // User and password are read only when authentication is checked. When it is
                    // unchecked, only the flag is cleared and the earlier credentials stay in the
                    // copy.
                    if (this.ProxyCheckPasswordCB.Checked)
                    {
                        this.advancedsettingmodel.ProxyCheckPassword = true;
                        this.advancedsettingmodel.ProxyUser = this.ProxyUserTB.Text.Trim();
                        this.advancedsettingmodel.ProxyPassword = this.ProxyPasswordTB.Text.Trim();
                    }
                    else
                    {
                        this.advancedsettingmodel.ProxyCheckPassword = false;
                    }
                }
                this.Logger.Debugs("ReadAdvancedSettingProxyFormUI End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("ReadAdvancedSettingProxyFormUI Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// Sets Enabled on the group box's direct children only. Controls nested inside a child
        /// container follow that container's state.
        /// </summary>
        private void SetAttachmentSetEnabled(bool enabled)
        {
            foreach (System.Windows.Forms.Control control in this.AttachmentSetGB.Controls)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// Toggles the certification address box and marks both UseCertificationCB and
        /// StartRenZhengBtn when the choice differs from the saved UseCertification. Both marks are
        /// removed when it matches again.
        /// </summary>
        private void UseCertificationCB_Click(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("UseCertificationCB_Click Begin...");
                this.UseCertificationChange(this.UseCertificationCB.Checked);
                if ((ThisAddIn.CurrentAdvancedSettingsModel != null) && (this.UseCertificationCB.Checked == ThisAddIn.CurrentAdvancedSettingsModel.UseCertification))
                {
                    this.DeleteChangeSource(ChangeSource.UseCertificationCB);
                    this.DeleteQiYongChangeSource(ChangeSource.StartRenZhengBtn);
                }
                else
                {
                    this.AddChangeSouce(ChangeSource.UseCertificationCB);
                    this.AddQiYongChangeSouce(ChangeSource.StartRenZhengBtn);
                }
                this.Logger.Debugs("UseCertificationCB_Click End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("UseCertificationCB_Click Ex...");
                this.Logger.Debugs(exception);
            }
        }

        /// <summary>
        /// The address box follows the flag; its label turns black when enabled and grey (0x80)
        /// when disabled.
        /// </summary>
        private void UseCertificationChange(bool enabled)
        {
            try
            {
                this.Logger.Debugs("UseCertificationChange Begin...");
                this.CertificationAddressTB.Enabled = enabled;
                if (enabled)
                {
                    this.CertificationAddressLB.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.CertificationAddressLB.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                }
                this.Logger.Debugs("UseCertificationChange End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("UseCertificationChange Ex...");
                this.Logger.Debugs(exception);
            }
        }

        private void UseCompanyUserCB_Click(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Debugs("UseCompanyUserCB_Click Begin...");
                this.Logger.Debugs("UseCompanyUserCB_Click End...");
            }
            catch (Exception exception)
            {
                this.Logger.Debugs("UseCompanyUserCB_Click Ex...");
                this.Logger.Debugs(exception);
            }
        }
    }
}

/*
 * Declares the state of a WinForms configuration dialog built on BaseForm: controls for login,
 * account, proxy, server-address and attachment settings, plus the helpers the form works through.
 * Those helpers are a logger, a SQLite helper for the local database, a server API client and an
 * advanced-settings model, all created when the form is constructed. A bitmap, a timer and a flag
 * hold state for an optional animation. Two user32 imports support dragging the borderless window,
 * and Dispose releases the component container before the base class cleans up.
 */
using System;
using MelbeNex_2007.Forms;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Drawing;
using MelbeNex_2010.NetControls.Contols;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;
using CommonHelper.Def;
using DBHelper;
using ServerHelper;
using CommonHelper;
using DBHelper.Model;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Design;

namespace MelbeNex
{
    public partial class EvritraConfigureForm : BaseForm
    {
        /// <summary>
        /// Compile-time constants are copied into every place that uses them, so changing 536 or
        /// 365 means rebuilding that code too.
        /// </summary>
        private const int FormWidth = 536;
        
        private const int FormHeight = 365;

        /// <summary>
        /// This container holds designer-created components that need disposing; Dispose below
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These control fields start as null, and each stays null until it is assigned. Controls
        /// placed in the form's Controls collection are disposed by the base Control.Dispose, not
        /// by the components container.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel signupLB;
        private System.Windows.Forms.Label VersionLB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox logingroup;
        private System.Windows.Forms.GroupBox UserGroup;
        private System.Windows.Forms.GroupBox AccountGroup;
        private System.Windows.Forms.Label sizelb;
        private System.Windows.Forms.Label companylb;
        private System.Windows.Forms.Label userlb;
        private System.Windows.Forms.Label SendLB;
        private System.Windows.Forms.Label MinLB1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label FileLB;
        private System.Windows.Forms.Label ValidTimeLB;
        private System.Windows.Forms.Label passwordLB;
        private System.Windows.Forms.Panel Line;
        private System.Windows.Forms.Label AdvancedSettingsLB;
        private System.Windows.Forms.Panel AdvancedSettingLine;
        private System.Windows.Forms.Label LoginMethodLB;
        private System.Windows.Forms.Label AutoAutoTransferLB;
        private System.Windows.Forms.GroupBox DaiLiGB;
        private System.Windows.Forms.Label ProxyTypeLB;
        private System.Windows.Forms.Label ProxyAddressLB;
        private System.Windows.Forms.Label ProxyPortLB;
        private System.Windows.Forms.Label ProxyUserLB;
        private System.Windows.Forms.Label ProxyPasswordLB;
        private System.Windows.Forms.GroupBox FuWuQiGB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label CertificationAddressLB;
        private System.Windows.Forms.GroupBox AttachmentSetGB;
        private System.Windows.Forms.Label label4;
        private CheckBoxEx ProxyCheckPasswordCB;
        private CheckBoxEx UseCertificationCB;
        private CheckBoxEx ToggleCheckBox;
        private CheckBoxEx SendCB;
        private CheckBoxEx AutoTransferCB;
        private ComboBoxEx MinCbox;
        private ComboBoxEx ValidTimeCBox;
        private ComboBoxEx LoginMethodCB;
        private RadioButtonEx ManualProxyRB;
        private RadioButtonEx AutoProxyRB;
        private RadioButtonEx NoUseProxyRB;
        private ProgressBarEx useprogressBar;
        private TextBoxEx EvritraServerAddressTB;
        private TextBoxEx CertificationAddressTB;
        private TextBoxEx_125 ProxyPortTB;
        private TextBoxEx_125 ProxyAddressTB;
        private TextBoxEx_125 ProxyUserTB;
        private TextBoxEx_125 ProxyPasswordTB;
        private TextBoxEx FileTB;
        private TextBoxEx PassWordTextBox;
        private TextBoxEx UserTextBox;
        private System.Windows.Forms.ComboBox UserCB;
        private ComboBoxEx ProxyTypeCB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label MinLB2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox LoginPic;
        private System.Windows.Forms.Label UpdateLB;
        private ButtonEx SetButton;
        private ButtonEx AccountButton;
        private ButtonEx logoutBT;
        private ButtonEx CancleButton;
        private ButtonEx OKButton;
        private ButtonEx RestoreDefaultButton;
        private ButtonEx TabZhanghaoButton;
        private ButtonEx TabDaiLiButton;
        private ButtonEx TabFuWuQiButton;
        private ButtonEx TabAttachmentButton;
        private ButtonEx FormCloseButton;
        private ButtonEx TabHideButton;
        private ButtonEx StartRenZhengBtn;

        /// <summary>
        /// The field initializer reads the global logger once, when the form is constructed, so
        /// this form keeps that reference even if the global is later replaced.
        /// </summary>
        private ILogger logger = CommonHelper.Def.GlobalVariables.NLogger;

        /// <summary>
        /// SQLite管理辅助仪
        /// </summary>
        private SQLiteHelper sqlHelper = new SQLiteHelper(DBUtils.instance.MelbeNexDBPath);

        /// <summary>
        /// 服务器端接口的访问类
        /// </summary>
        private LDServerApi serverApi = new LDServerApi();

        /// <summary>
        /// 是否是重新登录
        /// </summary>
        public static bool IsReLogin = false;

        /// <summary>
        /// Starts as a default-constructed model, so its values are the model's defaults until
        /// something overwrites them.
        /// </summary>
        private DBHelper.Model.AdvancedSettingModel advancedsettingmodel = new DBHelper.Model.AdvancedSettingModel();
        #region 登录相关
        private System.Drawing.Bitmap map;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless its
        /// SynchronizingObject is set, so any control it touches must be reached through Invoke.
        /// </summary>
        private System.Timers.Timer tmr;
        private bool isAnimation = false;                      //是否显示动画效果    
        #endregion
        /// <summary>
        /// 移动窗体用到的方法
        /// </summary>
        #region moveForm

        [DllImport("user32.dll")]

        public static extern bool ReleaseCapture();

        /// <summary>
        /// wParam and lParam are declared as int, so this signature only fits messages whose
        /// arguments fit in 32 bits.
        /// </summary>
        [DllImport("user32.dll")]

        public static extern bool SendMessage(IntPtr hwnd, int vMsg, int wParam, int lParam);


        #endregion

        /// <summary>
        /// When disposing is false, as on the finalizer path, only the base cleanup runs, because
        /// managed components must not be touched then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container can be null if no component ever needed disposal, which is why this
            // check comes first.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Declares one enumeration of named integer identifiers; where a trailing comment appears, it
 * pairs the member with a piece of display text. Blank lines and comments sort the members into
 * general, uninstall, installer, hot-update and internationalization groups. None of that grouping
 * changes any numeric value.
 */
#region using

using System.Resources;


#endregion

namespace CommonHelper.Language
{
    /// <summary>
    /// No member sets an explicit value, so each takes the next integer after the one before it,
    /// starting at zero. Inserting, removing or reordering a member therefore renumbers every
    /// member after it. Any integer that was stored or compared elsewhere would then refer to a
    /// different member.
    /// </summary>
    public enum LD_STRING_TABLE
    {
        /// <summary>
        /// IDS_NONE is 0, the default value of the enum type. A field or array element of this type
        /// that is never assigned reads as IDS_NONE.
        /// </summary>
        IDS_NONE,
        /// <summary>
        /// Counting on from IDS_NONE, IDS_NAME is 1 and IDS_ADD is 2.
        /// </summary>
        IDS_NAME,
        IDS_ADD,
        IDS_ZBOXCLOUDMAIL,
        IDS_SETTINGS,
        IDS_LOGIN_AGAIN,
        IDS_LARGE_ATTACHMENT_LIST,
        IDS_NOT_VERIFIED,
        IDS_UPLOAD_FROM_LOCAL,
        IDS_OPEN_FILE,
        IDS_ALL_FILE,
        IDS_DUP_FILE,
        IDS_WAITING_FOR_UPLOAD,
        IDS_LOGIN_FIRST,
        IDS_TRANS_ERROR,
        IDS_NETWORK_ERROR,
        IDS_FILE,
        IDS_UPLOAD_ERROR,
        IDS_REASON,
        IDS_UPLOAD_AGAIN,
        IDS_NO_EXPIRR,
        IDS_WAIT_FOR_UPLOAD,
        IDS_SELECT_FROM_CLOUD,
        IDS_SELECT_NO_ATTACHMENT,
        IDS_SAVE_TO_BOX,
        IDS_NOT_UPLOADED,
        IDS_FIND_NEW_VERSION,
        IDS_FOLDER_NAME_CANNOT_EMPTY,
        IDS_NETWORK_EXPIRED,
        IDS_CONFIRM_CANCLE_MISSION,
        IDS_SPLIT_COMMA,
        IDS_DLG_TITLE_PROMPT,
        IDS_LOAD_PROGRESS,
        IDS_WAIT_UPLOAD,
        IDS_DETAIL_INFO,
        IDS_TIP_MODIFY_AUTH_OR_ADDRESS,
        IDS_TIP_CANCEL_TASK,
        IDS_UNRESTRICT,
        IDS_TIP_ADMIN_NO_PERSONAL_SPACE,
        IDS_TIP_USER_NO_PERSONAL_SPACE,
        IDS_USED,
        IDS_AFFILIATE_ENTERPRISE,
        IDS_TIP_LOGIN_FAILED,
        IDS_TIP_NET_TIMEOUT,
        IDS_TIP_SERVER_ADDR_ERROR,
        IDS_TIP_NET_ERROR,
        IDS_TIP_DATA_FETCH_ERROR,
        IDS_TIP_NEED_LOGIN,
        IDS_ACCOUNT_SETTING,
        IDS_PROXY_SETTING,
        IDS_SERVER_SETTING,
        IDS_ATTACHMENT_SETTING,
        IDS_TIP_EXPIRE,

        /// <summary>
        /// Blank lines do not skip numbers. IDS_TIP_EXPIRE above is 52 and IDS_TIP_NO_NEW_VERSION
        /// is 53.
        /// </summary>
        IDS_TIP_NO_NEW_VERSION,
        IDS_TIP_SERVER_CONNECT_ERROR,
        IDS_LOADING,
        IDS_ZBOX_ATTACHMENT,
        IDS_ENTERPRISE_SPACE,
        IDS_PERSONAL_SPACE,
        IDS_MY_FAVORITE,
        IDS_CANNOT_SHARE_BY_RESTRICT,
        IDS_CANNOT_UPLOAD_FILE_BY_PERMISSION,
        IDS_UNLIMIT_DURATION,
        IDS_DELETE_CONFIRM,
        IDS_CANNOT_MODIFY,

        //Uninstall
        IDS_UNINSTALL_APP,
        /// <summary>
        /// The comment line above does not skip numbers either. IDS_CANNOT_MODIFY is 64,
        /// IDS_UNINSTALL_APP is 65 and IDS_UNINSTALL_CONFIRM is 66.
        /// </summary>
        IDS_UNINSTALL_CONFIRM,
        IDS_UNINSTALL_QUESTION_MARK,
        IDS_UNINSTALL_SUCCEEDED,
        IDS_UNINSTALL_THANKS_FOR,
        IDS_UNINSTALL_WELCOME_BACK,
        IDS_UNINSTALL_COMPLETE,
        IDS_UNINSTALL_CLOSING,
        IDS_UNINSTALL_SYSTEM_TIP,
        IDS_UNINSTALL_AUTO_CLOSING_BY_UNINSTALL_APP,
        IDS_UNINSTALL_AUTO_CLOSING_COMFIRM,
        IDS_UNINSTALL_UNINSTALL_CANCEL,
        IDS_DELETING_RELATED_REG_ITEMS,
        IDS_DELETING_RELATED_USER_DATA,
        IDS_DELETING_RELATED_FILES,


        /// <summary>
        /// The trailing comment means "confirm to quit and uninstall APP". The number follows on
        /// from IDS_DELETING_RELATED_FILES regardless of the two blank lines.
        /// </summary>
        IDS_CONFIRM_TO_QUIT_AND_UNINSTALL,//"确定退出并卸载APP "
        IDS_UNINSTALL_UI_MSG_DLG_BTN_OK,
        IDS_UNINSTALL_UI_MSG_CANCLE_AND_EXIT,
        IDS_UNINSTALL_UI_MSG_DLG_TITLE,
        IDS_UNINSTALL_UI_BTN_CANCEL,
        IDS_UNINSTALL_UI_MSG_DELETE_USER_DATA,
        IDS_UNINSTALL_UI_MSG_UNINSTALLING,
        IDS_UNINSTALL_UI_MSG_MARK,
        IDS_UNINSTALL_UI_TITLE,
        IDS_UNINSTALL_UI_BTN_OK,
        IDS_UNINSTALL_UI_MSG_SUCCESS,

        //安装界面要使用的国际化字符串
        IDS_INSTALLATION,
        /// <summary>
        /// This group, introduced as internationalized strings used by the installation screens,
        /// continues the same numbering with no gap.
        /// </summary>
        IDS_INSTALLATION_CHECKING,
        IDS_SYSTEM_PROMPT,
        IDS_PROMPT_INSTALL_OUTLOOK,
        IDS_PROMPT_OUTLOOK_UNSUPPORT,

        IDS_CHECK_DOTNET_3_5,
        IDS_INSTALL_DOTNET_3_5,

        IDS_CHECK_VS_2010_TOOLS,
        IDS_INSTALL_VS_2010_TOOLS,

        IDS_CHECK_OUTLOOK_RUNNING,

        IDS_UPDATE_INFO,
        IDS_CHECK_OLD_VERSION,

        IDS_START_INSTALL,
        IDS_FETCH_FILE,


        IDS_INSTALL_FINISH,
        IDS_INSTALL_FINISH_INFO,
        IDS_INSTALL_FAILED_INFO,



        IDS_WRITING_REG_TABLE,

        IDS_CANCEL_INSTALL,


        IDS_SELECT_FILE_WINDOW_TITLE,
        IDS_ROOT_NODE_NAME,

        IDS_INST_COMPANY_NAME,
        IDS_CREATE_DESKTOP_LINK,
        IDS_DOING_INSTALL_FILE,
        IDS_ADVANCE_OPTIONS,
        /// <summary>
        /// The two license entries carry the texts "agreement one" and "agreement two". They differ
        /// only by name, so swapping their order swaps their values.
        /// </summary>
        IDS_LICENSE_ONE,//"协议一"
        IDS_LICENSE_TWO,//"协议二"
        IDS_DOING_INSTALL_PROC,
        IDS_MAIN_TITLE,//"安装向导--APP_PRODUCT"
        IDS_BTN_INSTALL_FINISH,

        IDS_CREATE_QUICKSTART_LINK,
        IDS_CREATE_STARTMENU_LINK,
        IDS_START_PRODUCT_CENTER,
        IDS_INSTALL_SUCCESS,
        IDS_INST_USER_EXPERIENCE,//"我愿意参与用户体验改进计划"
        IDS_INST_LICENSE,//"我已阅读并同意软件许可协议和隐私声明
        IDS_INST_MSGDLG_CANCEL,
        IDS_INST_MSGDLG_MSG,
        IDS_INST_MSGDLG_OK,
        IDS_INST_MSGDLG_TITLE,
        IDS_INST_BTN_INSTALL,

        IDS_INST_LABEL_VER_TYPE,//"版本类型："

        // 热更新
        IDS_QUIT_RETRY,//"正在退出,请重新启动 APP"
        /// <summary>
        /// Hot-update entries follow the installer entries. Their trailing comments give texts such
        /// as the notice that antivirus software may have deleted the new version.
        /// </summary>
        IDS_NEWVERSION_DELETED,//"新版可能被杀毒软件删除,请看是否配置了杀毒软件白名单!"
        IDS_QUIT_BY_LIVEUPDATE,//"检测到新版本,正在退出 APP"
        IDS_UPDATE_TIPS,//"发布了新的版本, 详情请点击APP PRODUCT查看。"
        IDS_UPDATE_DOWNLOAD_FAILED,//"更新文件下载失败, 续传次数超出最大次数。"
        IDS_UPDATE_UI_TITLE,//"温馨提示"
        IDS_UPDATE_UI_BTN_CANCEL,// "取消更新"
        IDS_UPDATE_UI_UPDATING_VERSION,//"正在更新到新版本"
        IDS_UPDATE_UI_UPDATE_PROGRESS,//及时关闭程序可能会导致更新失败
        IDS_UPDATE_UI_BTN_RETRY,//"重试"
        IDS_UPDATE_UI_LABEL_VERSION,// 版本号
        /// <summary>
        /// IDS_COMPANY_NAME, commented as the company name, comes after this member and is the last
        /// in the enumeration. Appending new members after it leaves every existing value
        /// unchanged.
        /// </summary>
        IDS_UPDATE_UI_BTN_HIDE,//隐藏

        // 国际化
        IDS_COMPANY_NAME//公司名
    }

}

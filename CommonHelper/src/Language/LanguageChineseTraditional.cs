/*
 * Supplies the Traditional Chinese text for the program's string table. Init empties the inherited
 * m_dict, then fills it with one value per LD_STRING_TABLE key, grouped as add-in messages,
 * uninstaller text, installer text and updater text. The constructor does nothing, so the table
 * holds these strings only after Init has run, and running Init again rebuilds the same set from
 * scratch. Some values are format templates with {0} or {1} placeholders. Others are fragments
 * meant to be joined with other text, so their spaces, colons and line breaks are part of the
 * value.
 */
namespace CommonHelper.Language
{
    /// <summary>
    /// Keys are LD_STRING_TABLE members, and each value here is what that key maps to while this
    /// table is loaded.
    /// </summary>
    class LanguageChineseTraditional : LanguageBase
    {
        /// <summary>
        /// Leaves m_dict untouched, so none of the entries below exist until Init is called.
        /// </summary>
        public LanguageChineseTraditional()
        {

        }
        ~LanguageChineseTraditional()
        {

        }
        /// <summary>
        /// Rebuilds the whole table on each call. The entries are set through the indexer, so their
        /// order here has no effect on lookups; if a key were assigned twice, only the later value
        /// would remain.
        /// </summary>
        public override void Init()
        {
            // Clearing first drops entries from any earlier fill, including keys this method does
            // not set. The table then holds just the keys assigned below.
            m_dict.Clear();

            m_dict[LD_STRING_TABLE.IDS_NAME] = "測試";
            m_dict[LD_STRING_TABLE.IDS_ADD] = "添加";

            //大附件
            m_dict[LD_STRING_TABLE.IDS_ZBOXCLOUDMAIL] = "zBox郵件雲附件";
            m_dict[LD_STRING_TABLE.IDS_SETTINGS] = "設置";
            // The product name is written literally inside many values, so renaming it means
            // editing each string; nothing substitutes it at this point.
            m_dict[LD_STRING_TABLE.IDS_LOGIN_AGAIN] = "zBox郵件雲附件帳號登錄超時，請重新登錄！";

            m_dict[LD_STRING_TABLE.IDS_LARGE_ATTACHMENT_LIST] = "大附件列表";
            m_dict[LD_STRING_TABLE.IDS_NOT_VERIFIED] = "您的企業尚未完成實名認證。您創建的雲附件，僅您企業內部可用。是否繼續";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_FROM_LOCAL] = "從本地選擇文件上傳？";
            m_dict[LD_STRING_TABLE.IDS_OPEN_FILE] = "打開文件";
            m_dict[LD_STRING_TABLE.IDS_ALL_FILE] = "所有文件";
            // Values ending in a colon, like this one, IDS_REASON and IDS_FIND_NEW_VERSION, read
            // as prefixes. Keep the colon when editing so whatever is appended still reads
            // correctly.
            m_dict[LD_STRING_TABLE.IDS_DUP_FILE] = "重複添加文件：";
            // IDS_WAITING_FOR_UPLOAD, IDS_WAIT_FOR_UPLOAD and IDS_WAIT_UPLOAD are three separate
            // keys holding the same text. Changing one leaves the other two as they are.
            m_dict[LD_STRING_TABLE.IDS_WAITING_FOR_UPLOAD] = "等待上傳";
            m_dict[LD_STRING_TABLE.IDS_LOGIN_FIRST] = "zBox郵件雲附件未登錄，請登錄後進行操作";
            m_dict[LD_STRING_TABLE.IDS_TRANS_ERROR] = "傳輸數據異常,請重試!";
            m_dict[LD_STRING_TABLE.IDS_NETWORK_ERROR] = "網絡異常";
            m_dict[LD_STRING_TABLE.IDS_FILE] = "文件";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_ERROR] = "上傳失敗";
            m_dict[LD_STRING_TABLE.IDS_REASON] = "原因：";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_AGAIN] = "是否重新上傳該文件";
            m_dict[LD_STRING_TABLE.IDS_NO_EXPIRR] = "無期限";
            m_dict[LD_STRING_TABLE.IDS_WAIT_FOR_UPLOAD] = "等待上傳";
            m_dict[LD_STRING_TABLE.IDS_SELECT_FROM_CLOUD] = "從網盤選擇文件";
            m_dict[LD_STRING_TABLE.IDS_SELECT_NO_ATTACHMENT] = "郵件中沒有需要上傳的文件";
            m_dict[LD_STRING_TABLE.IDS_SAVE_TO_BOX] = "保存郵件到網盤";
            m_dict[LD_STRING_TABLE.IDS_NOT_UPLOADED] = "郵件的附件上傳沒有完成";
            m_dict[LD_STRING_TABLE.IDS_FIND_NEW_VERSION] = "發現新版本：";
            m_dict[LD_STRING_TABLE.IDS_FOLDER_NAME_CANNOT_EMPTY] = "文件夾名稱不能為空!";
            m_dict[LD_STRING_TABLE.IDS_NETWORK_EXPIRED] = "網絡超時，請檢查網絡連接後重試";
            // This is a composite format template with {0} before 個任務中的 and {1} after it.
            // Formatted with 5 and 3 it reads 5個任務中的3個已成功完成, that is, 3 of 5 done. Adding a {2}
            // would make string.Format throw FormatException when given only two arguments.
            m_dict[LD_STRING_TABLE.IDS_LOAD_PROGRESS] = "{0}個任務中的{1}個已成功完成";
            m_dict[LD_STRING_TABLE.IDS_WAIT_UPLOAD] = "等待上傳";
            m_dict[LD_STRING_TABLE.IDS_DETAIL_INFO] = "详细信息(D)";
            m_dict[LD_STRING_TABLE.IDS_TIP_MODIFY_AUTH_OR_ADDRESS] = "修改企業認證服務或地址，需要重新登錄。";
            // Same text as IDS_CONFIRM_CANCLE_MISSION further down, but under a different key, so
            // an edit to one does not carry to the other.
            m_dict[LD_STRING_TABLE.IDS_TIP_CANCEL_TASK] = "妳確定要取消當前任務嗎？";
            m_dict[LD_STRING_TABLE.IDS_UNRESTRICT] = "不限制";
            m_dict[LD_STRING_TABLE.IDS_TIP_ADMIN_NO_PERSONAL_SPACE] = "*管理員無個人空間，無法啟用雲附件";
            m_dict[LD_STRING_TABLE.IDS_TIP_USER_NO_PERSONAL_SPACE] = "*當前用戶無個人空間，無法啟用雲附件";
            m_dict[LD_STRING_TABLE.IDS_USED] = "已使用";
            m_dict[LD_STRING_TABLE.IDS_AFFILIATE_ENTERPRISE] = "所屬企業：";
            m_dict[LD_STRING_TABLE.IDS_TIP_LOGIN_FAILED] = "登錄失敗,請檢查網絡連接後重試。";
            m_dict[LD_STRING_TABLE.IDS_TIP_NET_TIMEOUT] = "網絡超時，請檢查網絡連接後重試。";
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_ADDR_ERROR] = "服務器地址錯誤，請檢查服務器地址後重試。";
            m_dict[LD_STRING_TABLE.IDS_TIP_NET_ERROR] = "網絡異常，請檢查網絡連接後重試。";
            m_dict[LD_STRING_TABLE.IDS_TIP_DATA_FETCH_ERROR] = "數據獲取失敗";
            m_dict[LD_STRING_TABLE.IDS_TIP_NEED_LOGIN] = "請先登錄您的zBox郵件雲附件賬號";
            m_dict[LD_STRING_TABLE.IDS_ACCOUNT_SETTING] = "賬號設置";
            m_dict[LD_STRING_TABLE.IDS_PROXY_SETTING] = "代理設置";
            m_dict[LD_STRING_TABLE.IDS_SERVER_SETTING] = "服務器設置";
            m_dict[LD_STRING_TABLE.IDS_ATTACHMENT_SETTING] = "附件設置";
            // Holds one placeholder, {0}, placed before 最長有效期. Formatting it needs at least one
            // argument, otherwise string.Format throws FormatException.
            m_dict[LD_STRING_TABLE.IDS_TIP_EXPIRE] = "超過企業設置的{0}最長有效期";
            m_dict[LD_STRING_TABLE.IDS_TIP_NO_NEW_VERSION] = "已經是最新版本";
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_CONNECT_ERROR] = "連接服務器失敗,請稍候重試!";
            m_dict[LD_STRING_TABLE.IDS_LOADING] = "加載中...";
            m_dict[LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT] = "zBox郵件雲附件";

            m_dict[LD_STRING_TABLE.IDS_ENTERPRISE_SPACE] = "企業空間";
            m_dict[LD_STRING_TABLE.IDS_PERSONAL_SPACE] = "個人空間";
            m_dict[LD_STRING_TABLE.IDS_MY_FAVORITE] = "我的收藏";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_SHARE_BY_RESTRICT] = "位於本地數據中心，您處於受限環境，不能分享此文件";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_UPLOAD_FILE_BY_PERMISSION] = "沒有上傳文件的權限！請選擇其他文件夾";
            m_dict[LD_STRING_TABLE.IDS_UNLIMIT_DURATION] = "無限期";
            m_dict[LD_STRING_TABLE.IDS_DELETE_CONFIRM] = "確認刪除文件夾?";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_MODIFY] = "您沒有修改該文件的權限";

            m_dict[LD_STRING_TABLE.IDS_CONFIRM_CANCLE_MISSION] = "妳確定要取消當前任務嗎？";
            m_dict[LD_STRING_TABLE.IDS_SPLIT_COMMA] = "用逗號分開(例如:.doc,.xls)";

            m_dict[LD_STRING_TABLE.IDS_DLG_TITLE_PROMPT] = "提示";
            
            //UnInstallApp
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_APP] = "卸載程序";
            // This value and the next four are fragments. Their leading and trailing spaces, the
            // full stop and the \r\n separate them from text placed between them, so trimming any
            // of them runs the joined sentence together.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_CONFIRM] = "你確定要卸載產品 ";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_QUESTION_MARK] = " 嗎？";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_SUCCEEDED] = "你已經成功卸載了產品";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_THANKS_FOR] = " 。\r\n感謝你對 ";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_WELCOME_BACK] = " 的支持，歡迎下次使用。";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_COMPLETE] = "完成";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_CLOSING] = "正在關閉Outlook客戶端...";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_SYSTEM_TIP] = "系統提示";
            // Each \r\n is a Windows line break stored inside the value. The first two of these
            // three values end with one and the last does not.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_BY_UNINSTALL_APP] = "卸載程序將自動關閉您的Outlook客戶端!\r\n";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_COMFIRM] = "確定:自動關閉Outlook客戶端\r\n";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UNINSTALL_CANCEL] = "取消:將停止卸載zBox郵件雲附件";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_REG_ITEMS] = "正在刪除相關註冊表...";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_USER_DATA] = "正在刪除相關的用戶數據和設置...";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_FILES] = "正在刪除相關文件...";
            m_dict[LD_STRING_TABLE.IDS_CONFIRM_TO_QUIT_AND_UNINSTALL] = "你確定退出卸載程序，不繼續卸載本產品嗎？";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_BTN_OK] = "確定";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_CANCLE_AND_EXIT] = "你確定要取消安裝並退出安裝嚮導？";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_TITLE] = "系統提示";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_CANCEL] = "取消";
            // The run of leading spaces is kept in the value itself, as in the other option texts
            // further down. Removing it shifts where the visible text starts.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DELETE_USER_DATA] = "     同時刪除電腦中的用戶數據和設置";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_UNINSTALLING] = "正在卸載，請稍候...";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_MARK] = "成功XXXX";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_TITLE] = "測試卸載程序";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_OK] = "卸載";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_SUCCESS] = "你已成功卸載了產品XX。\n感謝你對xx的支持，歡迎下次使用。";

            //安装程序
            m_dict[LD_STRING_TABLE.IDS_INSTALLATION] = "安裝程序";
            m_dict[LD_STRING_TABLE.IDS_INSTALLATION_CHECKING] = "正在檢測Outlook客戶端是否已安裝...";
            m_dict[LD_STRING_TABLE.IDS_SYSTEM_PROMPT] = "系統提示";
            m_dict[LD_STRING_TABLE.IDS_PROMPT_INSTALL_OUTLOOK] = "請安裝微軟Outlook之後再運行本安裝包程序！";
            m_dict[LD_STRING_TABLE.IDS_PROMPT_OUTLOOK_UNSUPPORT] = "不支持此版本的Outlook客戶端";
            m_dict[LD_STRING_TABLE.IDS_CHECK_DOTNET_3_5] = "正在檢測.Net Framework3.5是否已安裝...";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_DOTNET_3_5] = "系統檢測到您沒有安裝.Net Framework3.5，點擊確定前往下載！";
            m_dict[LD_STRING_TABLE.IDS_CHECK_VS_2010_TOOLS] = "正在檢測Visual Studio 2010 Tools for Office Runtime是否已安裝...";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_VS_2010_TOOLS] = "系統檢測到您沒有安裝 Visual Studio 2010 Tools for Office Runtime，點擊確定進行安裝！";
            m_dict[LD_STRING_TABLE.IDS_CHECK_OUTLOOK_RUNNING] = "正在檢測Outlook客戶端是否正在運行...";
            // Same three-line text as IDS_QUIT_BY_LIVEUPDATE in the updater group. Each \r\n
            // starts a new line, giving a heading, a 是 line and a 否 line.
            m_dict[LD_STRING_TABLE.IDS_UPDATE_INFO] = "更新程序將自動關閉您的Outlook客戶端!\r\n是:自動關閉Outlook客戶端\r\n否:下次升級zBox郵件雲附件";
            m_dict[LD_STRING_TABLE.IDS_CHECK_OLD_VERSION] = "正在檢測是否安裝有舊版本...";
            m_dict[LD_STRING_TABLE.IDS_START_INSTALL] = "開始安裝示例雲附件插件應用程序...";
            m_dict[LD_STRING_TABLE.IDS_FETCH_FILE] = "提取文件: ";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH] = "安裝完成。";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH_INFO] = "恭喜！妳已成功安裝產品 zBox郵件雲附件，接下來即可體驗該產品為您提供的服務。";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FAILED_INFO] = "安裝程序無法寫入組件，安裝將被中斷，請重新運行安裝程序。";
            m_dict[LD_STRING_TABLE.IDS_WRITING_REG_TABLE] = "開始寫入相關的註冊表信息...";
            m_dict[LD_STRING_TABLE.IDS_CANCEL_INSTALL] = "妳確定要取消安裝並退出安裝向導？";
            m_dict[LD_STRING_TABLE.IDS_SELECT_FILE_WINDOW_TITLE] = "從網盤選擇文件";
            m_dict[LD_STRING_TABLE.IDS_ROOT_NODE_NAME] = "我的企業網盤";
            m_dict[LD_STRING_TABLE.IDS_INST_COMPANY_NAME] = "TEST公司";
            m_dict[LD_STRING_TABLE.IDS_CREATE_DESKTOP_LINK] = "     創建桌面快捷方式";
            m_dict[LD_STRING_TABLE.IDS_DOING_INSTALL_FILE] = "正在安裝文件，請稍候...";
            m_dict[LD_STRING_TABLE.IDS_ADVANCE_OPTIONS] = "高級選項";
            // IDS_LICENSE_ONE is padded with spaces on both sides and IDS_LICENSE_TWO starts with
            // a comma, so the two read as the sides of one sentence with other text between them.
            m_dict[LD_STRING_TABLE.IDS_LICENSE_ONE] = "     接受                            ";
            m_dict[LD_STRING_TABLE.IDS_LICENSE_TWO] = ",請仔細閱讀本軟件的安裝許可協議。";
            m_dict[LD_STRING_TABLE.IDS_DOING_INSTALL_PROC] = "         正在安裝程序，請稍候...";
            m_dict[LD_STRING_TABLE.IDS_MAIN_TITLE] = "測試安裝程序";
            m_dict[LD_STRING_TABLE.IDS_BTN_INSTALL_FINISH] = "使用";
            m_dict[LD_STRING_TABLE.IDS_CREATE_QUICKSTART_LINK] = "     創建快速啟動欄快捷方式";
            m_dict[LD_STRING_TABLE.IDS_CREATE_STARTMENU_LINK] = "     創建開始菜單快捷方式";
            m_dict[LD_STRING_TABLE.IDS_START_PRODUCT_CENTER] = "     啟動配置中心";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_SUCCESS] = "成功XXXXXXXXXXXX";
            m_dict[LD_STRING_TABLE.IDS_INST_USER_EXPERIENCE] = "     加入用戶體驗計劃(&?)";
            m_dict[LD_STRING_TABLE.IDS_INST_LICENSE] = "最終用戶許可協議";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_CANCEL] = "取消";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_MSG] = "你確定要取消安裝并退出安裝嚮導？";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_OK] = "確定";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_TITLE] = "系統提示";
            m_dict[LD_STRING_TABLE.IDS_INST_BTN_INSTALL] = "開始安裝";
            m_dict[LD_STRING_TABLE.IDS_INST_LABEL_VER_TYPE] = "正式版";

            //安装程序提示信息
            m_dict[LD_STRING_TABLE.IDS_QUIT_RETRY] = "请关闭Outlook客户端，然后重试";

            //更新程序
            m_dict[LD_STRING_TABLE.IDS_NEWVERSION_DELETED] = "更新文件被刪除!";
            // Identical to IDS_UPDATE_INFO above, but kept under its own key.
            m_dict[LD_STRING_TABLE.IDS_QUIT_BY_LIVEUPDATE] = "更新程序將自動關閉您的Outlook客戶端!\r\n是:自動關閉Outlook客戶端\r\n否:下次升級zBox郵件雲附件";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_TIPS] = "zBox郵件雲附件更新提示";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_DOWNLOAD_FAILED] = "更新文件下載失敗，請稍候下載文件更新插件";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_TITLE] = "zBox郵件雲附件更新程序";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_CANCEL] = "取消";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_UPDATING_VERSION] = "正在更新版本：";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_UPDATE_PROGRESS] = "插件更新過程";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_RETRY] = "重試";
            // The version is a fixed literal stored as text. It is not read from anywhere at this
            // point, so it changes only when this line is edited.
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_LABEL_VERSION] = "3.3.3.3";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_HIDE] = "隱藏";
            // IDS_COMPANY_NAME is a separate key from IDS_INST_COMPANY_NAME and holds different
            // text, so the two are edited independently.
            m_dict[LD_STRING_TABLE.IDS_COMPANY_NAME] = "示例科技有限公司";
        }

        
    }        
}

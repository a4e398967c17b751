/*
 * Supplies the Simplified Chinese text for the shared string table. Init clears the inherited
 * dictionary and then assigns one entry per key, so GetString on this instance returns only empty
 * strings until Init has run. Entries are written through the indexer, not Add, so a key assigned
 * twice keeps its last value instead of throwing. Some values are format templates or sentence
 * pieces that callers must fill or join themselves.
 */
namespace CommonHelper.Language
{
    class LanguageChineseSimple : LanguageBase
    {
        public LanguageChineseSimple()
        {
        }

        ~LanguageChineseSimple()
        {
        }

        public override void Init()
        {
            // Clearing first makes Init repeatable: a second call leaves exactly the entries
            // assigned below, with nothing left over from an earlier fill.
            m_dict.Clear();

            //测试
            m_dict[LD_STRING_TABLE.IDS_NAME] = "测试";
            m_dict[LD_STRING_TABLE.IDS_ADD] = "添加";

            //公用的
            m_dict[LD_STRING_TABLE.IDS_ZBOXCLOUDMAIL] = "zBox邮件云附件";
            m_dict[LD_STRING_TABLE.IDS_SETTINGS] = "设置";
            m_dict[LD_STRING_TABLE.IDS_LOGIN_AGAIN] = "zBox邮件云附件帐号登陆超时,请重新登陆!";
            m_dict[LD_STRING_TABLE.IDS_LARGE_ATTACHMENT_LIST] = "大附件列表";
            m_dict[LD_STRING_TABLE.IDS_NOT_VERIFIED] = "您的企业尚未完成实名认证。您创建的云附件，仅您企业内部用户可用。是否继续";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_FROM_LOCAL] = "从本地选择文件上传？";
            m_dict[LD_STRING_TABLE.IDS_OPEN_FILE] = "打开文件";
            m_dict[LD_STRING_TABLE.IDS_ALL_FILE] = "所有文件";
            // Values that end in a colon, such as this one, the reason label and the new-version
            // label, hold only the label text; whatever should follow must be appended to the
            // returned string.
            m_dict[LD_STRING_TABLE.IDS_DUP_FILE] = "重复添加文件：";
            // The three waiting-for-upload keys hold identical text but are separate entries, so
            // editing one value leaves the others unchanged; the same holds for other repeated
            // texts below.
            m_dict[LD_STRING_TABLE.IDS_WAITING_FOR_UPLOAD] = "等待上传";
            m_dict[LD_STRING_TABLE.IDS_LOGIN_FIRST] = "zBox邮件云附件未登录，请登录后进行操作";
            m_dict[LD_STRING_TABLE.IDS_TRANS_ERROR] = "传输数据异常,请重试!";
            m_dict[LD_STRING_TABLE.IDS_NETWORK_ERROR] = "网络异常";
            m_dict[LD_STRING_TABLE.IDS_FILE] = "文件";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_ERROR] = "上传失败";
            m_dict[LD_STRING_TABLE.IDS_REASON] = "原因：";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_AGAIN] = "是否重新上传该文件";
            m_dict[LD_STRING_TABLE.IDS_NO_EXPIRR] = "无限期";
            m_dict[LD_STRING_TABLE.IDS_WAIT_FOR_UPLOAD] = "等待上传";
            m_dict[LD_STRING_TABLE.IDS_SELECT_FROM_CLOUD] = "从网盘选择文件";
            m_dict[LD_STRING_TABLE.IDS_SELECT_NO_ATTACHMENT] = "邮件中没有需要上传的附件";
            m_dict[LD_STRING_TABLE.IDS_SAVE_TO_BOX] = "保存文件到网盘";
            m_dict[LD_STRING_TABLE.IDS_NOT_UPLOADED] = "邮件的附件上传没有完成";

            //在线升级
            m_dict[LD_STRING_TABLE.IDS_FIND_NEW_VERSION] = "发现新版本：";

            m_dict[LD_STRING_TABLE.IDS_FOLDER_NAME_CANNOT_EMPTY] = "文件夹名称不能为空!";
            m_dict[LD_STRING_TABLE.IDS_NETWORK_EXPIRED] = "网络超时，请检查网络连接后重试";
            //日志采集
            m_dict[LD_STRING_TABLE.IDS_CONFIRM_CANCLE_MISSION] = "你确定要取消当前任务吗？";
            m_dict[LD_STRING_TABLE.IDS_SPLIT_COMMA] = "用逗号分开(例如:.doc,.xls)";
            m_dict[LD_STRING_TABLE.IDS_DLG_TITLE_PROMPT] = "提示";
            // Format template with two slots: string.Format(text, 5, 3) yields 5个任务中的3个已成功完成,
            // meaning three of five tasks done, so the first argument is the total and the second
            // the finished count; swapping them swaps the numbers in the message.
            m_dict[LD_STRING_TABLE.IDS_LOAD_PROGRESS] = "{0}个任务中的{1}个已成功完成";
            m_dict[LD_STRING_TABLE.IDS_WAIT_UPLOAD] = "等待上传";
            m_dict[LD_STRING_TABLE.IDS_DETAIL_INFO] = "详细信息(D)";
            m_dict[LD_STRING_TABLE.IDS_TIP_MODIFY_AUTH_OR_ADDRESS] = "修改企业认证服务或地址，需要重新登录。";
            m_dict[LD_STRING_TABLE.IDS_TIP_CANCEL_TASK] = "你确定要取消当前任务吗？";
            m_dict[LD_STRING_TABLE.IDS_UNRESTRICT] = "不限制";
            m_dict[LD_STRING_TABLE.IDS_TIP_ADMIN_NO_PERSONAL_SPACE] = "*管理员无个人空间，无法启用云附件";
            m_dict[LD_STRING_TABLE.IDS_TIP_USER_NO_PERSONAL_SPACE] = "*当前用户无个人空间，无法启用云附件";
            m_dict[LD_STRING_TABLE.IDS_USED] = "已使用";

            m_dict[LD_STRING_TABLE.IDS_AFFILIATE_ENTERPRISE] = "所属企业：";
            m_dict[LD_STRING_TABLE.IDS_TIP_LOGIN_FAILED] = "登录失败,请检查网络连接后重试。";

            m_dict[LD_STRING_TABLE.IDS_TIP_NET_TIMEOUT] = "网络超时，请检查网络连接后重试。";
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_ADDR_ERROR] = "服务器地址错误，请检查服务器地址后重试。";
            m_dict[LD_STRING_TABLE.IDS_TIP_NET_ERROR] = "网络异常，请检查网络连接后重试。";

            m_dict[LD_STRING_TABLE.IDS_TIP_DATA_FETCH_ERROR] = "数据获取失败";
            m_dict[LD_STRING_TABLE.IDS_TIP_NEED_LOGIN] = "请先登录您的zBox邮件云附件账号";

            m_dict[LD_STRING_TABLE.IDS_ACCOUNT_SETTING] = "账号设置";
            m_dict[LD_STRING_TABLE.IDS_PROXY_SETTING] = "代理设置";
            m_dict[LD_STRING_TABLE.IDS_SERVER_SETTING] = "服务器设置";
            m_dict[LD_STRING_TABLE.IDS_ATTACHMENT_SETTING] = "附件设置";
            // A single {0} placeholder sits inside the sentence, so the value must go through
            // string.Format with one argument before display; shown unformatted, the braces appear
            // literally in the text.
            m_dict[LD_STRING_TABLE.IDS_TIP_EXPIRE] = "超过企业设置的{0}最长有效期";
            m_dict[LD_STRING_TABLE.IDS_TIP_NO_NEW_VERSION] = "已经是最新版本";
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_CONNECT_ERROR] = "连接服务器失败,请稍候重试!";
            m_dict[LD_STRING_TABLE.IDS_LOADING] = "加载中...";


            m_dict[LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT] = "zBox邮件云附件";
            m_dict[LD_STRING_TABLE.IDS_ENTERPRISE_SPACE] = "企业空间";
            m_dict[LD_STRING_TABLE.IDS_PERSONAL_SPACE] = "个人空间";
            m_dict[LD_STRING_TABLE.IDS_MY_FAVORITE] = "我的收藏";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_SHARE_BY_RESTRICT] = "位于本地数据中心，您处于受限环境，不能分享此文件";

            m_dict[LD_STRING_TABLE.IDS_CANNOT_UPLOAD_FILE_BY_PERMISSION] = "没有上传文件的权限！请选择其他文件夹";
            m_dict[LD_STRING_TABLE.IDS_UNLIMIT_DURATION] = "无限期";
            m_dict[LD_STRING_TABLE.IDS_DELETE_CONFIRM] = "确认删除文件夹?";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_MODIFY] = "您没有修改该文件的权限";

            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_APP] = "卸载程序";
            // These uninstall values are pieces of sentences rather than whole messages: the
            // confirmation and question-mark pieces open and close one question, and the success,
            // thanks and welcome-back pieces continue one another. Their leading and trailing
            // spaces and the \r\n break are part of the stored text and come back unchanged from
            // GetString.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_CONFIRM] = "你确定要卸载产品 ";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_QUESTION_MARK] = " 吗？";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_SUCCEEDED] = "你已成功卸载了产品";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_THANKS_FOR] = " 。\r\n感谢你对 ";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_WELCOME_BACK] = " 的支持，欢迎下次使用。";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_COMPLETE] = "完成";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_CLOSING] = "正在关闭Outlook客户端...";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_SYSTEM_TIP] = "系统提示";
            // The first two lines of this prompt end in \r\n and the third does not, so
            // concatenating the three values in order gives a three-line message without a
            // trailing blank line.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_BY_UNINSTALL_APP] = "卸载程序将自动关闭您的Outlook客户端!\r\n";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_COMFIRM] = "确定:自动关闭Outlook客户端\r\n";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UNINSTALL_CANCEL] = "取消:将停止卸载zBox邮件云附件";

            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_REG_ITEMS] = "正在删除相关注册表...";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_USER_DATA] = "正在删除相关的用户数据和设置...";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_FILES] = "正在删除相关文件...";

            m_dict[LD_STRING_TABLE.IDS_CONFIRM_TO_QUIT_AND_UNINSTALL] = "你确定退出卸载程序，不继续卸载本产品吗？";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_BTN_OK] = "确定";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_CANCLE_AND_EXIT] = "你确定要取消安装并退出安装向导？";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_TITLE] = "系統提示";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_CANCEL] = "取消";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DELETE_USER_DATA] = "     同时删除电脑中的用户数据和设置";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_UNINSTALLING] = "正在卸载，请稍候...";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_MARK] = "成功XXXXXXXXXXXX";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_TITLE] = "测试卸载程序";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_OK] = "卸载";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_SUCCESS] = "你已成功卸载了产品XX。\n感谢你对xx的支持，欢迎下次使用。";

            m_dict[LD_STRING_TABLE.IDS_INSTALLATION] = "安装程序";
            m_dict[LD_STRING_TABLE.IDS_INSTALLATION_CHECKING] = "正在检测Outlook客户端是否已安装...";
            m_dict[LD_STRING_TABLE.IDS_SYSTEM_PROMPT] = "系统提示";
            m_dict[LD_STRING_TABLE.IDS_PROMPT_INSTALL_OUTLOOK] = "请安装微软Outlook之后再运行本安装包程序！";
            m_dict[LD_STRING_TABLE.IDS_PROMPT_OUTLOOK_UNSUPPORT] = "不支持此版本的Outlook客户端";
            m_dict[LD_STRING_TABLE.IDS_CHECK_DOTNET_3_5] = "正在检测.Net Framework3.5是否已安装...";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_DOTNET_3_5] = "系统检测到您没有安装.Net Framework3.5，点击确定前往下载！";
            m_dict[LD_STRING_TABLE.IDS_CHECK_VS_2010_TOOLS] = "正在检测Visual Studio 2010 Tools for Office Runtime是否已安装...";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_VS_2010_TOOLS] = "系统检测到您没有安装 Visual Studio 2010 Tools for Office Runtime，点击确定进行安装！";

            m_dict[LD_STRING_TABLE.IDS_CHECK_OUTLOOK_RUNNING] = "正在检测Outlook客户端是否正在运行...";
            // Same text as IDS_QUIT_BY_LIVEUPDATE: a notice followed by two \r\n-separated lines
            // that explain the yes and no answers.
            m_dict[LD_STRING_TABLE.IDS_UPDATE_INFO] = "更新程序将自动关闭您的Outlook客户端!\r\n是:自动关闭Outlook客户端\r\n否:下次升级zBox邮件云附件";
            m_dict[LD_STRING_TABLE.IDS_CHECK_OLD_VERSION] = "正在检测是否安装有旧版本...";
            m_dict[LD_STRING_TABLE.IDS_START_INSTALL] = "开始安装示例云附件插件应用程序...";
            m_dict[LD_STRING_TABLE.IDS_FETCH_FILE] = "提取文件: ";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH] = "安装完成。";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH_INFO] = "恭喜！你已成功安装产品 zBox邮件云附件，接下来即可体验该产品为您提供的服务。";

            m_dict[LD_STRING_TABLE.IDS_INSTALL_FAILED_INFO] = "安装程序无法写入组件，安装将被中断，请重新运行安装程序。";
            m_dict[LD_STRING_TABLE.IDS_WRITING_REG_TABLE] = "开始写入相关的注册表信息...";

            m_dict[LD_STRING_TABLE.IDS_CANCEL_INSTALL] = "你确定要取消安装并退出安装向导？";
            // Same text as IDS_SELECT_FROM_CLOUD, kept under its own key so the window title and
            // the menu text can differ later without touching each other.
            m_dict[LD_STRING_TABLE.IDS_SELECT_FILE_WINDOW_TITLE] = "从网盘选择文件";
            m_dict[LD_STRING_TABLE.IDS_ROOT_NODE_NAME] = "我的企业网盘";

            m_dict[LD_STRING_TABLE.IDS_INST_COMPANY_NAME] = "TEST公司";

            // Labels like this one keep their leading spaces inside the value; GetString returns
            // them untrimmed, so the padding shows wherever the text is displayed.
            m_dict[LD_STRING_TABLE.IDS_CREATE_DESKTOP_LINK] = "     创建桌面快捷方式";
            m_dict[LD_STRING_TABLE.IDS_DOING_INSTALL_FILE] = "正在安装文件，请稍候...";
            m_dict[LD_STRING_TABLE.IDS_ADVANCE_OPTIONS] = "高级选项";
            m_dict[LD_STRING_TABLE.IDS_LICENSE_ONE] = "     接受                            ";
            // Begins with a comma and IDS_LICENSE_ONE ends in padding spaces, so these two read as
            // parts of one sentence joined around other text rather than as standalone messages.
            m_dict[LD_STRING_TABLE.IDS_LICENSE_TWO] = ",请仔细阅读本软件的安装许可协议。";
            m_dict[LD_STRING_TABLE.IDS_DOING_INSTALL_PROC] = "         正在安装程序，请稍候...";
            m_dict[LD_STRING_TABLE.IDS_MAIN_TITLE] = "测试安装程序";
            m_dict[LD_STRING_TABLE.IDS_BTN_INSTALL_FINISH] = "使用";
            m_dict[LD_STRING_TABLE.IDS_CREATE_QUICKSTART_LINK] = "     创建快速启动栏快捷方式";
            m_dict[LD_STRING_TABLE.IDS_CREATE_STARTMENU_LINK] = "     创建开始菜单快捷方式";
            m_dict[LD_STRING_TABLE.IDS_START_PRODUCT_CENTER] = "     启动配置中心";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_SUCCESS] = "成功XXXXXXXXXXXX";
            // The ampersand is stored as is; a control that treats & as a mnemonic prefix will
            // underline the following character instead of printing the ampersand.
            m_dict[LD_STRING_TABLE.IDS_INST_USER_EXPERIENCE] = "     加入用户体验计划(&?)";
            m_dict[LD_STRING_TABLE.IDS_INST_LICENSE] = "最终用户许可协议";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_CANCEL] = "取消";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_MSG] = "你确定要取消安装并退出安装向导？";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_OK] = "确定";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_TITLE] = "系统提示";
            m_dict[LD_STRING_TABLE.IDS_INST_BTN_INSTALL] = "开始安装";
            m_dict[LD_STRING_TABLE.IDS_INST_LABEL_VER_TYPE] = "正式版";



            m_dict[LD_STRING_TABLE.IDS_QUIT_RETRY] = "请关闭Outlook客户端，然后重试";
            m_dict[LD_STRING_TABLE.IDS_NEWVERSION_DELETED] = "更新文件被删除!";
            // Identical to IDS_UPDATE_INFO, including both \r\n line breaks, but a separate entry.
            m_dict[LD_STRING_TABLE.IDS_QUIT_BY_LIVEUPDATE] = "更新程序将自动关闭您的Outlook客户端!\r\n是:自动关闭Outlook客户端\r\n否:下次升级zBox邮件云附件";

            m_dict[LD_STRING_TABLE.IDS_UPDATE_TIPS] = "zBox邮件云附件更新提示";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_DOWNLOAD_FAILED] = "更新文件下载失败，请稍候下载文件更新插件";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_TITLE] = "zBox邮件云附件更新程序";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_CANCEL] = "取消";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_UPDATING_VERSION] = "正在更新版本：";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_UPDATE_PROGRESS] = "插件更新过程";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_RETRY] = "重试";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_LABEL_VERSION] = "3.3.3.3";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_HIDE] = "隐藏";
            // Last entry; any key never assigned in Init has no entry in the dictionary, so
            // GetString returns string.Empty for it rather than throwing.
            m_dict[LD_STRING_TABLE.IDS_COMPANY_NAME] = "示例软件有限公司";
        }
    };
}

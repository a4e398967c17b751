/*
 * Supplies one language's table of display strings: Init empties the inherited m_dict and then
 * maps each LD_STRING_TABLE key to its text. The keys cover task progress, login and network
 * errors, settings pages, cloud-attachment spaces, and installer steps and prompts. Text should be
 * read from m_dict only after Init has run, and keys not assigned here are left without an entry.
 */
namespace CommonHelper.Language
{
    /// <summary>
    /// Holds no state of its own; every entry goes into m_dict, which is inherited from
    /// LanguageBase.
    /// </summary>
    class LanguageJapanese : LanguageBase
    {
        public LanguageJapanese()
		{
        }	
        /// <summary>
        /// The finalizer is empty and releases nothing.
        /// </summary>
        ~LanguageJapanese()
		{
		}

        /// <summary>
        /// Can be called again to rebuild the table, and the result is the same each time because
        /// every value is a fixed literal.
        /// </summary>
        public override void Init() 
        {
            // Clearing first means an entry set before Init cannot survive under a key that this
            // list omits.
            m_dict.Clear();
            m_dict[LD_STRING_TABLE.IDS_NAME] = "日文测试";
            m_dict[LD_STRING_TABLE.IDS_ADD] = "日文添加";
            // Has two composite-format placeholders: the first is the total and the second the
            // finished count, so formatting with 5 and 3 says 3 of 5 tasks finished.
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
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_ADDR_ERROR] = "服務器地址錯誤，請檢查服務器地址後重試。";
            m_dict[LD_STRING_TABLE.IDS_TIP_NET_ERROR] = "網絡異常，請檢查網絡連接後重試。";
            m_dict[LD_STRING_TABLE.IDS_TIP_DATA_FETCH_ERROR] = "数据获取失败";
            m_dict[LD_STRING_TABLE.IDS_TIP_NEED_LOGIN] = "请先登录您的zBox邮件云附件账号";
            m_dict[LD_STRING_TABLE.IDS_ACCOUNT_SETTING] = "账号设置";
            
            m_dict[LD_STRING_TABLE.IDS_PROXY_SETTING] = "代理设置";
            m_dict[LD_STRING_TABLE.IDS_SERVER_SETTING] = "服务器设置";
            m_dict[LD_STRING_TABLE.IDS_ATTACHMENT_SETTING] = "附件设置";
            // The {0} placeholder stands for the limit being exceeded and has to be filled by
            // formatting before the text is shown.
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
            // The \r\n pairs split the prompt into three lines: the notice, then what choosing yes
            // does and what choosing no does.
            m_dict[LD_STRING_TABLE.IDS_UPDATE_INFO] = "更新程序将自动关闭您的Outlook客户端!\r\n是:自动关闭Outlook客户端\r\n否:下次升级zBox邮件云附件";
            m_dict[LD_STRING_TABLE.IDS_CHECK_OLD_VERSION] = "正在检测是否安装有旧版本...";
            m_dict[LD_STRING_TABLE.IDS_START_INSTALL] = "开始安装示例云附件插件应用程序...";
            // Ends with a colon and a space so that text joined after it stays apart from the
            // label.
            m_dict[LD_STRING_TABLE.IDS_FETCH_FILE] = "提取文件: ";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH] = "安装完成。";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH_INFO] = "恭喜！你已成功安装产品 zBox邮件云附件，接下来即可体验该产品为您提供的服务。";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FAILED_INFO] = "安装程序无法写入组件，安装将被中断，请重新运行安装程序。";
            m_dict[LD_STRING_TABLE.IDS_WRITING_REG_TABLE] = "开始写入相关的注册表信息...";
            m_dict[LD_STRING_TABLE.IDS_CANCEL_INSTALL] = "你确定要取消安装并退出安装向导？";
            m_dict[LD_STRING_TABLE.IDS_SELECT_FILE_WINDOW_TITLE] = "从网盘选择文件";
            m_dict[LD_STRING_TABLE.IDS_ROOT_NODE_NAME] = "我的企业网盘";
            
        }
    }
}

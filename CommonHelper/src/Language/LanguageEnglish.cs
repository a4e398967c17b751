/*
 * Holds the English text for every LD_STRING_TABLE key the program looks up. Init empties the
 * inherited dictionary m_dict and fills it with one string per key, in blank-line separated
 * sections for the main interface, the uninstaller, the installer and the updater. LanguageManager
 * builds this class when English is selected or when no other language matches, and calls Init
 * right after construction. After that, its lookups read from m_dict. Some values keep leading or
 * trailing spaces, line breaks or numbered placeholders, and those characters are part of the text
 * a caller receives.
 */
using System.Linq;

namespace CommonHelper.Language
{
    /// <summary>
    /// Internal, so it is created from inside this assembly, as LanguageManager.SetLanguage does
    /// both for English and in its default branch; outside code reaches these strings through
    /// LanguageManager.GetString.
    /// </summary>
    internal class LanguageEnglish : LanguageBase
    {
        #region ctor
        /// <summary>
        /// Does no work; the table stays unfilled until Init is called, which LanguageManager does
        /// immediately after creating the instance.
        /// </summary>
        public LanguageEnglish()
        {
            
        }
        /// <summary>
        /// Empty finalizer; it releases nothing and has no effect on the table.
        /// </summary>
        ~LanguageEnglish()
        {
            
        }
        #endregion
        /// <summary>
        /// Rebuilds the whole English table on each call, so calling it again resets every entry to
        /// the values below. Because each line assigns by key, a key written twice would keep the
        /// later value, and a key never written here has no entry after the Clear.
        /// </summary>
        public override void Init()
        {
            // Clearing first removes anything left from an earlier Init, so the table holds
            // exactly the keys assigned below.
            m_dict.Clear();
            m_dict[LD_STRING_TABLE.IDS_NAME] = "Test";
            m_dict[LD_STRING_TABLE.IDS_ADD] = "add";
            m_dict[LD_STRING_TABLE.IDS_ZBOXCLOUDMAIL] = "zBox cloud email attachment";
            m_dict[LD_STRING_TABLE.IDS_SETTINGS] = "Settings";
            m_dict[LD_STRING_TABLE.IDS_LOGIN_AGAIN] = "zBox authenticate timeout, please login again";
            m_dict[LD_STRING_TABLE.IDS_LARGE_ATTACHMENT_LIST] = "Large attachment list";
            m_dict[LD_STRING_TABLE.IDS_NOT_VERIFIED] = "The cloud attachment created by unverified user can only be accessed by internal users. Continue?";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_FROM_LOCAL] = "Select local file to upload? ";
            m_dict[LD_STRING_TABLE.IDS_OPEN_FILE] = "Open file";
            m_dict[LD_STRING_TABLE.IDS_ALL_FILE] = "All files";
            // The trailing colon and space let text placed directly after it read as a list, for
            // example "Duplicated files: a.txt".
            m_dict[LD_STRING_TABLE.IDS_DUP_FILE] = "Duplicated files: ";
            m_dict[LD_STRING_TABLE.IDS_WAITING_FOR_UPLOAD] = "Waiting for uploading";
            m_dict[LD_STRING_TABLE.IDS_LOGIN_FIRST] = "Not authenticated, please login first";
            m_dict[LD_STRING_TABLE.IDS_TRANS_ERROR] = "Transport error, please try again";
            m_dict[LD_STRING_TABLE.IDS_NETWORK_ERROR] = "Network error";
            m_dict[LD_STRING_TABLE.IDS_FILE] = "file";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_ERROR] = "Upload failed";
            // Ends with a colon and a space for the same reason, so the reason text can follow
            // directly.
            m_dict[LD_STRING_TABLE.IDS_REASON] = "Reason: ";
            m_dict[LD_STRING_TABLE.IDS_UPLOAD_AGAIN] = "Upload this file again?";
            m_dict[LD_STRING_TABLE.IDS_NO_EXPIRR] = "No expiring date";
            // Near-duplicate of the IDS_WAITING_FOR_UPLOAD and IDS_WAIT_UPLOAD texts, which differ
            // in wording or case; each key is read on its own, so changing one leaves the others
            // as they are.
            m_dict[LD_STRING_TABLE.IDS_WAIT_FOR_UPLOAD] = "Waiting for upload";
            m_dict[LD_STRING_TABLE.IDS_SELECT_FROM_CLOUD] = "Select file from cloud";
            m_dict[LD_STRING_TABLE.IDS_SELECT_NO_ATTACHMENT] = "No attachment in this file";
            m_dict[LD_STRING_TABLE.IDS_SAVE_TO_BOX] = "Save file to cloud";
            m_dict[LD_STRING_TABLE.IDS_NOT_UPLOADED] = "The attachment uploading has not completed";

            // Ends with a colon and no space, so any text placed directly after it touches the
            // colon.
            m_dict[LD_STRING_TABLE.IDS_FIND_NEW_VERSION] = "Found new version:";
            m_dict[LD_STRING_TABLE.IDS_FOLDER_NAME_CANNOT_EMPTY] = "The folder name cannot be empty.";
            m_dict[LD_STRING_TABLE.IDS_NETWORK_EXPIRED] = "Network timeout. Please check your network connection and try again.";
            // Two numbered placeholders for composite formatting: string.Format with 3 and 5 gives
            // "3 of 5 tasks completed successfully". A change must keep both {0} and {1}, since a
            // format index with no matching argument makes string.Format throw FormatException.
            m_dict[LD_STRING_TABLE.IDS_LOAD_PROGRESS] = "{0} of {1} tasks completed successfully";
            m_dict[LD_STRING_TABLE.IDS_WAIT_UPLOAD] = "waiting for upload";
            m_dict[LD_STRING_TABLE.IDS_DETAIL_INFO] = "Details ";
            m_dict[LD_STRING_TABLE.IDS_TIP_MODIFY_AUTH_OR_ADDRESS] = "To modify the enterprise authentication service or address, you need to log in again.";
            // Same text as IDS_CONFIRM_CANCLE_MISSION; the two keys are separate entries, so
            // wording changes must be made in both places.
            m_dict[LD_STRING_TABLE.IDS_TIP_CANCEL_TASK] = "Are you sure you wish to cancel the current task?";
            m_dict[LD_STRING_TABLE.IDS_UNRESTRICT] = "Unrestricted";
            // The leading asterisk is part of the displayed string, as it is in the next entry.
            m_dict[LD_STRING_TABLE.IDS_TIP_ADMIN_NO_PERSONAL_SPACE] = "*The administrator has no private space and cannot enable cloud attachments";
            m_dict[LD_STRING_TABLE.IDS_TIP_USER_NO_PERSONAL_SPACE] = "*The current user has no private space, so cloud attachment cannot be enabled";
            m_dict[LD_STRING_TABLE.IDS_USED] = "Used";
            m_dict[LD_STRING_TABLE.IDS_AFFILIATE_ENTERPRISE] = "Affiliated enterprise:";
            m_dict[LD_STRING_TABLE.IDS_TIP_LOGIN_FAILED] = "Verification failed. Please check your network connection and try again.";
            // Identical to IDS_NETWORK_EXPIRED but stored under its own key.
            m_dict[LD_STRING_TABLE.IDS_TIP_NET_TIMEOUT] = "Network timeout. Please check your network connection and try again.";
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_ADDR_ERROR] = "Server address error. Please check address and try again.";
            m_dict[LD_STRING_TABLE.IDS_TIP_NET_ERROR] = "Network exception. Please check your network connection and try again.";
            m_dict[LD_STRING_TABLE.IDS_TIP_DATA_FETCH_ERROR] = "Data acquisition failure";
            m_dict[LD_STRING_TABLE.IDS_TIP_NEED_LOGIN] = "Please log in to your zBox account first.";
            m_dict[LD_STRING_TABLE.IDS_ACCOUNT_SETTING] = "Account settings";
            m_dict[LD_STRING_TABLE.IDS_PROXY_SETTING] = "Proxy settings";
            m_dict[LD_STRING_TABLE.IDS_SERVER_SETTING] = "Server settings";
            m_dict[LD_STRING_TABLE.IDS_ATTACHMENT_SETTING] = "Attachment settings";
            // One placeholder: formatting with an argument X yields "Exceeding the maximum expiry
            // date X", so {0} must stay in the text.
            m_dict[LD_STRING_TABLE.IDS_TIP_EXPIRE] = "Exceeding the maximum expiry date {0}";
            m_dict[LD_STRING_TABLE.IDS_TIP_NO_NEW_VERSION] = "Your program is already the latest version!";
            m_dict[LD_STRING_TABLE.IDS_TIP_SERVER_CONNECT_ERROR] = "The connection to the server failed. Please try again later";
            m_dict[LD_STRING_TABLE.IDS_LOADING] = "Loading...";
            m_dict[LD_STRING_TABLE.IDS_ZBOX_ATTACHMENT] = "zBox cloud attachment";
            m_dict[LD_STRING_TABLE.IDS_ENTERPRISE_SPACE] = "Enterprise space";
            m_dict[LD_STRING_TABLE.IDS_PERSONAL_SPACE] = "Private space";
            m_dict[LD_STRING_TABLE.IDS_MY_FAVORITE] = "My favorite";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_SHARE_BY_RESTRICT] = "Located in a local data center, you are in a restricted environment and cannot share this file";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_UPLOAD_FILE_BY_PERMISSION] = "No permission to upload files! Please select another folder";
            m_dict[LD_STRING_TABLE.IDS_UNLIMIT_DURATION] = "Unlimited duration";
            m_dict[LD_STRING_TABLE.IDS_DELETE_CONFIRM] = "Confirm to delete folder?";
            m_dict[LD_STRING_TABLE.IDS_CANNOT_MODIFY] = "You do not have permission to modify this file";
            m_dict[LD_STRING_TABLE.IDS_CONFIRM_CANCLE_MISSION] = "Are you sure you wish to cancel the current task?";
            // Plain text with parentheses and no braces, so it passes through string.Format
            // unchanged if it is formatted.
            m_dict[LD_STRING_TABLE.IDS_SPLIT_COMMA] = "Separate by commas (eg. .doc, .xls)";
            // Shares its text with IDS_SYSTEM_PROMPT, and the two are kept under separate keys.
            m_dict[LD_STRING_TABLE.IDS_DLG_TITLE_PROMPT] = "Prompt";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_APP] = "Uninstall Program";
            // Ends with a space; with the next entry it reads as the uninstall question once a
            // name is placed between them, for example "Are you sure to uninstall X?".
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_CONFIRM] = "Are you sure to uninstall ";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_QUESTION_MARK] = "?";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_SUCCEEDED] = "You have already uninstall the product";
            // Begins with a space and contains a line break, so whatever comes after the first
            // line starts on a new line. The leading whitespace is part of the value.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_THANKS_FOR] = " 。\r\nThank you for your support to ";
            // Leading space keeps a gap from any text placed in front of it.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_WELCOME_BACK] = " Welcome back";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_COMPLETE] = "Complete";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_CLOSING] = "Closing outlook client...";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_SYSTEM_TIP] = "System Tip";
            // These three entries end, end, and do not end with a line break, so joined in order
            // they form three separate lines.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_BY_UNINSTALL_APP] = "Uninstall program will close your outlook client automatically.\r\n";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_AUTO_CLOSING_COMFIRM] = "OK: Close outlook client automatically\r\n";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UNINSTALL_CANCEL] = "Cancel: Stop uninstalling zBox email cloud attachment";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_REG_ITEMS] = "Deleting related register items...";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_USER_DATA] = "Deleting related user data and settings...";
            m_dict[LD_STRING_TABLE.IDS_DELETING_RELATED_FILES] = "Deleting related files...";
            m_dict[LD_STRING_TABLE.IDS_CONFIRM_TO_QUIT_AND_UNINSTALL] = "Are you sure to exit uninstall program?";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_BTN_OK] = "Confirm";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_CANCLE_AND_EXIT] = "Are you sure you want to cancel the installation and exit the installation wizard?";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_TITLE] = "System prompt";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_CANCEL] = "Cancel";
            // The four leading spaces are stored in the value and shift the text to the right
            // wherever it is shown as is.
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DELETE_USER_DATA] = "    Delete both user data and Settings from the computer";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_UNINSTALLING] = "Unloading in progress, please hold on...";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_MARK] = "Success xxxx";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_TITLE] = "Test uninstall program";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_OK] = "Unload";
            m_dict[LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_SUCCESS] = "You have successfully uninstalled product XX.";

            // From here to the next blank line the keys belong to the installer group; several of
            // them repeat texts already used by the uninstaller keys, under different names.
            m_dict[LD_STRING_TABLE.IDS_INSTALLATION] = "Setup";
            m_dict[LD_STRING_TABLE.IDS_INSTALLATION_CHECKING] = "Checking for Outlook client is installed...";
            m_dict[LD_STRING_TABLE.IDS_SYSTEM_PROMPT] = "Prompt";
            m_dict[LD_STRING_TABLE.IDS_PROMPT_INSTALL_OUTLOOK] = "Please install Microsoft Outlook before running the setup.exe！";
            m_dict[LD_STRING_TABLE.IDS_PROMPT_OUTLOOK_UNSUPPORT] = "Unsupported version of the Outlook client";
            m_dict[LD_STRING_TABLE.IDS_CHECK_DOTNET_3_5] = "Checking whether .Net Framework3.5 has been installed...";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_DOTNET_3_5] = "The system has detected that you did not install .Net framework3.5, so click OK to download!";
            m_dict[LD_STRING_TABLE.IDS_CHECK_VS_2010_TOOLS] = "Checking whether Visual Studio 2010 Tools for Office Runtime has been installed...";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_VS_2010_TOOLS] = "The system has detected that you did not install Visual Studio 2010 Tools for Office Runtime，so click OK to download！";
            m_dict[LD_STRING_TABLE.IDS_CHECK_OUTLOOK_RUNNING] = "Checking whether Outlook is running...";
            // The two line breaks split this value into three lines: the notice, then the Yes
            // choice, then the No choice.
            m_dict[LD_STRING_TABLE.IDS_UPDATE_INFO]="Updates will automatically close your Outlook client!\r\nYes:close Outlook\r\nNo:upgrade the zbox next time";
            m_dict[LD_STRING_TABLE.IDS_CHECK_OLD_VERSION]="Detecting whether to install the old version...";
            m_dict[LD_STRING_TABLE.IDS_START_INSTALL] = "Start installing the evritra cloud plugin application...";
            m_dict[LD_STRING_TABLE.IDS_FETCH_FILE] = "Extract Files: ";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH] = "Finish";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FINISH_INFO] = "Congratulations! You have successfully installed the  zbox - mail cloud attachment, next you can experience the product service.";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_FAILED_INFO] = "Setup cannot write to the component, the installation will be interrupted, Please run setup again.";
            m_dict[LD_STRING_TABLE.IDS_WRITING_REG_TABLE] = "The registry information related start writing...";
            m_dict[LD_STRING_TABLE.IDS_CANCEL_INSTALL] = "Are you sure to cancel the Install and exit the Setup Wizard?";
            m_dict[LD_STRING_TABLE.IDS_SELECT_FILE_WINDOW_TITLE] = "Choose file from Evritra Box";
            m_dict[LD_STRING_TABLE.IDS_ROOT_NODE_NAME] = "My Enterprise Box";
            m_dict[LD_STRING_TABLE.IDS_INST_COMPANY_NAME] = "Test company";
            m_dict[LD_STRING_TABLE.IDS_CREATE_DESKTOP_LINK] = "Create desktop shortcut";
            m_dict[LD_STRING_TABLE.IDS_DOING_INSTALL_FILE] = "Copying file, please wait...";
            m_dict[LD_STRING_TABLE.IDS_ADVANCE_OPTIONS] = "Advanced options";
            // The padding spaces on both sides are kept in the value, so trimming them changes its
            // width wherever it is displayed.
            m_dict[LD_STRING_TABLE.IDS_LICENSE_ONE] = "     Accept                          "; 
            // Starts with a space and a comma, so it reads correctly only when placed after other
            // text.
            m_dict[LD_STRING_TABLE.IDS_LICENSE_TWO] = " ,please read the license agreement for installation of this software carefully.";
            // Leading spaces are stored in the value, like the license entries above.
            m_dict[LD_STRING_TABLE.IDS_DOING_INSTALL_PROC] = "         Installing program, please wait..";
            m_dict[LD_STRING_TABLE.IDS_MAIN_TITLE] = "Test install";
            m_dict[LD_STRING_TABLE.IDS_BTN_INSTALL_FINISH] = "Use";
            m_dict[LD_STRING_TABLE.IDS_CREATE_QUICKSTART_LINK] = "Create quick lunched shortcut";
            m_dict[LD_STRING_TABLE.IDS_CREATE_STARTMENU_LINK] = "Create start menu shortcut";
            m_dict[LD_STRING_TABLE.IDS_START_PRODUCT_CENTER] = "Start configuration center";
            m_dict[LD_STRING_TABLE.IDS_INSTALL_SUCCESS] = "Success XXX";
            m_dict[LD_STRING_TABLE.IDS_INST_USER_EXPERIENCE] = "Accept User Experience";
            m_dict[LD_STRING_TABLE.IDS_INST_LICENSE] = "End User License Agreement";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_CANCEL] = "Cancel";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_MSG] = "Are you sure you want to cancel the installation and exit the installation wizard?";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_OK] = "Confirm";
            m_dict[LD_STRING_TABLE.IDS_INST_MSGDLG_TITLE] = "System prompt";
            m_dict[LD_STRING_TABLE.IDS_INST_BTN_INSTALL] = "Install";
            m_dict[LD_STRING_TABLE.IDS_INST_LABEL_VER_TYPE] = "Official";

            // From here to the end the keys belong to the updater group.
            m_dict[LD_STRING_TABLE.IDS_QUIT_RETRY] = "Close the Outlook client and try again";
            m_dict[LD_STRING_TABLE.IDS_NEWVERSION_DELETED] = "The update file is deleted.";
            // Line breaks surrounded by spaces split this into three lines, each after the first
            // beginning with a space.
            m_dict[LD_STRING_TABLE.IDS_QUIT_BY_LIVEUPDATE] = "The update will automatically close your Outlook client! \r\n Yes: automatically close Outlook client \r\n No: next upgrade zBox mail cloud attachment";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_TIPS] = "zBox cloud attachment update prompt";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_DOWNLOAD_FAILED] = "Update file download failed. Please download the file and update again";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_TITLE] = "zBox email cloud attachment update program";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_CANCEL] = "Cancel";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_UPDATING_VERSION] = "Updating version";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_UPDATE_PROGRESS] = "Update progress";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_RETRY] = "Retry";
            // A fixed literal in the table, not a value read at run time, so changing what it
            // shows means editing this line.
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_LABEL_VERSION] = "3.3.3.3";
            m_dict[LD_STRING_TABLE.IDS_UPDATE_UI_BTN_HIDE] = "Hidden";
            m_dict[LD_STRING_TABLE.IDS_COMPANY_NAME] = "Beijing Evritra Collaboration Technology .INC";
        }
    }
}

using System;

namespace ServerHelper.Enum {
    /// <summary>
    /// 页面代号
    /// </summary>
    public enum PageCode {
        /// <summary>
        /// Numbers are set explicitly, so reordering or inserting members keeps the existing codes.
        /// A new page needs a number not used yet.
        /// </summary>
        ThisAddIn = 0,
        /// <summary>
        /// EvritraMailRibbon页面
        /// </summary>
        EvritraMailRibbon = 1,
        /// <summary>
        /// EvritraConfigureForm页面
        /// </summary>
        EvritraConfigureForm = 2,
        /// <summary>
        /// EvritraExplorerForm页面
        /// </summary>
        EvritraExplorerForm = 3,
        /// <summary>
        /// EvritraReadMailRibbon页面
        /// </summary>
        EvritraReadMailRibbon = 4,
        /// <summary>
        /// NewFolderForm页面
        /// </summary>
        NewFolderForm = 5,
        /// <summary>
        /// AutoTransferMail页面
        /// </summary>
        AutoTransferMail = 6,
        /// <summary>
        /// UpdataExe页面
        /// </summary>
        UpdataExe = 7,
        /// <summary>
        /// 帐户设置（EvritraConfigureForm 的帐户页）
        /// </summary>
        Account = 8,
        /// <summary>
        /// 自动备份收到的附件（AutoTransferMail）
        /// </summary>
        SendCloudAttachment = 9,
        /// <summary>
        /// 设置窗口中的版本检查
        /// </summary>
        UpdataVersion = 10,
        /// <summary>
        /// 更新提示
        /// </summary>
        UpdateTip = 11,
    }
}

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
        EvritraMailRibbon = 1,
        EvritraConfigureForm = 2,
        EvritraExplorerForm = 3,
        EvritraReadMailRibbon = 4,
        NewFolderForm = 5,
        AutoTransferMail = 6,
        UpdataExe = 7,
    }
}

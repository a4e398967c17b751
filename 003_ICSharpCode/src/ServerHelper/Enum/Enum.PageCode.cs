using System;
namespace ServerHelper.Enum
{
    /// <summary>
    /// 页码枚举常量
    /// </summary>
    public enum PageCode
    {
        /// <summary>
        /// ThisAddIn页面
        /// </summary>
        ThisAddIn = 0x000,
        /// <summary>
        /// EvritraMailRibbon页面
        /// </summary>
        EvritraMailRibbon,
        /// <summary>
        /// EvritraConfigureForm页面
        /// </summary>
        EvritraConfigureForm,
        /// <summary>
        /// EvritraExplorerForm页面
        /// </summary>
        EvritraExplorerForm,
        /// <summary>
        /// EvritraReadMailRibbon页面
        /// </summary>
        EvritraReadMailRibbon,
        /// <summary>
        /// NewFolderForm页面
        /// </summary>
        NewFolderForm,
        /// <summary>
        /// AutoTransferMail页面
        /// </summary>
        AutoTransferMail,
        /// <summary>
        /// UpdataExe页面
        /// </summary>
        UpdataExe,
    }
}

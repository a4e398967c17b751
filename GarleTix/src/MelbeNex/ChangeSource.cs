/*
 * Each member stands for one settings-window control, and lists of these values record which
 * controls differ from what is saved. Members take the numbers 0 to 19 in the order listed.
 */
namespace MelbeNex
{
    /// <summary>
    /// 设置窗口中与已保存设置不同的控件（变更源）；列表非空时“应用”或“启用设置”按钮可用。
    /// </summary>
    public enum ChangeSource
    {
        AutoProxyRB,
        AutoTransferCB,
        CertificationAddressTB,
        EvritraServerAddressTB,
        FileTB,
        ManualProxyRB,
        MinCbox,
        NoUseProxyRB,
        ProxyAddressTB,
        ProxyCheckPasswordCB,
        ProxyPasswordTB,
        ProxyPortTB,
        ProxyTypeCB,
        ProxyUserTB,
        RestoreDefaultButton,
        SendCB,
        StartRenZhengBtn,
        ToggleCheckBox,
        UseCertificationCB,
        ValidTimeCBox,
    }
}

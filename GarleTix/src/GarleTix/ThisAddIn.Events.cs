/*
 * Connects the add-in's handlers to Outlook application events and keeps one opened mail item
 * wired to the mail handlers. AddEvent attaches the application and toolbar hooks. Each new
 * inspector that shows a different mail moves all eleven mail-item handlers from the old
 * currentitem to it. The reply, reply-all and forward handlers only set flags.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace GarleTix
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// 挂接 Outlook 事件：发送邮件、收到新邮件、登录完成、退出，以及新打开的邮件窗口（其邮件成为 currentitem）；
        /// Outlook 2007 时挂接工具栏按钮（ThisAddIn_Shutdown 中解除）。
        /// </summary>
        private void AddEvent()
        {
            // The hooks run in order inside one try. If one throws, the rest, including the
            // toolbar buttons, stay unattached and only a log entry remains.
            try
            {
                Logger.Debugs("AddEvent Begin...");
                this.Application.ItemSend += new Outlook.ApplicationEvents_11_ItemSendEventHandler(Application_ItemSend);
                this.Application.NewMailEx += new Outlook.ApplicationEvents_11_NewMailExEventHandler(Application_NewMailEx);
                this.Application.MAPILogonComplete += new Outlook.ApplicationEvents_11_MAPILogonCompleteEventHandler(Application_MAPILogonComplete);
                ((Outlook.ApplicationEvents_11_Event)this.Application).Quit += new Outlook.ApplicationEvents_11_QuitEventHandler(applicaitonevent_Quit);
                this.Application.Inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(Inspectors_NewInspector);

                // The command bar may be absent; in that case no button handlers are attached.
                if (CurrentEvritraExplorerCommandBar != null)
                {
                    CurrentEvritraExplorerCommandBar.AwaitClick += this.AwaitButton_Click;
                    CurrentEvritraExplorerCommandBar.UserSetClick += this.UserSetButton_Click;
                    CurrentEvritraExplorerCommandBar.WebSiteClick += this.LoginWebButton_Click;
                }
                Logger.Debugs("AddEvent End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AddEvent Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 打开的邮件成为 currentitem，它的邮件事件改挂到这封邮件上。
        /// </summary>
        private void Inspectors_NewInspector(Outlook.Inspector Inspector)
        {
            try
            {
                // The as cast yields null for items that are not mail, such as appointments, and
                // these are ignored.
                Outlook.MailItem mailitem = Inspector.CurrentItem as Outlook.MailItem;
                // Opening the same mail object again returns early, so its handlers are not
                // attached a second time and do not fire twice.
                if (mailitem == null || mailitem == currentitem)
                {
                    return;
                }
                // Detaching from the old item first means only one mail's events reach these
                // handlers.
                if (currentitem != null)
                {
                    currentitem.Open -= mailitem_Open;
                    currentitem.Unload -= mailitem_Unload;
                    currentitem.Read -= mailitem_Read;
                    currentitem.PropertyChange -= mailitem_PropertyChange;
                    currentitem.Write -= mailitem_Write;
                    currentitem.CustomPropertyChange -= mailitem_CustomPropertyChange;
                    currentitem.BeforeRead -= mailitem_BeforeRead;
                    currentitem.BeforeCheckNames -= mailitem_BeforeCheckNames;
                    currentitem.Reply -= mailitem_Reply;
                    currentitem.ReplyAll -= mailitem_ReplyAll;
                    currentitem.Forward -= mailitem_Forward;
                }
                // Handlers are attached only after currentitem points to the new mail, so the next
                // switch detaches from the right object.
                currentitem = mailitem;
                currentitem.Open += mailitem_Open;
                currentitem.Unload += mailitem_Unload;
                currentitem.Read += mailitem_Read;
                currentitem.PropertyChange += mailitem_PropertyChange;
                currentitem.Write += mailitem_Write;
                currentitem.CustomPropertyChange += mailitem_CustomPropertyChange;
                currentitem.BeforeRead += mailitem_BeforeRead;
                currentitem.BeforeCheckNames += mailitem_BeforeCheckNames;
                currentitem.Reply += mailitem_Reply;
                currentitem.ReplyAll += mailitem_ReplyAll;
                currentitem.Forward += mailitem_Forward;
            }
            catch (Exception ex)
            {
                Logger.Debugs("Inspectors_NewInspector Ex...");
                Logger.Debugs(ex);
            }
        }

        private void mailitem_Reply(object Response, ref bool Cancel)
        {
            // Sets the flag and leaves Cancel unchanged, so Outlook goes ahead with the reply.
            IsReply = true;
        }

        private void mailitem_ReplyAll(object Response, ref bool Cancel)
        {
            IsReplyAll = true;
        }

        private void mailitem_Forward(object Forward, ref bool Cancel)
        {
            // Leaves Cancel unchanged, so forwarding proceeds; this code only ever sets the flag
            // to true.
            IsForward = true;
        }
    }
}

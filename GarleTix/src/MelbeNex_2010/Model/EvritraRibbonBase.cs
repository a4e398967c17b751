/*
 * Base type whose virtual methods for saving attachments, upload progress, single-upload failure
 * or success, and task cancellation (all tasks, or by attachment names and mail item) are empty
 * no-ops, so calling any of them does nothing unless overridden.
 */
using CommonHelper;
using MelbeNex;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MelbeNex_2010.Model
{
    public class EvritraRibbonBase
    {
        public virtual void SaveAttachment(ServerHelper.Structs.ParamBase parambase)
        {

        }
        public virtual void UploadProgress(ServerHelper.Structs.ParamBase parambase)
        {

        }
        public virtual void UploadOneFail(ServerHelper.Structs.ParamBase parambase)
        {

        }
        public virtual void UploadOneSucess(ServerHelper.Structs.ParamBase parambase)
        {

        }
        public virtual void CancleTask()
        {

        }
        public virtual void CancleTaskByNames(System.Collections.Generic.List<object> attachmentList, object mailItemObj)
        {
           
        }
    }
}

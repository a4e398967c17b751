/*
 * Moves qualifying attachments of received Outlook mail to a remote share, one mail at a time.
 * Mails wait in ThisAddIn.AwaitAutoUploadMailList, and MailThreadDic holds the single mail now
 * being worked on. For that mail, a worker thread filters the attachments, saves the kept ones to
 * the cache folder and asks the server to approve the total size. The approval event then starts
 * at most CommonConfigure.MaxThreadCount upload threads and parks the rest in a cache list. Each
 * upload completion retries a failed upload, starts the next parked one, or, once every attachment
 * is counted, records the mail and hands the slot to the next queued mail through RemoveThread.
 * Progress for the active mail lives in the single shared currentEvritraMailItem, and the shared
 * counters are changed under lockobj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.IO;
using System.Threading;
using MelbeNex;
using System.Web.Script.Serialization;
using MelbeNex_2010.JsonModel;
using ServerHelper.Enum;
using ServerHelper.Structs;
using CommonHelper.Def;
using CommonHelper;
using ServerHelper.Def;
using DBHelper;

namespace GarleTix
{
    /// <summary>
    /// Keeps per-mail upload state in one shared EvritraMailItem, so one instance drives one mail
    /// at a time; the static lockobj is shared by every instance.
    /// </summary>
    public class AutoTransferMail
    {
        ILogger logger;

        /// <summary>
        /// 日志
        /// </summary>
        ILogger Logger
        {
            // Creates the logger on first use with the runtime type name; later reads reuse it.
            get
            {
                if (null == logger)
                {
                    logger = CommonHelper.LoggerManager.Instance.Create(CommonHelper.Enum.LayerEnum.UI, this.GetType().ToString());
                }
                return logger;
            }
        }

        /// <summary>
        /// One server API object per instance, so every event subscription made below lands on the
        /// same object and its events reach all handlers subscribed to it.
        /// </summary>
        ILDServerApi serverApi;
        /// <summary>
        /// remote server api
        /// </summary>
        ILDServerApi ServerApi
        {
            // Created lazily on first use and then reused, which keeps repeated += and -= calls
            // paired on one object.
            get
            {
                if (null == serverApi)
                {
                    serverApi = new ServerHelper.LDServerApi();
                }
                return serverApi;
            }
        }

        private DBHelper.SQLiteHelper sqlHelper;

        public DBHelper.SQLiteHelper SqlHelper
        {
            // Reads DBHelper.SQLiteHelper.Instance again on every access, so the backing field
            // only caches the last value read.
            get
            {
                sqlHelper = DBHelper.SQLiteHelper.Instance;
                return sqlHelper;
            }
        }

        /// <summary>
        /// Holds the mail that owns the processing slot. A null Thread value marks a mail that is
        /// reserved but whose worker is not started yet. The shown flow adds an entry only while
        /// the dictionary is empty, so it holds at most one mail.
        /// </summary>
        private Dictionary<Outlook._MailItem, Thread> MailThreadDic = new Dictionary<Outlook._MailItem, Thread>();

        /// <summary>
        /// Set by each single-mail SaveToSkyDrive call, then read by the validation, upload and
        /// RemoveThread steps that run later on other threads.
        /// </summary>
        private string tempShareFolder = "";

        public AutoTransferMail()
        {
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        public void ClearThreadDic()
        {
            // Stops every worker: first the per-mail threads, then the per-attachment upload
            // threads, and then empties both maps.
            try
            {
                Logger.Debugs("ClearThreadDic Begin...");
                // Reserved entries still carry a null Thread, so the null check skips them instead
                // of calling Abort on null.
                foreach (KeyValuePair<Outlook._MailItem,Thread> threaditem in MailThreadDic)
                {
                    if (threaditem.Value != null)
                    {
                        // Abort raises ThreadAbortException inside the worker. Join then blocks
                        // until that thread has actually ended, so the dictionaries are not
                        // cleared while a worker still runs.
                        threaditem.Value.Abort();
                        //等线程结束
                        threaditem.Value.Join();
                        GC.Collect();
                    }
                }
                // Upload threads are keyed by their Outlook attachment object, the same key that
                // UploadOneFail and UploadOneSucess later remove.
                foreach (KeyValuePair<Object,Thread> threaditem in threadDic)
                {
                    if (threaditem.Value != null)
                    {
                        threaditem.Value.Abort();
                        //等线程结束
                        threaditem.Value.Join();
                        GC.Collect();
                    }
                }
                MailThreadDic.Clear();
                threadDic.Clear();
                Logger.Debugs("ClearThreadDic End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("ClearThreadDic Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Entry point for the queue: it takes the next eligible mail and starts it, but only when
        /// no mail currently holds the slot.
        /// </summary>
        public void SaveToSkyDrive(string shareFolder)
        {
            try
            {
                Logger.Debugs("SaveToSkyDrive Begin...");

                // Leaves early on an empty queue, so nothing is locked and nothing is logged as
                // started.
                if (ThisAddIn.AwaitAutoUploadMailList.Count == 0)
                {
                    Logger.Debugs("SaveToSkyDrive Run : ThisAddIn.AwaitAutoUploadMailList.Count == 0 Return");
                    return;
                }

                // Only one mail is processed at a time, because all progress lives in the single
                // shared currentEvritraMailItem.
                lock (lockobj)
                {
                    // A second call while a mail is active does nothing; RemoveThread later pulls
                    // the next mail when the active one finishes.
                    if (MailThreadDic.Count == 0)
                    {
                        // Pops mails from the head and drops each one whose ReceivedTime is not
                        // later than the last recorded upload time. For example, with
                        // UploadLastMailTime at 10:00, a mail received at 09:59 is discarded and
                        // the loop moves on. The loop stops on the first later mail, or with null
                        // once the list runs out.
                        Outlook._MailItem mailitem;
                        do
                        {
                            if (ThisAddIn.AwaitAutoUploadMailList.Count == 0)
                            {
                                mailitem = null;
                                break;
                            }
                            // Removing the head before the time test means a skipped mail leaves
                            // the queue for good.
                            mailitem = ThisAddIn.AwaitAutoUploadMailList[0];
                            ThisAddIn.AwaitAutoUploadMailList.RemoveAt(0);
                        }
                        while (!(mailitem.ReceivedTime > ThisAddIn.CurrentRecordMailModel.UploadLastMailTime));

                        // A null here means the queue held only mails at or before the recorded
                        // time.
                        if (mailitem != null)
                        {
                            // Reserves the slot with a null thread before any work starts, so the
                            // MailThreadDic.Count check blocks a concurrent start. This runs
                            // inside lockobj, and Monitor locks are re-entrant, so the nested
                            // RemoveThread calls that take the same lock do not deadlock.
                            MailThreadDic.Add(mailitem, null);

                            SaveToSkyDrive(mailitem, shareFolder);
                        }
                    }
                }
                Logger.Debugs("SaveToSkyDrive End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("SaveToSkyDrive Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Runs the checks for one mail that already holds the slot. Every early exit goes through
        /// RemoveThread, which frees the slot and starts the next queued mail.
        /// </summary>
        public void SaveToSkyDrive(Outlook._MailItem currentmailitem, string shareFolder)
        {
            try
            {
                Logger.Debugs("SaveToSkyDrive Begin Single...");

                // Stored for the later asynchronous steps, which pass it to the server calls.
                tempShareFolder = shareFolder;

                // When there is no user model, or attachment transfer is switched off, the mail is
                // released without uploading. The && short-circuits, so a null model is never
                // dereferenced.
                if (ThisAddIn.CurrentUserModel == null || !ThisAddIn.CurrentUserModel.AttachmentType)
                {
                    RemoveThread(currentmailitem);
                    return;
                }

                // Automatic transfer must be enabled separately from the attachment setting.
                if (!ThisAddIn.CurrentUserModel.AutoTransfer)
                {
                    RemoveThread(currentmailitem);
                    return;
                }
                
                Logger.Debugs("SaveToSkyDrive_Click Begin...");
                string subject = currentmailitem.Subject;
                //检查是否有需要上传的附件
                if (!CheckIsUploadAttachments(currentmailitem))
                {
                    Logger.Debugs("SaveToSkyDrive_Click End : MailItem上传附件邮件名称 ： " + subject);
                    RemoveThread(currentmailitem);
                    return;
                }

                // Resetting the shared item here is what discards the previous mail's lists and
                // counters, so it must happen before the new mail is attached.
                ClearEvritraMailItem();
                currentEvritraMailItem.OutlookMailItem = currentmailitem;
                // Starts from the raw attachment count; the filtering in
                // CheckAttachmentDisplayToForm subtracts one for each attachment it drops.
                currentEvritraMailItem.UploadAttachmentCount = currentmailitem.Attachments.Count;

                Logger.Debugs("SaveToSkyDrive_Click Run : 开启线程开始上传附件");
                // Replaces the null reservation with the real worker, so ClearThreadDic can abort
                // it. The mail is passed as the thread argument.
                MailThreadDic[currentmailitem] = new Thread(new ParameterizedThreadStart(CheckAttachmentDisplayToForm));
                MailThreadDic[currentmailitem].Start(currentmailitem);
                Logger.Debugs("SaveToSkyDrive_Click End : MailItem上传附件邮件名称 ： " + subject);

                Logger.Debugs("SaveToSkyDrive End Single...");
            }
            catch (Exception Ex)
            {
                RemoveThread(currentmailitem);
                Logger.Debugs("SaveToSkyDrive Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// 执行上传操作
        /// </summary>
        /// <param name="obj"></param>
        private void CheckAttachmentDisplayToForm(object obj)
        {
            // Worker body for one mail. It rebuilds the attachment list, filters it, saves the
            // kept files and sends the total size for approval. The actual upload starts only from
            // the server's approval event.
            Outlook._MailItem mailitemInEmail = obj as Outlook._MailItem;
            try
            {
                Logger.Debugs("CheckAttachmentDisplayToForm Begin...");
                #region//上传前再检查一次
                // Outlook attachment collections are 1-based, so the index runs from 1 to Count
                // inclusive.
                for (int i = 1; i < mailitemInEmail.Attachments.Count + 1; i++)
                {
                    Outlook.Attachment currentAttachment = mailitemInEmail.Attachments[i];
                    // Each attachment starts with zero uploaded bytes. AttachmentLength takes the
                    // Size that Outlook reports, which the filter below uses to detect empty
                    // attachments.
                    EvritraAttachmentItem evritraAttachment = new EvritraAttachmentItem
                    {
                        OutlookAttachment = currentAttachment,
                        AttachmentDisplayName = CommonConfigure.ExChar(currentAttachment.DisplayName),
                        PastUploadAttachmentLength = 0,
                        AttachmentLength = currentAttachment.Size,
                    };
                    currentEvritraMailItem.EvritraAttachmentItemList.Add(evritraAttachment);
                }

                // Collects the file names referenced inside the HTML body; attachments with those
                // names are treated as embedded images and are not uploaded.
                List<string> htmlFileNames = CommonConfigure.GetInternalFileNames(mailitemInEmail.HTMLBody);

                // Walks backwards so that RemoveAt(i) only shifts entries that have already been
                // visited. Every removal also lowers UploadAttachmentCount, which keeps it equal
                // to the number of kept attachments.
                for (int i = currentEvritraMailItem.EvritraAttachmentItemList.Count - 1; i > -1; i--)
                {
                    Outlook.Attachment att = currentEvritraMailItem.EvritraAttachmentItemList[i].OutlookAttachment as Outlook.Attachment;
                    EvritraAttachmentItem lai = currentEvritraMailItem.EvritraAttachmentItemList[i];
                    //验证文件大小
                    if (lai.AttachmentLength != 0)
                    {
                        // typeInner becomes true for any reason to skip the attachment: an
                        // embedded image, the fixed reminder image name, a display name of 190 or
                        // more characters, or a filtered extension.
                        bool typeInner = false;
                        //判断是否是内嵌图片
                        foreach (string htmlFileName in htmlFileNames)
                        {
                            //att.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg" 为新建提醒邮件时加上的图片
                            if (att.DisplayName == htmlFileName || att.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg" || att.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg")
                            {
                                typeInner = true;
                                break;
                            }
                        }
                        //判断文件名是否过长，超过190长度限制
                        if (!typeInner)
                        {
                            // Count() here counts the characters of the display name through LINQ.
                            if (att.DisplayName.Count() >= 190)
                            {
                                typeInner = true;
                            }
                        }

                        // Only names that passed the image and length checks reach the extension
                        // filter.
                        if (!typeInner)
                        {
                            //判断附件类型是否上传
                            if (ThisAddIn.CurrentUserModel.FileType && ThisAddIn.CurrentUserModel.FileFilter != "用逗号分开(例如:.doc,.xls)")
                            {
                                // Entries are compared exactly, without trimming or case folding.
                                // With a filter of ".doc,.xls", a file named a.XLS gives ".XLS"
                                // and is not matched.
                                string[] fileTypes = ThisAddIn.CurrentUserModel.FileFilter.Split(',');
                                // The extension is whatever follows the last dot of FileName, with
                                // a dot put in front; report.final.pdf gives ".pdf".
                                string extension = "." + att.FileName.Split('.').Last();
                                foreach (string fileType in fileTypes)
                                {
                                    if (extension == fileType)
                                    {
                                        typeInner = true;
                                        break;
                                    }
                                }
                            }

                            // A matched extension is excluded; anything else is marked with
                            // AttachmentPosition 1, the mark that CheckAttachments and
                            // BeginUploadAllAttachment look for.
                            if (typeInner)
                            {
                                lai.AttachmentPosition = 0;
                                currentEvritraMailItem.EvritraAttachmentItemList.RemoveAt(i);
                                currentEvritraMailItem.UploadAttachmentCount -= 1;
                            }
                            else
                            {
                                lai.AttachmentPosition = 1;
                            }
                        }
                        else
                        {
                            // Embedded images, the reminder image and over-long names are dropped
                            // the same way as filtered types.
                            lai.AttachmentPosition = 0;
                            currentEvritraMailItem.EvritraAttachmentItemList.RemoveAt(i);
                            currentEvritraMailItem.UploadAttachmentCount -= 1;
                        }

                    }
                    else
                    {
                        // Attachments that report size 0 are dropped without any name checks.
                        lai.AttachmentPosition = 0;
                        currentEvritraMailItem.EvritraAttachmentItemList.RemoveAt(i);
                        currentEvritraMailItem.UploadAttachmentCount -= 1;
                    }

                }

                #endregion

                #region//获取所有附件总大小
                // check ends up false, so CheckAttachments skips the per-user minimum and maximum
                // size limits and only saves the kept files.
                bool check = true;
                check = false;
                // Saves each marked attachment into the cache folder and returns their combined
                // size in bytes. Attachments that fail to save are removed from the list and from
                // the count.
                long userUsedSize = CheckAttachments(mailitemInEmail, check);

                // The handler is subscribed before the request is sent, so a fast reply is not
                // missed; the handler removes itself when it handles a reply.
                ServerApi.BeginGetValidateFileSizeCompleteEvent +=
                    new System.EventHandler<ServerHelper.Def.AsyncEventWithDataArgs<ServerHelper.Enum.ErrorCode>>(ServerApi_BeginGetValidateFileSizeCompleteEvent);

                // Resets the byte totals that the progress callbacks add to, since
                // ClearEvritraMailItem does not reset them.
                currentEvritraMailItem.AttachmentAllLength = userUsedSize;
                currentEvritraMailItem.PastUploadAttachmentAllLength = 0;

                // The mail object travels as app data and comes back in e.AppData, which is how
                // the handler knows which mail was approved.
                ServerApi.SendValidateFileSize(tempShareFolder, userUsedSize.ToString(), ServerHelper.Enum.PageCode.SendCloudAttachment, obj);
                #endregion

                Logger.Debugs("CheckAttachmentDisplayToForm End...");
            }
            catch (Exception Ex)
            {
                RemoveThread(mailitemInEmail);
                Logger.Debugs("CheckAttachmentDisplayToForm Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// 判断服务器是否允许上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ServerApi_BeginGetValidateFileSizeCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            // Handles the server's size decision. Because one event may have several subscribers,
            // the Handle flag on the shared args makes sure only the first matching handler acts.
            Outlook._MailItem mailitemInEmail = e.AppData as Outlook._MailItem;
            try
            {
                Logger.Debugs("ServerApi_BeginGetValidateFileSizeCompleteEvent Begin...");

                // Another subscriber has already handled these args.
                if (e.Handle)
                {
                    return;
                }

                // Replies for other pages are ignored and stay subscribed, so this handler waits
                // for the SendCloudAttachment reply.
                if ((PageCode)e.UserState == ServerHelper.Enum.PageCode.SendCloudAttachment)
                {
                    CommonConfigure.BefortLoginDateTime = DateTime.Now;
                    e.Handle = true;
                    // Unsubscribes once per handled reply, matching the single += done in
                    // CheckAttachmentDisplayToForm.
                    ServerApi.BeginGetValidateFileSizeCompleteEvent -= ServerApi_BeginGetValidateFileSizeCompleteEvent;
                }
                else
                {
                    return;
                }

                // Only Success starts the upload. Any other answer releases the mail so the
                // queue can continue.
                if (e.Data == ErrorCode.Success)
                {
                    //文件大小满足
                    BeginUploadAllAttachment(e.AppData);
                }
                else
                {
                    // For FileTooLarge, the first entry of e.Param holds a JSON payload, which is
                    // parsed only when it is not an empty string.
                    if (e.Data == ErrorCode.FileTooLarge)
                    {
                        object[] rcvData = e.Param;
                        string pack = rcvData[0].ToString();
                        if (pack != "")
                        {
                            JavaScriptSerializer jsonSer = new JavaScriptSerializer();
                            jsonSer.Deserialize<ErrorJson>(pack);
                        }
                    }
                    // Any non-success answer ends this mail without an upload record, so the next
                    // queued mail is started.
                    RemoveThread(mailitemInEmail);
                }

                Logger.Debugs("ServerApi_BeginGetValidateFileSizeCompleteEvent End...");
            }
            catch (Exception Ex)
            {
                RemoveThread(mailitemInEmail);
                Logger.Debugs("ServerApi_BeginGetValidateFileSizeCompleteEvent Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Starts the uploads for an approved mail. It logs a user action, collects the attachments
        /// marked with position 1, and runs up to MaxThreadCount of them at once; the rest are
        /// parked for the completion handler.
        /// </summary>
        private void BeginUploadAllAttachment(Object obj)
        {
            Outlook._MailItem mailitemInEmail = obj as Outlook._MailItem;
            try
            {
                Logger.Debugs("BeginUploadAllAttachment Begin...");

                ServerHelper.Enum.NoteUserBase noteUserBase;
                // The user action is sent only when user JSON is loaded; the uid is User_id unless
                // that is an empty string, in which case Uid is used.
                if (ThisAddIn.CurrentUserJson != null)
                {
                    noteUserBase = new ServerHelper.Enum.NoteUserBase
                    {
                        Category = ServerHelper.Enum.Categorys.CategoryName1,
                        ActionName = ServerHelper.Enum.ActionNames.ReadUpload,
                        Content = ServerHelper.Enum.Contents.File,
                        Uid = ThisAddIn.CurrentUserJson.User_id != "" ? ThisAddIn.CurrentUserJson.User_id : ThisAddIn.CurrentUserJson.Uid.ToString(),
                        Aid = ThisAddIn.CurrentUserJson.Account_id
                    };
                    ServerApi.SendNoteUserAction(noteUserBase);
                }
                
                // The two lists are filled in step, so index i in both refers to the same
                // attachment.
                List<string> safeFileNameList = new List<string>();
                List<Object> attObjList = new List<object>();
                foreach (EvritraAttachmentItem lai in currentEvritraMailItem.EvritraAttachmentItemList)
                {
                    //如果位置等于1 执行上传操作
                    Outlook.Attachment att = lai.OutlookAttachment as  Outlook.Attachment;
                    if (lai.AttachmentPosition == 1)
                    {
                        Logger.Debugs("SaveToSkyDrive_Click End : MailItem上传附件名称 ： " + att.DisplayName);
                        //处理 safeFileName
                        string safeFileName = CommonConfigure.ExChar(att.DisplayName);

                        safeFileNameList.Add(safeFileName);
                        attObjList.Add(att);
                    }
                }
                // Resets the expected count to the attachments actually queued. The completion
                // handler compares fail plus success against this number to decide when the mail
                // is finished.
                currentEvritraMailItem.UploadAttachmentCount = attObjList.Count;
                #region//上传附件
                // The same four callbacks are given to every upload, and the server helper calls
                // them back with save, failure, success and progress parameters.
                Action<ParamBase> progressEvent = UploadProgress;
                Action<ParamBase> failEvent = UploadOneFail;
                Action<ParamBase> sucessEvent = UploadOneSucess;
                Func<ParamBase, bool> saveFile = SaveAttachment;
                // DateTime.MaxValue is passed as the validity time for every attachment of this
                // mail.
                DateTime validDateTime = DateTime.MaxValue;
                for (int i = 0; i < safeFileNameList.Count; i++)
                {
                    // The cache file name is a new GUID followed by the text after the last dot of
                    // the safe name, with no dot between them; report.pdf gives the GUID then pdf.
                    // A name without a dot keeps its whole text, because LastIndexOf returns -1
                    // and Remove(0, 0) removes nothing.
                    string tempFileName = System.Guid.NewGuid().ToString() + safeFileNameList[i].Remove(0, safeFileNameList[i].LastIndexOf('.') + 1);

                    string safeFileName = safeFileNameList[i];

                    object currentAttachObject = attObjList[i];

                    Outlook.Attachment currentAttachment = currentAttachObject as Outlook.Attachment;
                    // Indexes below MaxThreadCount start at once; for example, with a limit of 3
                    // and 5 attachments, indexes 0 to 2 upload now and 3 and 4 go to
                    // CacheAttachmentList.
                    if (i < CommonConfigure.MaxThreadCount)
                    {
                        // The slot order of this 12-element array is fixed:
                        // ThreadUploadOneAttachment and the completion handler read the same
                        // indexes back, so any change must be made in all three places.
                        object[] param = new object[12];
                        param[0] = tempFileName;
                        param[1] = safeFileNameList[i];
                        param[2] = currentAttachObject;
                        param[3] = currentAttachment.Size;
                        param[4] = saveFile;
                        param[5] = failEvent;
                        param[6] = sucessEvent;
                        param[7] = progressEvent;
                        param[8] = mailitemInEmail;
                        param[9] = tempShareFolder;
                        param[10] = PageCode.SendCloudAttachment;
                        param[11] = validDateTime;

                        // When cancleTask is set, the attachment is neither started nor parked.
                        if (!cancleTask)
                        {
                            Thread uploadOneAttachmentThread = new Thread(new ParameterizedThreadStart(ThreadUploadOneAttachment));
                            // threadDic is keyed by the attachment object in slot 2. Adding the
                            // same attachment twice would throw, which the surrounding catch logs
                            // before releasing the mail.
                            lock (lockobj)
                            {
                                threadDic.Add(param[2], uploadOneAttachmentThread);
                            }
                            uploadOneAttachmentThread.Start(param);
                        }
                    }
                    else
                    {
                        // A parked attachment keeps its precomputed cache name and validity time,
                        // so a later start builds the same parameters it would have had now.
                        EvritraAttachmentItem cacheAttachmentItem = new EvritraAttachmentItem
                        {
                            AttachmentCacheSafePath = tempFileName,
                            OutlookAttachment = currentAttachObject,
                            AttachmentDisplayName = safeFileNameList[i],
                            AttachmentLength = currentAttachment.Size,
                            ValidDateTime = validDateTime
                        };
                        currentEvritraMailItem.CacheAttachmentList.Add(cacheAttachmentItem);
                    }
                }
                #endregion
                Logger.Debugs("BeginUploadAllAttachment End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("BeginUploadAllAttachment Ex...");
                Logger.Debugs(Ex);
                RemoveThread(mailitemInEmail);
            }
        }

        /// <summary>
        /// Upload thread body: it unpacks the 12 parameters, subscribes the completion handler,
        /// marks the attachment as begun and hands everything to the server API.
        /// </summary>
        private void ThreadUploadOneAttachment(Object obj)
        {
            try
            {
                Logger.Debugs("ThreadUploadOneAttachment Begin...");
                // Slot meanings must match the arrays built in BeginUploadAllAttachment and in the
                // completion handler.
                object[] param = obj as object[];
                string savePath = param[0] as string;
                string attachmentDisplayName = param[1] as string;
                object attObj = param[2];
                long lengthInInstance = (long)Convert.ToDouble(param[3]);
                Func<ParamBase, bool> saveFile = param[4] as Func<ParamBase, bool>;
                Action<ParamBase> failEvent = param[5] as Action<ParamBase>;
                Action<ParamBase> sucessEvent = param[6] as Action<ParamBase>;
                Action<ParamBase> progressEvent = param[7] as Action<ParamBase>;
                object mailitem = param[8];
                string shareFolder = param[9].ToString();
                PageCode page = (PageCode)param[10];
                DateTime validDateTime = (DateTime)param[11];

                Outlook._MailItem outlookMailItem = mailitem as Outlook._MailItem;

                if (outlookMailItem != null)
                {
                    Logger.Debugs("ThreadUploadOneAttachment Run MailItem Subject : " + outlookMailItem.Subject);
                }
                else
                {
                    Logger.Debugs("ThreadUploadOneAttachment Run MailItem Subject is null");
                }
                
                Logger.Debugs("ThreadUploadOneAttachment Run attachmentDisplayName : " + attachmentDisplayName);

                // One subscription per upload thread. A single completion event therefore reaches
                // this handler as many times as it is subscribed, and the Handle flag lets only
                // the first call act.
                ServerApi.BeginGetOneUploadCompleteEvent += new EventHandler<AsyncEventWithDataArgs<ErrorCode>>(ServerApi_BeginGetOneUploadCompleteEvent);

                // Looks up by display name, so two attachments with the same name resolve to the
                // first match.
                EvritraAttachmentItem evritraAttachmentItem = currentEvritraMailItem.FindEvritraAttachmentItemByName(attachmentDisplayName);

                if (evritraAttachmentItem != null)
                {
                    evritraAttachmentItem.UploadState = UploadStates.Begin;
                }

                // Passes PageCode.SendCloudAttachment so the completion handler accepts the reply;
                // the four callbacks in the parameters drive saving, progress and the success and
                // failure counters.
                ServerApi.SendOneUpLoad(savePath, attachmentDisplayName, attObj, lengthInInstance, saveFile, failEvent, sucessEvent, progressEvent, mailitem, shareFolder, PageCode.SendCloudAttachment, validDateTime, "default", "r", false, false);
                Logger.Debugs("ThreadUploadOneAttachment End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ThreadUploadOneAttachment Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Frees the slot held by a mail and, if the slot becomes empty, starts the head of the
        /// queue. Every path that ends a mail's processing funnels through here.
        /// </summary>
        private void RemoveThread(Outlook._MailItem mailitem)
        {
            try
            {
                //移除线程 
                Logger.Debugs("RemoveThread Begin...");
                // Re-entrant: callers such as the completion handler and the queued SaveToSkyDrive
                // already hold lockobj.
                lock (lockobj)
                {
                    MailThreadDic.Remove(mailitem);
                    // Only starts the next mail when nothing else holds the slot. This pick takes
                    // the head as-is, without the ReceivedTime comparison that the public
                    // SaveToSkyDrive applies.
                    if (ThisAddIn.AwaitAutoUploadMailList.Count != 0 && MailThreadDic.Count == 0)
                    {
                        // The next mail is reserved with a null thread before its checks run. A
                        // mail that is rejected at once calls back into RemoveThread, so a run of
                        // rejected mails is worked through by nested calls.
                        Outlook._MailItem nextMailItem = ThisAddIn.AwaitAutoUploadMailList[0];
                        ThisAddIn.AwaitAutoUploadMailList.RemoveAt(0);
                        MailThreadDic.Add(nextMailItem, null);
                        SaveToSkyDrive(nextMailItem, tempShareFolder);
                    }
                }
                Logger.Debugs("RemoveThread End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("RemoveThread Ex...");
                Logger.Debugs(Ex);
            }
        }
        
        /// <summary>
        /// Reacts to each finished attachment upload. It retries a failure while its cache file
        /// still exists, finishes the mail when every attachment is counted, and otherwise starts
        /// one parked attachment.
        /// </summary>
        private void ServerApi_BeginGetOneUploadCompleteEvent(object sender, ServerHelper.Def.AsyncEventWithDataArgs<ServerHelper.Enum.ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetOneUploadCompleteEvent Begin...");

                // Everything runs under lockobj, so the counters and lists of
                // currentEvritraMailItem are not changed by the progress or result callbacks in
                // the middle.
                lock (lockobj)
                {
                    Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Begin : 接收 UpLoad Complete Event");
                    // Duplicate invocations caused by repeated subscriptions stop here.
                    if (e.Handle)
                    {
                        Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent End : UpLoad Complete Event已经处理过");
                        return;
                    }

                    // Replies for other pages are ignored without touching the counters.
                    if ((PageCode)e.UserState == ServerHelper.Enum.PageCode.SendCloudAttachment)
                    {
                        CommonConfigure.BefortLoginDateTime = DateTime.Now;
                        e.Handle = true;
                        Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent Run : 删除 UpLoad Complete Event");
                        // Removes one of the subscriptions made per upload thread, so
                        // subscriptions do not pile up across attachments.
                        ServerApi.BeginGetOneUploadCompleteEvent -= ServerApi_BeginGetOneUploadCompleteEvent;
                    }
                    else
                    {
                        return;
                    }

                    // The first element of AppData is expected to be the mail, as passed in slot 8
                    // of the upload parameters.
                    object[] appData = e.AppData as object[];

                    Outlook._MailItem outlookMailItem = appData[0] as Outlook._MailItem;
                    
                    // e.Param carries the same 12 values that the upload was started with, so a
                    // retry can reuse them unchanged.
                    if (e.Data != ErrorCode.Success)
                    {
                        object[] rcvData = e.Param;
                        string tempFileName = rcvData[0] as string;
                        string attachmentDisplayName = rcvData[1] as string;
                        object attObj = rcvData[2];
                        double fileSize = Convert.ToDouble(rcvData[3]);
                        Func<ParamBase, bool> saveFile = rcvData[4] as Func<ParamBase, bool>;
                        Action<ParamBase> failEvent = rcvData[5] as Action<ParamBase>;
                        Action<ParamBase> sucessEvent = rcvData[6] as Action<ParamBase>;
                        Action<ParamBase> progressEvent = rcvData[7] as Action<ParamBase>;
                        object mailitem = rcvData[8];
                        string shareFolder = rcvData[9].ToString();
                        PageCode page = (PageCode)rcvData[10];
                        DateTime validDateTime = (DateTime)rcvData[11];


                        // A retry happens only while the cached copy named by slot 0 still exists
                        // in the cache path and the task is not cancelled; otherwise the failure
                        // stays counted.
                        if (!cancleTask && File.Exists(Path.Combine(ServerHelper.LDServerApi.CachePath, tempFileName)))
                        {
                            EvritraAttachmentItem evritraAttachmentItem =
                                currentEvritraMailItem.FindEvritraAttachmentItemByName(attachmentDisplayName);

                            if (evritraAttachmentItem != null)
                            {
                                // Subtracts the bytes this attachment had already reported, so
                                // that the retry's progress is not counted twice in the mail
                                // total.
                                currentEvritraMailItem.PastUploadAttachmentAllLength -=
                                    evritraAttachmentItem.PastUploadAttachmentLength;

                                evritraAttachmentItem.UploadState = UploadStates.Begin;
                            }


                            // Takes back one failure from the count so this attachment can still
                            // be counted once its retry ends.
                            currentEvritraMailItem.UploadFailAttachmentIndex -= 1;
                            Thread uploadOneAttachmentThread = new Thread(new ParameterizedThreadStart(ThreadUploadOneAttachment));
                            // Re-registers the attachment's thread under the same key; the retry
                            // then returns without checking for completion.
                            threadDic.Add(rcvData[2], uploadOneAttachmentThread);
                            uploadOneAttachmentThread.Start(rcvData);

                            return;
                        }
                    }

                    // Completion test: for example, with 4 queued attachments, 3 successes and 1
                    // failure make 4 and end the mail, while 2 successes and 1 failure fall
                    // through to start a parked attachment.
                    if (currentEvritraMailItem.UploadFailAttachmentIndex + currentEvritraMailItem.UploadSucessAttachmentIndex ==
                        currentEvritraMailItem.UploadAttachmentCount)
                    {
                        // The last-processed record is advanced only when every attachment
                        // succeeded; the slot is released either way.
                        if (currentEvritraMailItem.UploadFailAttachmentIndex == 0)
                        {
                            Logger.Debugs("SelectAttachementsSizeUpload Run : 附件受到限制的上传方式，附件全部上传成功，邮件可以发送");
                            // A mail with no subject is recorded as an empty string rather than
                            // null.
                            if (outlookMailItem.Subject == null)
                            {
                                ThisAddIn.CurrentRecordMailModel.UploadLastMailName = "";
                            }
                            else
                            {
                                ThisAddIn.CurrentRecordMailModel.UploadLastMailName = outlookMailItem.Subject;
                            }
                            // Storing ReceivedTime moves the cutoff that the public SaveToSkyDrive
                            // uses to skip older mails.
                            ThisAddIn.CurrentRecordMailModel.UploadLastMailTime = outlookMailItem.ReceivedTime;
                            SqlHelper.UpdataRecordMail(ThisAddIn.CurrentRecordMailModel);
                        }
                        // Frees the slot and may start the next queued mail while this lock is
                        // still held.
                        RemoveThread(outlookMailItem);
                    }
                    else
                    {
                        //上传下一个附件
                        if (currentEvritraMailItem.CacheAttachmentList.Count != 0)
                        {
                            // Parked attachments start one by one in the order they were parked,
                            // one per completion, so the number of running uploads stays at or
                            // below the initial batch.
                            EvritraAttachmentItem nextEvritraAttachmentItem =
                                currentEvritraMailItem.CacheAttachmentList.First();
                            currentEvritraMailItem.CacheAttachmentList.Remove(nextEvritraAttachmentItem);

                            Action<ParamBase> progressEvent = UploadProgress;
                            Action<ParamBase> failEvent = UploadOneFail;
                            Action<ParamBase> sucessEvent = UploadOneSucess;
                            Func<ParamBase, bool> saveFile = SaveAttachment;

                            // Rebuilt with the same slot layout as in BeginUploadAllAttachment,
                            // using the values saved on the parked item.
                            object[] param = new object[12];
                            param[0] = nextEvritraAttachmentItem.AttachmentCacheSafePath;
                            param[1] = nextEvritraAttachmentItem.AttachmentDisplayName;
                            param[2] = nextEvritraAttachmentItem.OutlookAttachment;
                            param[3] = nextEvritraAttachmentItem.AttachmentLength;
                            param[4] = saveFile;
                            param[5] = failEvent;
                            param[6] = sucessEvent;
                            param[7] = progressEvent;
                            param[8] = outlookMailItem;
                            param[9] = tempShareFolder;
                            param[10] = PageCode.SendCloudAttachment;
                            param[11] = nextEvritraAttachmentItem.ValidDateTime;

                            // When cancelled, the parked attachment is dropped from the cache list
                            // without being started.
                            if (!cancleTask)
                            {
                                Thread uploadOneAttachmentThread = new Thread(new ParameterizedThreadStart(ThreadUploadOneAttachment));
                                threadDic.Add(param[2], uploadOneAttachmentThread);
                                uploadOneAttachmentThread.Start(param);
                            }
                        }
                    }
                    Logger.Debugs("ServerApi_BeginGetUpLoadCompleteEvent End : 接收 UpLoad Complete Event");
                }
                Logger.Debugs("ServerApi_BeginGetOneUploadCompleteEvent End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("ServerApi_BeginGetOneUploadCompleteEvent Ex...");
                Logger.Debugs(Ex);
            }
        }
        
        /// <summary>
        /// Save callback invoked by the server helper: writes the Outlook attachment to the cache
        /// path it supplies and reports success as a bool.
        /// </summary>
        private bool SaveAttachment(ParamBase parambase)
        {
            try
            {
                Logger.Debugs("SaveAttachment Begin...");
                SaveParam sp = parambase as SaveParam;
                bool result = false;

                // The attachment object is the one placed in slot 2 of the upload parameters.
                Outlook.Attachment att = sp.AttachmentObj as Outlook.Attachment;
                try
                {
                    // Any failure of SaveAsFile is turned into a false return instead of an
                    // exception.
                    att.SaveAsFile(sp.AttachmentCachePath);
                    result = true;
                }
                catch (Exception e)
                {
                    Logger.Debugs("SaveAttachment eeeeeee");
                    Logger.Debugs(e);
                    result = false;
                }

                Logger.Debugs("SaveAttachment End...");
                return result;
            }
            catch (Exception Ex)
            {
                Logger.Debugs("SaveAttachment Ex...");
                Logger.Debugs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Progress callback: records the bytes uploaded so far for the attachment and adds the new
        /// chunk to the mail total.
        /// </summary>
        private void UploadProgress(ParamBase parambase)
        {
            try
            {
                // Looks up by attachment object, not by name, so attachments with the same name
                // are kept apart here.
                ProgressParam pp = parambase as ProgressParam;
                EvritraAttachmentItem attachmentItem =
                    currentEvritraMailItem.FindEvritraAttachmentItemByObj(pp.AttachmentObj);

                // An unknown attachment makes this a null dereference, which the catch logs; the
                // mail total is then left unchanged.
                attachmentItem.PastUploadAttachmentLength = pp.PastUploadLength;

                // Only the total is locked, because several upload threads add to it at once.
                lock (lockobj)
                {
                    currentEvritraMailItem.PastUploadAttachmentAllLength +=
                        pp.NowUploadLength;
                }
            }
            catch (Exception Ex)
            {
                Logger.Debugs("UploadProgress Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Failure callback: counts one failed attachment and drops its thread entry. The
        /// completion handler may later take the count back when it retries.
        /// </summary>
        private void UploadOneFail(ParamBase parambase)
        {
            try
            {
                lock (lockobj)
                {
                    Logger.Debugs("UploadOneFail Begin : 附件上传失败");
                    FailParam fp = parambase as FailParam;
                    Outlook.Attachment att = fp.AttachmentObj as Outlook.Attachment;
                    // Counted even when no item with this display name is found.
                    currentEvritraMailItem.UploadFailAttachmentIndex += 1;
                    EvritraAttachmentItem attachmentItem =
                        currentEvritraMailItem.FindEvritraAttachmentItemByName(fp.AttachmentDisplayName);
                    if (attachmentItem != null)
                    {
                        attachmentItem.UploadState = UploadStates.Fail;
                    }

                    // Removing the key lets a retry Add the same attachment again without a
                    // duplicate-key exception.
                    threadDic.Remove(fp.AttachmentObj);
                    Logger.Debugs("UploadOneFail End : 附件上传失败");
                }
            }
            catch (Exception Ex)
            {
                Logger.Debugs("UploadOneFail Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Success callback: marks the attachment as done, removes it from the active list, counts
        /// the success and drops its thread entry.
        /// </summary>
        private void UploadOneSucess(ParamBase parambase)
        {
            try
            {
                lock (lockobj)
                {
                    Logger.Debugs("UploadOneSucess Begin : 附件上传成功");
                    SucessParam sp = parambase as SucessParam;
                    Outlook._MailItem parentmail = sp.MailitemObj as Outlook._MailItem;
                    string attachmentDisplayName = sp.AttachmentDisplayName;
                    EvritraAttachmentItem attachmentItem =
                        currentEvritraMailItem.FindEvritraAttachmentItemByName(sp.AttachmentDisplayName);
                    if (attachmentItem != null)
                    {
                        attachmentItem.UploadState = UploadStates.Sucess;
                        // The finished item leaves EvritraAttachmentItemList, so lookups by name
                        // no longer find it.
                        currentEvritraMailItem.RemoveEvritraAttachmentByObj(attachmentItem);
                    }
                    // Counted even when the item was not found by name, so the completion test
                    // still advances.
                    currentEvritraMailItem.UploadSucessAttachmentIndex += 1;
                    threadDic.Remove(sp.AttachmentObj);
                }
                Logger.Debugs("UploadOneSucess End : 附件上传成功");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("UploadOneSucess Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Resets the shared per-mail state before a new mail is attached. The byte totals are left
        /// alone here and set in CheckAttachmentDisplayToForm.
        /// </summary>
        private void ClearEvritraMailItem()
        {
            try
            {
                Logger.Debugs("ClearEvritraMailItem Begin...");
                // Clearing both lists drops any parked or pending attachments from the previous
                // mail.
                currentEvritraMailItem.OutlookMailItem = null;
                currentEvritraMailItem.UploadAttachmentCount = 0;
                currentEvritraMailItem.UploadFailAttachmentIndex = 0;
                currentEvritraMailItem.UploadSucessAttachmentIndex = 0;
                currentEvritraMailItem.CacheAttachmentList.Clear();
                currentEvritraMailItem.EvritraAttachmentItemList.Clear();
                Logger.Debugs("ClearEvritraMailItem End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("ClearEvritraMailItem Ex...");
                Logger.Debugs(Ex);
            }
        }

        /// <summary>
        /// Saves each attachment marked with position 1 into the cache folder under its cleaned
        /// display name and returns the sum of their sizes in bytes. Any exception outside the
        /// per-file saves returns 0.
        /// </summary>
        private long CheckAttachments(Outlook._MailItem mailitem,bool check)
        {
            try
            {
                // Accumulates only the sizes of files that were saved successfully.
                long userUsedSize = 0;
                Logger.Debugs("CheckAttachments Begin : MailItem发送邮件名称 ： " + mailitem.Subject);
                // Reverse order again so that RemoveAt does not skip entries; each removal also
                // lowers UploadAttachmentCount.
                for (int i = currentEvritraMailItem.EvritraAttachmentItemList.Count - 1; i > -1; i--)
                {
                    EvritraAttachmentItem lai = currentEvritraMailItem.EvritraAttachmentItemList[i];
                    Outlook.Attachment currentAttachment = lai.OutlookAttachment as Outlook.Attachment;
                    if (check)
                    {
                        Logger.Debugs("CheckAttachments Run : 附件大小需要检查 ");
                        // Converts bytes to megabytes; 5,242,880 bytes gives 5.0.
                        double attachmentSize = (((double)currentAttachment.Size) / 1024.00 / 1024.00);
                        // A maximum of -1 means no upper limit, replaced by Int32.MaxValue
                        // megabytes. Attachments outside the range are dropped without being
                        // saved.
                        if (attachmentSize < ThisAddIn.CurrentUserModel.MinAttchmentSize || attachmentSize > ((ThisAddIn.CurrentUserModel.MaxAttchmentSize == -1) ? Int32.MaxValue : ThisAddIn.CurrentUserModel.MaxAttchmentSize))
                        {
                            currentEvritraMailItem.EvritraAttachmentItemList.RemoveAt(i);
                            currentEvritraMailItem.UploadAttachmentCount -= 1;
                        }
                        else
                        {
                            if (lai.AttachmentPosition == 1)
                            {
                                try
                                {
                                    //创建目录
                                    Directory.CreateDirectory(ServerHelper.LDServerApi.CachePath);
                                    //处理 safeFileName
                                    string safeFileName = CommonConfigure.ExChar(currentAttachment.DisplayName);
                                    // The cache copy uses the cleaned display name, which differs
                                    // from the GUID-based name that the upload later uses.
                                    string savePath = Path.Combine(ServerHelper.LDServerApi.CachePath, safeFileName);
                                    currentAttachment.SaveAsFile(savePath);
                                    lai.AttachmentPosition = 1;
                                    // The size is added only after SaveAsFile returns, so a failed
                                    // save adds nothing.
                                    userUsedSize += currentAttachment.Size;
                                }
                                catch (Exception e)
                                {
                                    Logger.Debugs(e);
                                    // A failed save drops the attachment and lowers the count, so
                                    // it is never uploaded.
                                    currentEvritraMailItem.EvritraAttachmentItemList.RemoveAt(i);
                                    currentEvritraMailItem.UploadAttachmentCount -= 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        Logger.Debugs("CheckAttachments Run : 附件大小不需要检查 ");
                        // This unchecked branch is the one reached from
                        // CheckAttachmentDisplayToForm, which passes false.
                        if (lai.AttachmentPosition == 1)
                        {
                            try
                            {
                                //创建目录
                                Directory.CreateDirectory(ServerHelper.LDServerApi.CachePath);
                                //处理 safeFileName
                                string safeFileName = CommonConfigure.ExChar(currentAttachment.DisplayName);
                                string savePath = Path.Combine(ServerHelper.LDServerApi.CachePath, safeFileName);
                                currentAttachment.SaveAsFile(savePath);
                                lai.AttachmentPosition = 1;
                                userUsedSize += currentAttachment.Size;
                            }
                            catch (Exception e)
                            {
                                Logger.Debugs(e);
                                currentEvritraMailItem.EvritraAttachmentItemList.RemoveAt(i);
                                currentEvritraMailItem.UploadAttachmentCount -= 1;
                            }
                        }
                    }
                }
                Logger.Debugs("CheckAttachments End : MailItem发送邮件名称 ： " + mailitem.Subject);
                return userUsedSize;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Decides cheaply, before any thread is started, whether the mail has at least one
        /// attachment worth uploading. It uses the same name, length and type filters as the
        /// worker.
        /// </summary>
        private bool CheckIsUploadAttachments(Outlook._MailItem mailitem)
        {
            // The result is true only when the loop breaks on an accepted attachment; every
            // rejection sets false and continues, and an exception returns the value reached so
            // far.
            bool hasUploadAttachment = false;
            try
            {
                Logger.Debugs("CheckIsUploadAttachments Begin...");

                // check ends up false, so the megabyte size range below is not applied.
                bool check = true;
                check = false;
                List<string> htmlFileNames = CommonConfigure.GetInternalFileNames(mailitem.HTMLBody);

                // Counts down from Count to 1 because Outlook attachment indexes are 1-based.
                for (int i = mailitem.Attachments.Count; i > 0; i--)
                {
                    Outlook.Attachment att = mailitem.Attachments[i];

                    //验证附件大小
                    if (att.Size != 0)
                    {
                        bool typeInner = false;
                        //判断是否是内嵌图片
                        foreach (string htmlFileName in htmlFileNames)
                        {
                            // Matches an embedded image name from the HTML body or the fixed
                            // reminder image name.
                            if (att.DisplayName == htmlFileName || att.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg" || att.DisplayName == "提示：请在邮件正文中下载云附件(Tip：please download cloud attachment in the mail).jpg")
                            {
                                typeInner = true;
                                break;
                            }
                        }
                        //判断文件名是否过长，超过190长度限制
                        if (!typeInner)
                        {
                            // Display names of 190 characters or more disqualify the attachment,
                            // as in the worker.
                            if (att.DisplayName.Count() >= 190)
                            {
                                typeInner = true;
                            }
                        }
                        if (!typeInner)
                        {
                            //验证附件类型
                            if (ThisAddIn.CurrentUserModel.FileType && ThisAddIn.CurrentUserModel.FileFilter != "用逗号分开(例如:.doc,.xls)")
                            {
                                // Splits the filter on commas and compares each entry exactly with
                                // the dotted extension, as in the worker.
                                string[] fileTypes = ThisAddIn.CurrentUserModel.FileFilter.Split(',');
                                // Takes the text after the last dot of FileName; a name without a
                                // dot yields the whole name behind a leading dot.
                                string extension = "." + att.FileName.Split('.').Last();
                                foreach (string fileType in fileTypes)
                                {
                                    if (extension == fileType)
                                    {
                                        typeInner = true;
                                        break;
                                    }
                                }
                            }
                            if (typeInner)
                            {
                                // A filtered type only rejects this attachment; the loop continues
                                // with the others.
                                hasUploadAttachment = false;
                            }
                            else
                            {
                                
                                if (check)
                                {
                                    //验证附件大小
                                    double attachmentSize = (((double)att.Size) / 1024.00 / 1024.00);
                                    if (attachmentSize < ThisAddIn.CurrentUserModel.MinAttchmentSize || attachmentSize >
                                        ((ThisAddIn.CurrentUserModel.MaxAttchmentSize == -1) ? Int32.MaxValue : ThisAddIn.CurrentUserModel.MaxAttchmentSize))
                                    {
                                        hasUploadAttachment = false;
                                    }
                                    else
                                    {
                                        hasUploadAttachment = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // The first acceptable attachment ends the scan with true.
                                    hasUploadAttachment = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            hasUploadAttachment = false;
                        }
                    }
                    else
                    {
                        hasUploadAttachment = false;
                    }
                }

                Logger.Debugs("CheckIsUploadAttachments End...");
            }
            catch (Exception Ex)
            {
                Logger.Debugs("CheckIsUploadAttachments Ex...");
                Logger.Debugs(Ex); 
            }
            // Any exception before an acceptance returns false, which makes the caller release the
            // mail.
            return hasUploadAttachment;
        }

        /// <summary>
        /// Progress of the single mail being uploaded. It is reset by ClearEvritraMailItem and
        /// shared by the worker, the server events and the upload callbacks.
        /// </summary>
        private EvritraMailItem currentEvritraMailItem = new EvritraMailItem();
        /// <summary>
        /// Running upload threads keyed by their Outlook attachment object; the result callbacks
        /// remove entries and ClearThreadDic aborts what is left.
        /// </summary>
        private Dictionary<Object, Thread> threadDic = new Dictionary<object, Thread>();
        /// <summary>
        /// Static, so every AutoTransferMail instance serialises on the same monitor.
        /// </summary>
        internal static readonly object lockobj = new object();
        /// <summary>
        /// Checked before each upload thread is started and before a failed upload is retried.
        /// </summary>
        private bool cancleTask = false;

        public static int BeforeCount = -1;
        public static int ErrorCount = 0;
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using CommonHelper.Def;
using CommonHelper.Enum;
using ServerHelper.Def;
using ServerHelper.Enum;
using ServerHelper.JsonModel;
using ServerHelper.Structs;
namespace ServerHelper
{
    /// <summary>
    /// Service layer for sign-in, block upload, share links and drive folder operations. Every
    /// network call goes through sendRequest, so all requests share the static session cookie and
    /// the same User-Agent format.
    /// </summary>
    public class LDServerApi : EventRaiserBase, ILDServerApi
    {
        /// <summary>
        /// Backing field for Logger, created on the first read of that property; the methods of
        /// this class log through the property rather than through this field.
        /// </summary>
        ILogger logger = null;

        /// <summary>
        /// Session id taken from the X-EVRITRA-SESS-ID cookie after a login. It is static, so
        /// every LDServerApi object sends the same session once any of them has logged in.
        /// </summary>
        private static string m_strCookie;

        public static string token;

        private static LDServerApi instance;

        /// <summary>
        /// Lazily creates a business-layer logger whose category is GetType().ToString(), the
        /// runtime type's full name, so a derived class logs under its own name rather than this
        /// one.
        /// </summary>
        public ILogger Logger
        {
            get
            {
                if (logger == null)
                {
                    logger = CommonHelper.LoggerManager.Instance.Create(LayerEnum.BLL, GetType().ToString());
                }

                return logger;
            }
        }

        public static string ShareFolder = "";

        /// <summary>
        /// 本地缓存地址
        /// </summary>
        public static string CachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData\OutlookPlugin");

        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string HOST = "https://console.example/";
        /// <summary>
        /// Base address for the certification sign-in. LoginUseCertification appends
        /// "oauth/callback?source=win" with no separator, so the value is expected to end in "/".
        /// It is empty by default, so it has to be assigned before IsUseCertification is set to
        /// true.
        /// </summary>
        public static string HOSTCERTIFICATION = "";
        /// <summary>
        /// Content host for chunk hash queries, chunk uploads and commits. PutFile overwrites it
        /// with the host from the region reply before each single-stream upload; the threaded path
        /// never calls GetHostContentAddress and reads whatever value is current when each request
        /// is built.
        /// </summary>
        public static string HOST_CONTENT = "https://content.example/";
        public static bool IsUseCertification = false;

        /// <summary>
        /// 代理设置：null 为不用代理，无地址为系统代理，有地址（可带用户名密码）为指定代理。每次请求前交给 WinHttpWrapper
        /// </summary>
        public static System.Net.WebProxy WEBPROXY;

        public string HostContentUrl { get; private set; }

        /// <summary>
        /// Each read builds and returns a new LDServerApi. Event subscriptions and the upload
        /// tables below belong to the object they were made on, not to one shared instance.
        /// </summary>
        public static LDServerApi Instance
        {
            get
            {
                // The static field only holds the most recent object. Code that needs to see the
                // events it subscribed to must keep its own reference.
                instance = new LDServerApi();
                return instance;
            }
        }

        /// <summary>
        /// Version号
        /// </summary>
        private static string _OutlookPluginVersion = "LDClientWin_3.3.0.17";

        private static string _OutlookVersion = "";

        private static string _SystemVersion = "";

        /// <summary>
        /// The first User-Agent segment. A new value is used by every request built after the
        /// assignment, including requests made by upload threads that are already running, because
        /// the agent is rebuilt for each request.
        /// </summary>
        public static string OutlookPluginVersion
        {
            get { return LDServerApi._OutlookPluginVersion; }
            set { LDServerApi._OutlookPluginVersion = value; }
        }

        public static string OutlookVersion
        {
            get { return LDServerApi._OutlookVersion; }
            set { LDServerApi._OutlookVersion = value; }
        }

        public static string SystemVersion
        {
            // Built on first read and then cached. Example: "Microsoft Windows NT 6.1.7601 Service
            // Pack 1_64". Assigning "" forces it to be built again on the next read.
            get
            {
                if (_SystemVersion == "")
                {
                    _SystemVersion = Environment.OSVersion.ToString() + "_" + GetOSBit();
                }

                return LDServerApi._SystemVersion;
            }
            set { LDServerApi._SystemVersion = value; }
        }


        /// <summary>
        /// Returns the processor address width (32 or 64) from WMI. Any failure gives 32, and so
        /// does a query that returns no rows, because int.Parse("") throws.
        /// </summary>
        public static int GetOSBit()
        {
            try
            {
                string addressWidth = string.Empty;
                // The scope names only the local machine and no namespace, so the connection uses
                // the default WMI namespace, in which Win32_Processor is queried.
                ConnectionOptions mConnOption = new ConnectionOptions();
                ManagementScope mMs = new ManagementScope(@"\\localhost", mConnOption);
                // AddressWidth is the processor's address width in bits, so the values the caller
                // expects are 32 and 64.
                ObjectQuery mQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(mMs, mQuery);
                ManagementObjectCollection mObjectCollection = mSearcher.Get();

                // With several processors, the value from the last row returned is the one kept.
                foreach (ManagementObject mObject in mObjectCollection)
                {
                    addressWidth = mObject["AddressWidth"].ToString();
                }
                return int.Parse(addressWidth);
            }
            catch (Exception e)
            {
                // Written to the console rather than to Logger, because Logger is an instance
                // property and this method is static.
                Console.WriteLine(e.ToString());
                return 32;
            }
        }

        /// <summary>
        /// Error body that sendRequest parses from every response. Callers log Code and Message
        /// when the status is not 200.
        /// </summary>
        [DataContract]
        struct ErrorInfo
        {
            /// <summary>
            /// Fields behind the properties. sendRequest parses replies with JavaScriptSerializer,
            /// which fills public properties by their own names and does not read the DataMember
            /// names; the property names spell the reply keys apart from letter case.
            /// </summary>
            string type;

            [DataMember(Name = "type")]
            public string Type
            {
                set { type = value; }
                get { return type; }
            }

            int state;

            [DataMember(Name = "state")]
            public int State
            {
                set { state = value; }
                get { return state; }
            }

            string code;

            [DataMember(Name = "code")]
            public string Code
            {
                set { code = value; }
                get { return code; }
            }

            string message;

            [DataMember(Name = "message")]
            public string Message
            {
                set { message = value; }
                get { return message; }
            }


            string request_id;

            [DataMember(Name = "request_id")]
            public string Request_id
            {
                set { request_id = value; }
                get { return request_id; }
            }

            string from_path;

            [DataMember(Name = "from_path")]
            public string From_path
            {
                set { from_path = value; }
                get { return from_path; }
            }

        }

        #region 文件流、分享文件进度条

        //文件流的大小
        public const int BlockLength = 4194304;

        //分享文件大小小于4194304时进度条更新分段的大小
        public const int SendLength = 16384;

        //进度条更新的时间
        private const Double ProgressValueTime = 0.4;

        #endregion

        #region 成功Event

        /// <summary>
        /// 登录成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetLoginCompleteEvent;

        /// <summary>
        /// 上传成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUpLoadCompleteEvent;

        /// <summary>
        /// 一条上传成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetOneUploadCompleteEvent;

        /// <summary>
        /// 账号信息成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetAccountInfoCompleteEvent;

        /// <summary>
        /// 用户信息事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUserInfoCompleteEvent;

        /// <summary>
        /// 网盘信息事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetServerFunsCompleteEvent;


        /// <summary>
        /// 链接信息成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetLinkInfoCompleteEvent;

        /// <summary>
        /// 文件信息成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetTreeInfoCompleteEvent;

        /// <summary>
        /// 分享链接成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetShareLinkCompleteEvent;

        /// <summary>
        /// 验证空间成功异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetValidateFileSizeCompleteEvent;

        /// <summary>
        /// 创建文件夹异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetCreateFolderCompleteEvent;

        /// <summary>
        /// 验证重命名文件夹异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetRenameFloderCompleteEvent;

        /// <summary>
        /// 验证删除文件夹异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetDeleteFolderCompleteEvent;

        /// <summary>
        /// 验证版本号异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetVersionCompleteEvent;

        /// <summary>
        /// 验证升级异步完成事件
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUpdataDllCompleteEvent;

        /// <summary>
        /// 一条上传异步多个线程结束
        /// </summary>
        public event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetOneUploadThreadCompleteEvent;

        #endregion //成功Event


        #region 服务器上传下载
        /// <summary>
        /// Argument shapes for the BeginInvoke wrappers below. BeginInvoke runs the work on a
        /// thread-pool thread, and EndInvoke is never called, so results come back only through the
        /// completion events.
        /// </summary>
        private delegate void EvritraTask(params object[] param);

        /// <summary>
        /// Delegate shape for GetAccountInfo, GetUserInfo, GetServerFuns and GetLinkInfo, which
        /// take the page code itself instead of an object array, so their BeginInvoke takes the
        /// page code plus the two unused callback arguments.
        /// </summary>
        private delegate void EvritraPageCodeTask(PageCode pagecode);

        private delegate void EvritraNoParamTask();



        /// <summary>
        /// Number of block threads started at once for one attachment. Blocks beyond this index
        /// wait in CacheOneAttachementDic and are started one at a time as running blocks finish.
        /// </summary>
        private int MaxThreadCount = 5;

        /// <summary>
        /// Per attachment (keyed by its cache path): the block threads that have been started.
        /// </summary>
        private Dictionary<string, OneThreadAttachment> AttachmentThreadDic = new Dictionary<string, OneThreadAttachment>();

        /// <summary>
        /// Per attachment: blocks that are queued and have no thread yet.
        /// </summary>
        private Dictionary<string, CacheOneAttachment> CacheOneAttachementDic = new Dictionary<string, CacheOneAttachment>();

        /// <summary>
        /// Per attachment: upload state and returned block hashes for every block. PutFileThread
        /// reads this table to decide whether the whole file can be committed. It is also the lock
        /// under which UploadOneThread and the block threads read and change the three tables.
        /// </summary>
        private Dictionary<string, OneAttachment> OneAttachmentDic = new Dictionary<string, OneAttachment>();
        /// <summary>
        /// Thread bookkeeping for one attachment. AttachmentCount is the total number of blocks,
        /// set once when the entry is first created.
        /// </summary>
        public class OneThreadAttachment
        {
            private int attachmentCount = 0;
            /// <summary>
            /// Started block threads of one attachment. UploadOneThread and the AWAIT branch of
            /// BeginUploadThreadContent add entries, PutFileThread removes the entry of a block
            /// that ends while others are pending, and the cancel worker and
            /// ClearLinkBlockAttachment drop the whole list.
            /// </summary>
            private List<BlockThreadAttachment> threadBlockAttachmentList;

            public int AttachmentCount
            {
                set { this.attachmentCount = value; }
                get { return this.attachmentCount; }
            }
            /// <summary>
            /// The lock only covers reading or replacing the list reference. Adding, removing or
            /// indexing the returned list happens outside it.
            /// </summary>
            public List<BlockThreadAttachment> ThreadBlockAttachmentList
            {
                set
                {
                    lock (lockobj)
                    {
                        this.threadBlockAttachmentList = value;
                    }
                }
                get
                {
                    lock (lockobj)
                    {
                        return this.threadBlockAttachmentList;
                    }
                }
            }

            /// <summary>
            /// Static, so one lock object is shared by every OneThreadAttachment in the process.
            /// </summary>
            private static object lockobj = new object();
        }
        /// <summary>
        /// Queue of blocks waiting for a thread, filled by UploadOneThread for every block past the
        /// first MaxThreadCount. It shrinks by one entry each time a block finishes while others
        /// are still pending, and is dropped at once by the cancel worker and by
        /// ClearLinkBlockAttachment.
        /// </summary>
        public class CacheOneAttachment
        {
            private List<CacheBlockAttachment> cacheBlockAttachmentList;

            public List<CacheBlockAttachment> CacheBlockAttachmentList
            {
                set { this.cacheBlockAttachmentList = value; }
                get
                {
                    return this.cacheBlockAttachmentList;
                }
            }
        }
        /// <summary>
        /// One BlockAttachment per block of the attachment. All of them exist before any thread can
        /// record a result, so PutFileThread's scans always see every block of the file, whether
        /// started, queued or finished.
        /// </summary>
        public class OneAttachment
        {
            private List<BlockAttachment> blockAttachmentList;

            public List<BlockAttachment> BlockAttachmentList
            {
                set { this.blockAttachmentList = value; }
                get
                {
                    return this.blockAttachmentList;
                }
            }
        }
        /// <summary>
        /// Links a block name to the Thread uploading it. The cancel worker uses BlockThread to
        /// abort and join, and the lookup helpers match entries on the block name alone.
        /// </summary>
        public class BlockThreadAttachment
        {
            private string singleAttachmentCacheSafePath;
            private Thread blockThread;

            public string SingleAttachmentCacheSafePath
            {
                set { this.singleAttachmentCacheSafePath = value; }
                get
                {
                    return this.singleAttachmentCacheSafePath;
                }
            }
            public Thread BlockThread
            {
                set { this.blockThread = value; }
                get
                {
                    return this.blockThread;
                }
            }
        }


        /// <summary>
        /// Everything needed to start a queued block later. SingleUploadFileJsonDic is the same
        /// dictionary object the running threads of this attachment use.
        /// </summary>
        public class CacheBlockAttachment
        {
            private string attachmentCacheSafePath;
            private long attachmentSize;
            private string singleAttachmentCacheSafePath;
            private Dictionary<String, UploadFileJson> singleUploadFileJsonDic;
            /// <summary>
            /// Zero-based index of the queued block. It is put back at position 2 of the block
            /// packet when the block starts, so saveAction receives the same index it would have
            /// got had the block started at once.
            /// </summary>
            private int singleBlockIndex;
            private string attachmentDisplayName;
            private object attachmentObj;

            public string AttachmentCacheSafePath
            {
                set { this.attachmentCacheSafePath = value; }
                get { return this.attachmentCacheSafePath; }
            }
            public long AttachmentSize
            {
                set { this.attachmentSize = value; }
                get { return this.attachmentSize; }
            }
            public string SingleAttachmentCacheSafePath
            {
                set { this.singleAttachmentCacheSafePath = value; }
                get
                {
                    return this.singleAttachmentCacheSafePath;
                }
            }
            public Dictionary<String, UploadFileJson> SingleUploadFileJsonDic
            {
                set { this.singleUploadFileJsonDic = value; }
                get
                {
                    return this.singleUploadFileJsonDic;
                }
            }
            public int SingleBlockIndex
            {
                set { this.singleBlockIndex = value; }
                get
                {
                    return this.singleBlockIndex;
                }
            }
            public string AttachmentDisplayName
            {
                set { this.attachmentDisplayName = value; }
                get
                {
                    return this.attachmentDisplayName;
                }
            }
            public object AttachmentObj
            {
                set { this.attachmentObj = value; }
                get
                {
                    return this.attachmentObj;
                }
            }

        }


        /// <summary>
        /// Result of one block. The state starts as AWAIT and changes to SUCESS or FALL only after
        /// PutFileThread finishes that block. UploadIdList then holds the block hashes to commit.
        /// </summary>
        public class BlockAttachment
        {
            private string singleAttachmentCacheSafePath;
            /// <summary>
            /// Cleared and then refilled from the block's Needed_block_list when the block
            /// succeeds, so an entry reused from an earlier run of the same path holds only the
            /// latest hashes.
            /// </summary>
            private List<string> uploadIdList;
            /// <summary>
            /// Starts at AWAIT. Because UploadOneThread registers every block under the lock before
            /// any thread reaches PutFileThread's scan, a block that has not been started yet still
            /// counts as pending and keeps the finishing threads from committing early.
            /// </summary>
            private States uploadState = States.AWAIT;

            public string SingleAttachmentCacheSafePath
            {
                set { this.singleAttachmentCacheSafePath = value; }
                get
                {
                    return this.singleAttachmentCacheSafePath;
                }
            }
            public List<string> UploadIdList
            {
                set { this.uploadIdList = value; }
                get
                {
                    return this.uploadIdList;
                }
            }
            public States UploadState
            {
                set { this.uploadState = value; }
                get
                {
                    return this.uploadState;
                }
            }
        }

        /// <summary>
        /// Packs the arguments in the order UploadOneThread reads them by index. Inserting or
        /// reordering a value here needs the same change there. Runs on the caller's thread, but it
        /// only creates tables and starts threads.
        /// </summary>
        public void SendOneUploadThread(object mainParam, string attachmentCacheSafePath, Dictionary<int, string> attachmentCacheSafePathDic, string attachmentDisplayName, object attachmentObj, long attachmentSize, Func<ParamBase, bool> saveAction, Action<ParamBase> failAction, Action<ParamBase> sucessAction, Action<ParamBase> progressAction, object mailItemObj, string saveToSkyPath, PageCode pageCode, DateTime validDateTime, string strPathType, string strMode, bool bStaffOnly)
        {
            Logger.Debugs("SendOneUploadThread Begin : 初始化发送附件的多线程异步线程");
            // mainParam is kept out of this array. UploadOneThread places it first in each block
            // thread's outer packet, and it comes back to the caller as the last argument of
            // BeginGetOneUploadThreadCompleteEvent.
            var p = new object[16] { attachmentCacheSafePath, attachmentCacheSafePathDic, attachmentDisplayName, attachmentObj, attachmentSize, saveAction, failAction, sucessAction, progressAction, mailItemObj, saveToSkyPath, pageCode, validDateTime, strPathType, strMode, bStaffOnly };
            Logger.Debugs("SendOneUploadThread Run : 发送附件的多线程异步线程开始");
            // Called directly, so this returns as soon as the first batch of block threads is
            // started and the rest are queued, long before the upload ends; results arrive only
            // through the callbacks and the completion event.
            UploadOneThread(mainParam, p);
            Logger.Debugs("SendOneUploadThread End : 初始化发送附件的多线程异步线程");
        }

        /// <summary>
        /// Cancellation runs on a thread-pool thread, so the caller does not wait for the Join
        /// calls.
        /// </summary>
        public void SendCancleThreadByAttachmentCacheSafePath(string attachmentCacheSafePath)
        {
            Logger.Debugs("SendCancleThreadByAttachmentCacheSafePath Begin : 取消多线程的异步线程");
            var caller = new EvritraTask(CancleThreadByAttachmentCacheSafePath);
            // A one-element array because EvritraTask takes params object[]; the worker reads the
            // cache path back from index 0.
            var param = new object[1] { attachmentCacheSafePath };
            Logger.Debugs("SendCancleThreadByAttachmentCacheSafePath Run : 取消多线程的异步线程");
            caller.BeginInvoke(param, null, null);
            Logger.Debugs("SendCancleThreadByAttachmentCacheSafePath End : 取消多线程的异步线程");
        }


        /// <summary>
        /// Stops every started block thread of one attachment, then drops the attachment from all
        /// three tables. This makes the next upload of the same cache path start from empty state.
        /// </summary>
        private void CancleThreadByAttachmentCacheSafePath(object[] param)
        {
            string attachmentCacheSafePath = param[0] as string;

            // With no thread entry for this path, because none was started or it was already
            // cleared, this is null; reading its list in the loop then throws, the catch logs it,
            // and the two blocks after it still clear the queue and block tables.
            OneThreadAttachment oneThreadAttachment = FindAttachmentThreadDicByAllCacheSafePath(attachmentCacheSafePath);

            try
            {

                // Threads are taken from the end of the list. Each one is aborted and joined
                // before it is removed, so no aborted thread is still touching the tables when the
                // entries are cleared.
                while (oneThreadAttachment.ThreadBlockAttachmentList.Count > 0)
                {
                    // Highest index first, so RemoveAt never shifts an entry that the loop still
                    // has to visit.
                    int index = oneThreadAttachment.ThreadBlockAttachmentList.Count - 1;

                    BlockThreadAttachment blockThreadAttachment = oneThreadAttachment.ThreadBlockAttachmentList[index];
                    if (blockThreadAttachment != null)
                    {
                        // Thread.Abort raises ThreadAbortException inside the block thread. The
                        // catch blocks in the request methods set FALL, and the runtime raises the
                        // exception again at the end of each catch, so the thread still ends.
                        oneThreadAttachment.ThreadBlockAttachmentList[index].BlockThread.Abort();

                        oneThreadAttachment.ThreadBlockAttachmentList[index].BlockThread.Join();

                        GC.Collect();

                        oneThreadAttachment.ThreadBlockAttachmentList.RemoveAt(index);
                    }

                }

                // Keys.Contains on a dictionary key collection is a keyed lookup, not a scan of
                // all keys.
                if (AttachmentThreadDic.Keys.Contains(attachmentCacheSafePath))
                {
                    AttachmentThreadDic.Remove(attachmentCacheSafePath);
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("CancleThreadByAttachmentCacheSafePath AttachmentThreadDic EX...");
                Logger.Debugs(ex);
            }

            try
            {
                // The loop body removes the key on its first pass. Later passes find no key and do
                // nothing.
                for (int index = CacheOneAttachementDic.Count - 1; index >= 0; index--)
                {
                    if (CacheOneAttachementDic.Keys.Contains(attachmentCacheSafePath))
                    {
                        CacheOneAttachementDic[attachmentCacheSafePath].CacheBlockAttachmentList.Clear();
                        CacheOneAttachementDic.Remove(attachmentCacheSafePath);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("CancleThreadByAttachmentCacheSafePath CacheOneAttachementDic EX...");
                Logger.Debugs(ex);
            }

            try
            {
                // Same single-removal pattern as the queue table above: the first pass removes the
                // key, and Count only decides how many empty passes follow.
                for (int index = OneAttachmentDic.Count - 1; index >= 0; index--)
                {
                    if (OneAttachmentDic.Keys.Contains(attachmentCacheSafePath))
                    {
                        OneAttachmentDic[attachmentCacheSafePath].BlockAttachmentList.Clear();
                        OneAttachmentDic.Remove(attachmentCacheSafePath);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debugs("CancleThreadByAttachmentCacheSafePath OneAttachmentDic EX...");
                Logger.Debugs(ex);
            }

        }


        /// <summary>
        /// 一条上传(多线程)
        /// </summary>
        public void UploadOneThread(object mainParamparams, object[] param)
        {
            //根据块上传，Client异步执行每块的时候，要从Client传进去块的地址，块的大小，块的顺序，每块的BlockUriPath，块代表附件的大小

            #region 参数
            var attachmentCacheSafePath = param[0] as string;
            // Keys must be 0 to Count-1, because the loop indexes the dictionary by i. Each value
            // is a block file name relative to CachePath.
            var attachmentCacheSafePathDic = param[1] as Dictionary<int, string>;
            var attachmentDisplayName = param[2] as string;
            var attachmentObj = param[3];
            // Unboxing needs a boxed long exactly. SendOneUploadThread passes a long; a boxed int
            // placed in this slot would throw InvalidCastException.
            var attachmentSize = (long)param[4];
            var saveAction = param[5] as Func<ParamBase, bool>;
            var failAction = param[6] as Action<ParamBase>;
            var sucessAction = param[7] as Action<ParamBase>;
            var progressAction = param[8] as Action<ParamBase>;
            var mailItemObj = param[9];
            var saveToSkyPath = param[10].ToString(); //假如前面加了/  则自动变成%2F
            var pageCode = (PageCode)param[11];
            var validDateTime = (DateTime)param[12];
            string strPathType = (string)param[13];
            string strMode = (string)param[14];
            // Last of the sixteen values. The flag is forwarded untouched through every block
            // packet and reaches CreateShareLink only on the thread that finishes the attachment.
            bool bStaffOnly = (bool)param[15];
            #endregion


            // One UploadFileJson per block, keyed by block file name and shared by all threads of
            // this attachment. CommitFileHashCode's hash list is built by walking this dictionary.
            Dictionary<string, UploadFileJson> dicUploadFileJson = new Dictionary<string, UploadFileJson>();
            // Under the lock, so a block thread that finishes early still finds every block
            // registered.
            lock (OneAttachmentDic)
            for (int i = 0; i < attachmentCacheSafePathDic.Count; i++)
            {
                // Looked up on every pass but created only on the first. An entry left by an
                // earlier upload of the same path is reused with the states it holds; the cancel
                // worker and ClearLinkBlockAttachment are the methods that remove such entries.
                OneAttachment oneAttachment = FindOneAttachmentDicByCacheSafePath(attachmentCacheSafePath);
                if (oneAttachment == null)
                {
                    oneAttachment = new OneAttachment();
                    oneAttachment.BlockAttachmentList = new List<BlockAttachment>();
                    OneAttachmentDic.Add(attachmentCacheSafePath, oneAttachment);
                }

                // A block name already present in a reused entry keeps its object, including its
                // UploadState and UploadIdList.
                BlockAttachment blockAttachment = FindOneAttachmentBySingleCacheSafePath(attachmentCacheSafePathDic[i], oneAttachment);
                if (blockAttachment == null)
                {
                    blockAttachment = new BlockAttachment()
                    {
                        SingleAttachmentCacheSafePath = attachmentCacheSafePathDic[i],
                        UploadIdList = new List<string>()
                    };
                    oneAttachment.BlockAttachmentList.Add(blockAttachment);
                }

                // Add throws if two indices map to the same block file name. Block names must be
                // unique per attachment.
                dicUploadFileJson.Add(attachmentCacheSafePathDic[i], new UploadFileJson());
                // Example: twelve blocks give indices 0 to 4 a thread at once and queue indices 5
                // to 11, which start one by one as running blocks finish.
                if (i < this.MaxThreadCount)
                {
                    #region 一次启动多线程
                    // Looked up again for each of the first blocks; only block 0 finds nothing and
                    // creates the entry.
                    OneThreadAttachment oneThreadAttachment = FindAttachmentThreadDicByAllCacheSafePath(attachmentCacheSafePath);
                    if (oneThreadAttachment == null)
                    {
                        oneThreadAttachment = new OneThreadAttachment();
                        // Created only when the first block of this attachment runs.
                        oneThreadAttachment.AttachmentCount = attachmentCacheSafePathDic.Count;
                        oneThreadAttachment.ThreadBlockAttachmentList = new List<BlockThreadAttachment>();
                        AttachmentThreadDic.Add(attachmentCacheSafePath, oneThreadAttachment);
                    }

                    BlockThreadAttachment blockThreadAttachment = FindOneThreadAttachmentBySingleCacheSafePath(attachmentCacheSafePathDic[i], oneThreadAttachment);
                    if (blockThreadAttachment == null)
                    {
                        blockThreadAttachment = new BlockThreadAttachment()
                        {
                            SingleAttachmentCacheSafePath = attachmentCacheSafePathDic[i],
                            BlockThread = new Thread(BeginUploadThreadContent),
                        };
                        oneThreadAttachment.ThreadBlockAttachmentList.Add(blockThreadAttachment);
                    }

                    // Order here must match the indices read in BeginUploadThreadContent (param[0]
                    // to param[14]).
                    var paramparam = new object[15] { attachmentCacheSafePath, attachmentCacheSafePathDic[i], i, dicUploadFileJson, attachmentDisplayName, attachmentObj, attachmentSize, saveAction, failAction, sucessAction, progressAction, mailItemObj, saveToSkyPath, pageCode, validDateTime };
                    // Outer packet: caller data, the block packet, path type, link mode and
                    // staff-only flag. BeginUploadThreadContent reads it by these positions.
                    var mainparam = new object[5] { mainParamparams, paramparam, strPathType, strMode, bStaffOnly };
                    // A Thread made with new Thread is a foreground thread unless IsBackground is
                    // set, so a running upload keeps the process alive until its blocks end.
                    blockThreadAttachment.BlockThread.Start(mainparam);
                    #endregion
                }
                else
                {
                    #region 多余的线程进行缓存
                    CacheOneAttachment cacheOneAttachment = FindCacheOneAttachementDicByCacheSafePath(attachmentCacheSafePath);
                    if (cacheOneAttachment == null)
                    {
                        cacheOneAttachment = new CacheOneAttachment();
                        cacheOneAttachment.CacheBlockAttachmentList = new List<CacheBlockAttachment>();
                        CacheOneAttachementDic.Add(attachmentCacheSafePath, cacheOneAttachment);
                    }

                    CacheBlockAttachment cacheBlockAttachment = FindCacheOneAttachmentBySingleCacheSafePath(attachmentCacheSafePathDic[i], cacheOneAttachment);
                    if (cacheBlockAttachment == null)
                    {
                        // Only the attachment details and the block's own values are stored; the
                        // callbacks, mail item, folder, page code and expiry are supplied later by
                        // the thread that starts this block.
                        cacheBlockAttachment = new CacheBlockAttachment()
                        {
                            AttachmentCacheSafePath = attachmentCacheSafePath,
                            SingleAttachmentCacheSafePath = attachmentCacheSafePathDic[i],
                            AttachmentSize = attachmentSize,
                            SingleBlockIndex = i,
                            SingleUploadFileJsonDic = dicUploadFileJson,
                            AttachmentDisplayName = attachmentDisplayName,
                            AttachmentObj = attachmentObj
                        };
                        cacheOneAttachment.CacheBlockAttachmentList.Add(cacheBlockAttachment);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Thread body for one block. It copies the block to the cache, uploads it, then does one
        /// of three things: starts the next queued block when others are still pending; reports
        /// failure; or, on the last block to finish, commits the file and creates the share link.
        /// </summary>
        public void BeginUploadThreadContent(object obj)
        {
            // Passed by ref into PutFileThread and CreateShareLink, which may change it; its final
            // value is the code reported in the completion event.
            ErrorCode errorCode = ErrorCode.Success;


            // obj is the five-element outer packet built either by UploadOneThread or by the AWAIT
            // branch below; both place the caller's data at 0 and the fifteen-element block packet
            // at 1.
            object[] mainparam = obj as object[];
            var paramparams = mainparam[0] as object[];
            var param = mainparam[1] as object[];
            string strPathType = mainparam[2] as string;
            string strMode = mainparam[3] as string;
            bool bStaffOnly = (bool)mainparam[4];

            var attachmentCacheSafePath = param[0] as string;
            var singleAttachmentCachePath = param[1] as string;
            // Zero-based position of this block in the file.
            var singleBlockIndex = Convert.ToInt32(param[2]);
            // The same dictionary object for every block of this attachment, so the thread that
            // commits can collect every block's hashes from it.
            var singleUploadFileJsonDic = param[3] as Dictionary<string, UploadFileJson>;
            var attachmentDisplayName = param[4] as string;
            var attachmentObj = param[5];
            var attachmentSize = (long)param[6];
            var saveAction = param[7] as Func<ParamBase, bool>;
            var failAction = param[8] as Action<ParamBase>;
            var sucessAction = param[9] as Action<ParamBase>;
            var progressAction = param[10] as Action<ParamBase>;
            var mailItemObj = param[11];
            var saveToSkyPath = param[12].ToString(); //假如前面加了/  则自动变成%2F
            var pageCode = (PageCode)param[13];
            var validDateTime = (DateTime)param[14];

            string putFileResult = "";



            #region 上传附件

            Logger.Debugs("UploadOne Begin : 发送附件的上传 ");
            Logger.Debugs("UpLoad Begin : 发送附件的上传 ");
            // CreateDirectory does nothing when the folder already exists, so every block thread
            // can call it without checking first.
            Directory.CreateDirectory(CachePath);
            // Path.Combine returns its second argument unchanged when that argument is rooted, so
            // block names must be relative for PutFileThread to turn the full path back into its
            // table key.
            var attachmentCachePath = Path.Combine(CachePath, singleAttachmentCachePath); //保存拷贝

            // saveAction writes this block of the attachment to BlockAttachmentCachePath.
            // BlockIndex and AttachmentSize tell it which range to write.
            SaveThreadParam saveParam = new SaveThreadParam()
            {
                MailitemObj = mailItemObj,
                AttachmentObj = attachmentObj,
                BlockAttachmentCachePath = attachmentCachePath,
                BlockIndex = singleBlockIndex,
                AttachmentSize = attachmentSize
            };
            // GetHashCode only tags the log line so that lines for the same mail item and
            // attachment can be matched; it is not a stable identifier and can differ between
            // runs.
            Logger.DebugsUpload("MailItem : " + mailItemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "拷贝附件开始 块 : " + attachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
            // Runs on this block thread, at the same time as the saveAction calls of other blocks
            // of the same attachment.
            var isSaved = saveAction(saveParam);

            Logger.DebugsUpload("MailItem : " + mailItemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "拷贝附件开始 块 : " + attachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
            if (isSaved)
            {
                Logger.Debugs("UpLoad Run : 附件保存复制到本地 成功 ");

                Logger.Debugs("UpLoad Run : 附件上传到网盘开始 ");
                // Filled only on the thread whose PutFileThread call commits the file; every other
                // block thread leaves it empty.
                string strNeid = string.Empty;

                // Names shift across this call: attachmentCacheSafePath is the attachment key,
                // which PutFileThread calls attachmentCachePath, and attachmentCachePath here is
                // the full block file path, which it calls singleAttachmentCachePath.
                putFileResult = PutFileThread(attachmentCacheSafePath, attachmentCachePath, singleUploadFileJsonDic, saveToSkyPath, attachmentDisplayName, mailItemObj, attachmentObj, attachmentSize, strPathType, ref errorCode, out strNeid, progressAction);

                // AWAIT means this block is done but some other block is not. This thread hands
                // its slot to the oldest queued block and returns without firing any event. Only
                // the thread that ends the attachment reports.
                if (putFileResult == States.AWAIT.ToString())//其他块尚未完成，启动下一个缓存的块线程
                {
                    lock (OneAttachmentDic)
                    {
                        // Null or empty once every block has a thread; this thread then simply
                        // ends.
                        CacheOneAttachment cacheOneAttachment = FindCacheOneAttachementDicByCacheSafePath(attachmentCacheSafePath);

                        if (cacheOneAttachment != null && cacheOneAttachment.CacheBlockAttachmentList.Count > 0)
                        {
                            // Oldest queued block first, so blocks start in index order.
                            CacheBlockAttachment cacheBlockAttachment = cacheOneAttachment.CacheBlockAttachmentList.First();
                            cacheOneAttachment.CacheBlockAttachmentList.Remove(cacheBlockAttachment);

                            OneThreadAttachment oneThreadAttachment = FindAttachmentThreadDicByAllCacheSafePath(attachmentCacheSafePath);

                            // A fresh thread entry is added for the queued block. PutFileThread
                            // removed this finishing thread's own entry before returning AWAIT, so
                            // the list keeps counting only threads still working.
                            BlockThreadAttachment blockThreadAttachment = FindOneThreadAttachmentBySingleCacheSafePath(cacheBlockAttachment.SingleAttachmentCacheSafePath, oneThreadAttachment);
                            if (blockThreadAttachment == null)
                            {
                                blockThreadAttachment = new BlockThreadAttachment()
                                {
                                    SingleAttachmentCacheSafePath = cacheBlockAttachment.SingleAttachmentCacheSafePath,
                                    BlockThread = new Thread(BeginUploadThreadContent),
                                };
                                oneThreadAttachment.ThreadBlockAttachmentList.Add(blockThreadAttachment);
                            }

                            // Per-block values come from the queued entry; callbacks, mail item,
                            // folder, page code and expiry come from this thread's own packet,
                            // which was built from the same request.
                            var parammain = new object[15] { cacheBlockAttachment.AttachmentCacheSafePath, cacheBlockAttachment.SingleAttachmentCacheSafePath, cacheBlockAttachment.SingleBlockIndex, cacheBlockAttachment.SingleUploadFileJsonDic, cacheBlockAttachment.AttachmentDisplayName, cacheBlockAttachment.AttachmentObj, cacheBlockAttachment.AttachmentSize, saveAction, failAction, sucessAction, progressAction, mailItemObj, saveToSkyPath, pageCode, validDateTime };
                            var mainparammain = new object[5] { paramparams, parammain, strPathType, strMode, bStaffOnly };

                            // Each finished block starts at most one queued block, so the number
                            // of block threads per attachment never grows beyond the first batch,
                            // apart from the brief moment while the finishing thread is returning.
                            blockThreadAttachment.BlockThread.Start(mainparammain);
                        }
                    }
                    // No completion event on this path. The last block's thread fires it.
                    return;
                }
                else if(putFileResult == States.FALL.ToString())
                {
                    Logger.Debugs("UpLoad Run : 附件上传到网盘失败, Enter FailAction ");

                    // A ProtocolError already set is kept; every other code becomes FAIL for the
                    // report.
                    if (errorCode != ErrorCode.ProtocolError)
                    {
                        errorCode = ErrorCode.FAIL;
                    }
                    // Drops the attachment from all tables so a retry of the same path starts from
                    // empty state.
                    ClearLinkBlockAttachment(attachmentCacheSafePath);

                    FailParam failParam = new FailParam()
                    {
                        MailitemObj = mailItemObj,
                        AttachmentObj = attachmentObj,
                        AttachmentDisplayName = attachmentDisplayName,
                    };
                    // failAction runs on this block thread before the completion event further
                    // down, which then carries the failure code as well.
                    failAction(failParam);
                }
                else
                {
                    Logger.Debugs("UpLoad Run : 附件上传到网盘成功，开始获取外链 ");
                    string url = saveToSkyPath;

                    // Share path is folder plus "/" plus display name, encoded with slashes kept.
                    // Example: "/Mail" and "a b.pdf" give "/Mail/a b.pdf".
                    url = URLEncode(url + "/" + attachmentDisplayName);

                    // The link is tied to the committed file through strNeid, which the commit on
                    // this same thread has just returned.
                    string shareLinkResult = CreateShareLink(url, ref errorCode, validDateTime, strPathType, strMode, strNeid, bStaffOnly);
                    // Empty means there was no reply body at all, for instance when the send
                    // failed or CreateShareLink caught an exception.
                    if (shareLinkResult == "")
                    {
                        Logger.Debugs("UpLoad Run : 附件上传到网盘成功，获取外链失败，Enter FailAction ");

                        if (errorCode != ErrorCode.ProtocolError)
                        {
                            errorCode = ErrorCode.FAIL;
                        }
                        ClearLinkBlockAttachment(attachmentCacheSafePath);

                        FailParam failParam = new FailParam()
                        {
                            MailitemObj = mailItemObj,
                            AttachmentObj = attachmentObj,
                            AttachmentDisplayName = attachmentDisplayName,
                        };
                        failAction(failParam);
                    }
                    else
                    {
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        // The body is parsed before errorCode is checked, so a refused link's
                        // error body is parsed here as well.
                        ShareLinkJson shareLinkJson = js.Deserialize<ShareLinkJson>(shareLinkResult);
                        //添加获取文件信息的操作
                        FileContentJson fileContentJson = null;
                        string downloadurl = string.Empty;
                        // CreateShareLink returns the response body even when it fails, so a
                        // non-empty result is not enough. errorCode decides.
                        if (errorCode == ErrorCode.Success)
                        {
                            // Without a link password, the direct download address is read from
                            // the delivery metadata. With one, the share page URL is used for both
                            // download and preview.
                            if (shareLinkJson.Has_password == false)
                            {
                                // Password must be non-null for ToString. GetContentLink appends
                                // it to the query only when it is not empty.
                                fileContentJson = GetContentLink(shareLinkJson.Code, attachmentDisplayName, shareLinkJson.Password.ToString());
                                // When the metadata request gets no 200 reply, GetContentLink
                                // returns an empty object, so downloadurl is null while the
                                // success path continues.
                                downloadurl = fileContentJson.Download_url;
                                string previewurl = fileContentJson.Preview_url;
                            }
                            else
                            {
                                downloadurl = shareLinkJson.url.ToString();
                                string previewurl = shareLinkJson.url.ToString();
                            }

                            // The tables are cleared before the success callback, so a handler
                            // that starts a new upload of the same path begins from empty state.
                            ClearLinkBlockAttachment(attachmentCacheSafePath);

                            // AttachmentCacheSafePath carries the name of the block this thread
                            // handled, which is the last block to finish, not the attachment key;
                            // OutLink carries the full link reply body.
                            SucessParam sucessParam = new SucessParam()
                            {
                                MailitemObj = mailItemObj,
                                AttachmentObj = attachmentObj,
                                AttachmentDisplayName = attachmentDisplayName,
                                OutLink = shareLinkResult,
                                DownLoadLink = downloadurl,
                                AttachmentCacheSafePath = singleAttachmentCachePath,
                                AttachmentSize = attachmentSize,
                                PreviewLink = shareLinkJson.url.ToString()
                            };
                            sucessAction(sucessParam);
                        }
                        else
                        {
                            // The link reply did not come back as a success, so the report uses
                            // ProtocolError whatever CreateShareLink set.
                            errorCode = ErrorCode.ProtocolError;
                            // The completion event then carries the server's link reply instead of
                            // a block result.
                            putFileResult = shareLinkResult;
                            Logger.Debugs("UpLoad Run : 附件上传到网盘成功，获取外链失败，Enter FailAction 1");

                            FailParam failParam = new FailParam()
                            {
                                MailitemObj = mailItemObj,
                                AttachmentObj = attachmentObj,
                                AttachmentDisplayName = attachmentDisplayName,
                            };
                            failAction(failParam);
                        }
                    }
                }




            }
            else
            {
                Logger.Debugs("UpLoad Run : 附件保存复制到本地  失败");

                if (errorCode != ErrorCode.ProtocolError)
                {
                    errorCode = ErrorCode.FAIL;
                }
                ClearLinkBlockAttachment(attachmentCacheSafePath);

                FailParam failParam = new FailParam()
                {
                    MailitemObj = mailItemObj,
                    AttachmentObj = attachmentObj,
                    AttachmentDisplayName = attachmentDisplayName,
                };
                failAction(failParam);
            }

            // objs[1] holds the block result ("AWAIT", "FALL", "SUCESS", "") or, when the link was
            // refused, the link response body.
            object[] objs = new object[2] { mailItemObj, putFileResult };
            if (errorCode == ErrorCode.Success)
            {

                Logger.Debugs("UpLoad Run : 附件上传到网盘全部成功，获取外链全部成功，发送成功UpLoad Complete Event ");
            }
            else
            {
                Logger.Debugs("UpLoad Run : 附件上传到网盘全部成功，获取外链全部成功，发送成功UpLoad Complete Event ");
            }
            // Fired on this block thread, after the callback. The caller data from
            // SendOneUploadThread comes back as the last argument, so a handler can match the
            // event to its request.
            FireEvent(BeginGetOneUploadThreadCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pageCode, objs, paramparams));
            Logger.Debugs("UpLoad End : 发送附件受限制的上传 ");

            #endregion


        }


        /// <summary>
        /// Removes one attachment from the thread, queue and block tables. Called on every terminal
        /// path of an attachment so the tables do not keep finished uploads.
        /// </summary>
        private void ClearLinkBlockAttachment(string CacheAttachmentSafePath)
        {
            // The same lock as UploadOneThread and PutFileThread use, so this removal and a block
            // thread's bookkeeping never overlap.
            lock (OneAttachmentDic)
            {
                for (int index = AttachmentThreadDic.Count - 1; index >= 0; index--)
                {
                    if (AttachmentThreadDic.Keys.Contains(CacheAttachmentSafePath))
                    {
                        // The list is cleared before the entry is removed, so code still holding
                        // this OneThreadAttachment sees no threads. Unlike the cancel worker,
                        // nothing is stopped here; the threads are only forgotten.
                        AttachmentThreadDic[CacheAttachmentSafePath].ThreadBlockAttachmentList.Clear();
                        AttachmentThreadDic.Remove(CacheAttachmentSafePath);
                    }
                }

                for (int index = CacheOneAttachementDic.Count - 1; index >= 0; index--)
                {
                    if (CacheOneAttachementDic.Keys.Contains(CacheAttachmentSafePath))
                    {
                        CacheOneAttachementDic[CacheAttachmentSafePath].CacheBlockAttachmentList.Clear();
                        CacheOneAttachementDic.Remove(CacheAttachmentSafePath);
                    }
                }

                for (int index = OneAttachmentDic.Count - 1; index >= 0; index--)
                {
                    if (OneAttachmentDic.Keys.Contains(CacheAttachmentSafePath))
                    {
                        OneAttachmentDic[CacheAttachmentSafePath].BlockAttachmentList.Clear();
                        OneAttachmentDic.Remove(CacheAttachmentSafePath);
                    }
                }
            }
        }



        /// <summary>
        /// 网盘上传附件（分块传输）
        /// </summary>
        private string PutFileThread(string attachmentCachePath, string singleAttachmentCachePath, Dictionary<String, UploadFileJson> singleUploadFileJsonDic, string saveToSkyPath, string attachmentDisplayName, object mailitemObj, object attachmentObj, long attachmentAllLength, string strPathType, ref ErrorCode errorCode, out string strNeid, Action<ParamBase> progressAction = null)
        {
            Logger.Debugs("PutFileThread Begin : 联想网盘上传附件".Replace("联想", ""));

            string result = "";

            strNeid = string.Empty;

            #region 参数检查
            Logger.Debugs("PutFileThread Run : attachmentDisplayName = " + attachmentDisplayName);
            // Returns FALL before any table update; BeginUploadThreadContent then clears the whole
            // attachment and reports failure.
            if (System.IO.File.Exists(singleAttachmentCachePath) == false)
            {
                result = States.FALL.ToString();
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("PutFileThread Run : attachmentCachePath is null");
                return result;
            }
            #endregion
            #region 初始化
            FileInfo file = new FileInfo(singleAttachmentCachePath);

            // Opened before the try, so only failures after opening reach the catch that closes
            // it.
            FileStream stream = System.IO.File.OpenRead(singleAttachmentCachePath);
            BinaryReader br = new BinaryReader(stream);
            // Turns the full block path back into the relative name used as the key in
            // singleUploadFileJsonDic and OneAttachmentDic. The block must live directly under
            // CachePath for the lookup to succeed.
            string path = singleAttachmentCachePath.Replace(CachePath + Path.DirectorySeparatorChar, "");
            #endregion
            Logger.DebugsUpload("MailItem : " + mailitemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "拷贝附件上传      开始 : " + singleAttachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
            try
            {
                // A block file longer than BlockLength is read as several 4 MiB chunks, each with
                // its own hash in Needed_block_list; the commit then lists them in reading order.
                int length = LDServerApi.BlockLength;
                var buffer = new byte[length];
                UploadFileJson uploadFileJson = null;
                // The dictionary is shared by every block thread, so only the lookup is locked;
                // the value is this block's own UploadFileJson and is used without the lock
                // afterwards.
                lock (OneAttachmentDic)
                {
                    // A block name that is not a key throws KeyNotFoundException, which the catch
                    // below turns into FALL.
                    uploadFileJson = singleUploadFileJsonDic[path];
                }
                uploadFileJson.AttachmentDisplayName = attachmentDisplayName;
                // AttachmentSize here is the block file's length, so the percentages and time
                // estimates below, including those in UploadFileHashCode, are per block and not
                // for the whole attachment.
                uploadFileJson.AttachmentSize = file.Length;
                uploadFileJson.UploadFileSize = 0;
                uploadFileJson.BeginTime = DateTime.Now;
                // BeforeTime is the last moment a speed update was flagged; it starts at now, so
                // the first flag comes at least 0.4 s after the block starts.
                uploadFileJson.BeforeTime = DateTime.Now;
                uploadFileJson.SaveToSkyPath = saveToSkyPath;
                int realLength = br.Read(buffer, 0, length);

                // Trims the buffer to the bytes actually read, so the hash and the upload cover
                // only real data. length is reduced too, so later reads ask for no more than that.
                // Example: a 2097152-byte tail gives a 2097152-byte buffer.
                if (realLength < length)  //此处是为了避免下一个从流中读取数据，因为数据已经没有4M了从而读到空数据
                {
                    var bufferLastTail = new byte[realLength];  //修改buffer流的实际大小后的bufferLastTail
                    Array.Copy(buffer, 0, bufferLastTail, 0, realLength);
                    buffer = bufferLastTail;
                    length = realLength;
                }

                // One pass per chunk. Example: a 5242880-byte block reads 4194304 bytes, then
                // 1048576 (the buffer and length shrink to that), then 0, which ends the loop.
                while (realLength > 0)
                {
                    // Lowercase hex SHA-256 of the block. The server uses it to tell whether it
                    // already has these bytes.
                    uploadFileJson.Needed_block = toSha256(buffer);
                    // Taken per chunk, so the elapsed and remaining times below cover only this
                    // chunk's hash query, unlike PutFile, which measures from the start of the
                    // upload.
                    DateTime begintime = DateTime.Now;
                    // When the server lacks the chunk, GetFileHashCode replaces Needed_block with
                    // the first hash the server lists.
                    result = GetFileHashCode(uploadFileJson, ref errorCode);
                    // Added before the state check, so the list receives the server-listed hash on
                    // NOEXIST, the local hash otherwise, and also the hash of a chunk whose query
                    // failed.
                    uploadFileJson.Needed_block_list.Add(uploadFileJson.Needed_block);
                    if (uploadFileJson.CurrentStates == States.FALL)
                    {
                        Logger.Debugs("查询HashCode失败");
                        break;
                    }
                    // NOEXIST: the server lacks this block, so the bytes are sent. Otherwise the
                    // block is already stored and only progress advances.
                    if (uploadFileJson.CurrentStates == States.NOEXIST)
                    {
                        Logger.Debugs("查询HashCode成功，HashCode不存在，开始上传HashCode");
                        // On success UploadFileHashCode has already reported progress for this
                        // chunk, so this branch only advances the byte count and reads the next
                        // chunk.
                        UploadFileHashCode(uploadFileJson, buffer, attachmentDisplayName, mailitemObj, attachmentObj, ref errorCode, progressAction);
                        if (uploadFileJson.CurrentStates == States.FALL)
                        {
                            Logger.Debugs("上传HashCode失败");
                            break;
                        }
                        Logger.Debugs("上传HashCode成功，开始准备上传下一块");
                        // Counted after the send, so UploadFileHashCode saw only the bytes
                        // finished before this chunk.
                        uploadFileJson.UploadFileSize += realLength;
                        realLength = br.Read(buffer, 0, length);
                        if (realLength < length)
                        {
                            var bufferLastTail = new byte[realLength];
                            Array.Copy(buffer, 0, bufferLastTail, 0, realLength);
                            buffer = bufferLastTail;
                            length = realLength;
                        }
                    }
                    else
                    {
                        Logger.Debugs("查询HashCode成功，HashCode存在，不上传HashCode，准备上传下一块");
                        // A chunk the server already holds is marked SUCESS here; on the NOEXIST
                        // path UploadFileHashCode sets that state itself.
                        uploadFileJson.CurrentStates = States.SUCESS;
                        uploadFileJson.UploadFileSize += realLength;
                        // Percentage uploaded. Example: 4194304 of 10485760 bytes gives 40.
                        int value = (int)((((double)uploadFileJson.UploadFileSize) / ((double)uploadFileJson.AttachmentSize)) * 100);
                        DateTime endtime = DateTime.Now;
                        var yongshi = (endtime - begintime).TotalSeconds;
                        var yongshistring = yongshi.ToString("F0");
                        // Remaining seconds = elapsed × bytes left ÷ bytes done. Example: 8 s for
                        // 4194304 of 10485760 bytes gives 8 × 6291456 ÷ 4194304 = 12 s.
                        double shengyushijian = (yongshi * (uploadFileJson.AttachmentSize - uploadFileJson.UploadFileSize)) / uploadFileJson.UploadFileSize;
                        var shengyushijianstring = shengyushijian.ToString("F0");
                        // NowUploadLength is this chunk's size, captured before the next Read
                        // replaces realLength.
                        var progress = new ProgressParam
                        {
                            AttachmentDisplayName = attachmentDisplayName,
                            MailitemObj = mailitemObj,
                            AttachmentObj = attachmentObj,
                            Value = value,
                            OutTime = yongshistring,
                            RestTime = shengyushijianstring,
                            NowUploadLength = realLength,
                            PastUploadLength = uploadFileJson.UploadFileSize
                        };
                        if (progressAction != null)
                        {
                            // Example: a chunk ending 0.3 s after the last flag calls
                            // progressAction without setting IsDisplaySpeed; one ending 0.5 s
                            // after sets the flag and moves BeforeTime to now.
                            var time = endtime - uploadFileJson.BeforeTime;
                            if (time.TotalSeconds >= LDServerApi.ProgressValueTime)
                            {
                                uploadFileJson.BeforeTime = endtime;
                                progress.IsDisplaySpeed = true;
                            }
                            progressAction(progress);
                        }
                        realLength = br.Read(buffer, 0, length);
                        if (realLength < length)
                        {
                            var bufferLastTail = new byte[realLength];
                            Array.Copy(buffer, 0, bufferLastTail, 0, realLength);
                            buffer = bufferLastTail;
                            length = realLength;
                        }
                    }
                }

                // Closed before taking the lock, so the block file is no longer held open while
                // this thread waits for other blocks' bookkeeping or commits.
                stream.Close();
                br.Close();
                Logger.DebugsUpload("MailItem : " + mailitemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "拷贝附件上传     结束 : " + singleAttachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));



                // One block thread at a time, so only the last block to finish sees no AWAIT.
                lock (OneAttachmentDic)
                {
                    OneAttachment oneAttachment = FindOneAttachmentDicByCacheSafePath(attachmentCachePath);
                    BlockAttachment blockAttachment = FindOneAttachmentBySingleCacheSafePath(path, oneAttachment);
                    // Record this block's result before scanning the others, so the scan below sees
                    // it.
                    if (uploadFileJson.CurrentStates == States.SUCESS)
                    {
                        blockAttachment.UploadState = States.SUCESS;
                        blockAttachment.UploadIdList.Clear();
                        foreach (var item in uploadFileJson.Needed_block_list)
                        {
                            blockAttachment.UploadIdList.Add(item);
                        }
                    }
                    else
                    {
                        // A failed block is only recorded here. While another block is still
                        // AWAIT, this call returns AWAIT anyway, so the failure is acted on only
                        // when the last block ends.
                        blockAttachment.UploadState = States.FALL;
                    }

                    // Any block still AWAIT means another thread will finish later. This thread
                    // removes its own thread entry and leaves the commit to the last block.
                    foreach (var item in oneAttachment.BlockAttachmentList)
                    {
                        if (item.UploadState == States.AWAIT)
                        {
                            // This thread's own entry is removed so the list holds only threads
                            // still uploading, which are the threads the cancel worker aborts.
                            OneThreadAttachment oneThreadAttachment = FindAttachmentThreadDicByAllCacheSafePath(attachmentCachePath);
                            if (oneThreadAttachment != null)
                            {
                                BlockThreadAttachment blockThreadAttachment = FindOneThreadAttachmentBySingleCacheSafePath(path, oneThreadAttachment);
                                oneThreadAttachment.ThreadBlockAttachmentList.Remove(blockThreadAttachment);
                            }
                            result = States.AWAIT.ToString();
                            return result;
                        }

                    }

                    // Reached only when no block is AWAIT. A single failed block makes the whole
                    // attachment fail without a commit.
                    foreach (var item in oneAttachment.BlockAttachmentList)
                    {
                        if (item.UploadState == States.FALL)
                        {
                            result = States.FALL.ToString();
                            return result;
                        }
                    }
                }

                #region 收到所有的已上传块,提交文件片
                // Hashes are sent in the dictionary's enumeration order, and the server joins
                // blocks in the order the hashes are listed.
                List<string> allHashCode = new List<string>();
                foreach (var item in singleUploadFileJsonDic)
                {
                    foreach (var block in item.Value.Needed_block_list)
                    {
                        allHashCode.Add(block);
                    }
                }

                // The return value is not used; success is read from errorCode, and strNeid comes
                // back for the share link.
                CommitFileHashCode(attachmentAllLength, saveToSkyPath, attachmentDisplayName, allHashCode, strPathType, ref errorCode, out strNeid);
                #endregion



                if (errorCode == ErrorCode.Success)
                {
                    result = States.SUCESS.ToString();
                    return result;
                }
                else
                {
                    result = States.FALL.ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Closing a stream or reader that is already closed does not throw, so this also
                // works when the exception came after the normal close above.
                stream.Close();
                br.Close();
                errorCode = ErrorCode.FAIL;
                result = States.FALL.ToString();
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            Logger.Debugs("PutFile End : 网盘上传附件");

            return result;
        }




        /// <summary>
        /// 把 WEBPROXY 映射到 WinHttpWrapper 的代理设置
        /// </summary>
        static void ApplyWebProxy()
        {
            // Read once into a local, so the null check and the property reads below use the same
            // object even if WEBPROXY is replaced meanwhile.
            System.Net.WebProxy proxy = WEBPROXY;
            if (proxy == null)
            {
                // These are static calls, so the proxy setting belongs to WinHttpWrapper as a
                // whole rather than to one request.
                WinHttpWrapper.SetProxyType(ProxyType.ptDirect);
                WinHttpWrapper.SetProxyServer("");
                return;
            }
            System.Net.NetworkCredential credential = proxy.Credentials as System.Net.NetworkCredential;
            // Example: a proxy address on host H with an http scheme and no port gives "H:80",
            // because Uri.Port fills in the scheme's default port.
            WinHttpWrapper.SetProxyType(proxy.Address == null ? ProxyType.ptAuto : ProxyType.ptCustom);
            WinHttpWrapper.SetProxyServer(proxy.Address == null ? "" : proxy.Address.Host + ":" + proxy.Address.Port);
            // Only a NetworkCredential carries a user name and password; any other credential type
            // leaves both empty.
            WinHttpWrapper.SetProxyUser(credential == null ? "" : credential.UserName);
            WinHttpWrapper.SetProxyPassword(credential == null ? "" : credential.Password);
        }

        /// <summary>
        /// Adds the language cookie, plus the session cookie once a login has stored one, then
        /// sends. On a completed send it keeps the status, the body and the body parsed as
        /// ErrorInfo. Returns the wrapper's last error, which callers treat as success when it is
        /// 0.
        /// </summary>
        uint sendRequest(WinHttpWrapper pRequest, ref Http_Response resp)
        {

            try
            {
                ApplyWebProxy();
                // Sent on every request, including those made before any login.
                pRequest.AddRequestCookies("language", "cn");
                if (!string.IsNullOrEmpty(m_strCookie))
                {
                    pRequest.AddRequestCookies("X-EVRITRA-SESS-ID", m_strCookie);
                }

                // Cleared first, so a send that fails leaves an empty body rather than an earlier
                // value.
                resp.response = string.Empty;
                if (pRequest.SendHttpRequest())
                {
                    resp.status_code = pRequest.GetStatusCode();
                    resp.response = pRequest.GetResponseContent();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    // Every response body is parsed as ErrorInfo. A body that is not a JSON object
                    // throws here; the catch only logs it and leaves the status and body already
                    // stored.
                    resp.errorInfo = js.Deserialize<ErrorInfo>(resp.response);

                }


            }
            catch (Exception ex)
            {
                Logger.Debugs("sendRequest Ex...");
                Logger.Debugs(ex);
            }

            // The wrapper's error code is returned even when an exception was caught above, so
            // callers still combine it with status_code.
            return pRequest.GetLastError();
        }


        /// <summary>
        /// Commits a file from its block hashes in one POST. General exceptions are retried up to
        /// TryTimes times, 1.5 s apart (100 tries ≈ 150 s of waiting). Thread abort and interrupt
        /// are not retried.
        /// </summary>
        public string CommitFileHashCode(long attachmentSize, string saveToSkyPath, string attachmentDisplayName, List<string> allHashCode, string strPathType, ref ErrorCode errorCode, out string strNeid, int TryTimes = 100)
        {
            string result = "";
            strNeid = string.Empty;
            WinHttpWrapper request = null;
            try
            {
                // FAIL until the server reports the file committed.
                errorCode = ErrorCode.FAIL;
                // Requests go to the content host. An empty host is turned into an exception so it
                // takes the retry path.
                if (HOST_CONTENT == "")
                {
                    throw new Exception();
                }

                // overwrite=true replaces an existing file of the same name in the target folder.
                // bytes must be the size of the whole attachment, not of one block.
                string postString = string.Format("overwrite=true&parent_rev=&is_file_commit=true&bytes={0}&path_type={1}", attachmentSize, strPathType);

                // Log text with one hash per line, written before the request is sent.
                string hashLog = "\r\n";
                foreach (var item in allHashCode)
                {
                    // Each hash is its own hashes[] pair. Example: hashes h1 and h2 append
                    // "&hashes[]=h1&hashes[]=h2", in the order of allHashCode.
                    postString += string.Format("&hashes[]={0}", item);
                    hashLog += item.ToString() + "\r\n";
                }
                hashLog += "\r\n";
                Logger.Debugs(hashLog);

                var url = URLEncode(saveToSkyPath);
                // Folder and name are encoded separately. Example: folder "/Mail" and name "a
                // b.pdf" give a URL ending in "commit/databox/Mail/a b.pdf".
                var fileName = URLEncode(attachmentDisplayName);

                // Target is "databox" plus the encoded folder plus "/" plus the encoded file name.
                var fullUrl = HOST_CONTENT + "v2/commit_chunked_upload/commit/databox" + url + "/" + fileName;
                request = new WinHttpWrapper(fullUrl, "POST");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                request.SetPostStringData(postString);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // A non-200 reply is not retried; errorCode is still FAIL from the start of the
                // try and the result is empty.
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("CommitFileHashCode error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return string.Empty;
                }

                result = resp.response;
                if (result != "")
                {
                    var json = new JavaScriptSerializer();
                    // A reply without a metadata object, or with any result other than "success",
                    // leaves errorCode FAIL and strNeid empty.
                    metadataResponseJson metadataResponseJson = json.Deserialize<metadataResponseJson>(result);
                    // errorCode and strNeid are set only when the server reports "success", and
                    // CreateShareLink needs strNeid to link to the new file.
                    if (metadataResponseJson.metadata != null && metadataResponseJson.metadata.result == "success")
                    {
                        errorCode = ErrorCode.Success;
                        strNeid = metadataResponseJson.metadata.neid;
                    }
                    json = null;
                }


            }
            catch (System.Threading.ThreadAbortException ex)
            {
                errorCode = ErrorCode.FAIL;
                result = "";
                Logger.Debugs("CommitFileHashCode ThreadAbortException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadInterruptedException ex)
            {
                errorCode = ErrorCode.FAIL;
                result = "";
                Logger.Debugs("CommitFileHashCode ThreadInterruptedException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadStateException ex)
            {
                errorCode = ErrorCode.FAIL;
                result = "";
                Logger.Debugs("CommitFileHashCode ThreadStateException Ex...");
                Logger.Debugs(ex);
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                result = "";
                Logger.Debugs("CommitFileHashCode Ex...");
                Logger.Debugs(ex);
                // The first call plus up to TryTimes retries: with the default of 100 that is at
                // most 101 attempts, each retry adding one stack frame.
                if (TryTimes != 0)
                {
                    Thread.Sleep(1500);
                    TryTimes--;
                    result = CommitFileHashCode(attachmentSize, saveToSkyPath, attachmentDisplayName, allHashCode, strPathType, ref errorCode, out strNeid, TryTimes);
                }
            }

            return result;

        }





        /// <summary>
        /// Linear searches over the per-attachment lists and dictionaries. Each returns null when
        /// nothing matches.
        /// </summary>
        private BlockThreadAttachment FindOneThreadAttachmentBySingleCacheSafePath(string SingleCacheSafePath, OneThreadAttachment oneThreadAttachment)
        {
            // Walks the list returned by the locked getter; the walk itself runs without that
            // lock.
            foreach (var item in oneThreadAttachment.ThreadBlockAttachmentList)
            {
                if (item.SingleAttachmentCacheSafePath == SingleCacheSafePath)
                {
                    return item;
                }
            }
            return null;
        }
        private CacheBlockAttachment FindCacheOneAttachmentBySingleCacheSafePath(string SingleCacheSafePath, CacheOneAttachment cacheOneAttachment)
        {
            foreach (var item in cacheOneAttachment.CacheBlockAttachmentList)
            {
                if (item.SingleAttachmentCacheSafePath == SingleCacheSafePath)
                {
                    return item;
                }
            }
            return null;
        }
        private BlockAttachment FindOneAttachmentBySingleCacheSafePath(string SingleCacheSafePath, OneAttachment oneAttachment)
        {
            foreach (var item in oneAttachment.BlockAttachmentList)
            {
                if (item.SingleAttachmentCacheSafePath == SingleCacheSafePath)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// String == is an ordinal comparison, the same match the dictionary's default key comparer
        /// makes, so this scan finds what a keyed lookup would.
        /// </summary>
        private OneThreadAttachment FindAttachmentThreadDicByAllCacheSafePath(string AllCacheSafePath)
        {
            foreach (var item in AttachmentThreadDic)
            {
                if (item.Key == AllCacheSafePath)
                {
                    return item.Value;
                }
            }
            return null;
        }
        private CacheOneAttachment FindCacheOneAttachementDicByCacheSafePath(string AllCacheSafePath)
        {
            foreach (var item in CacheOneAttachementDic)
            {
                if (item.Key == AllCacheSafePath)
                {
                    return item.Value;
                }
            }
            return null;
        }
        private OneAttachment FindOneAttachmentDicByCacheSafePath(string AllCacheSafePath)
        {
            foreach (var item in OneAttachmentDic)
            {
                if (item.Key == AllCacheSafePath)
                {
                    return item.Value;
                }
            }
            return null;
        }


        #endregion 服务器上传下载

        #region 异步调用

        /// <summary>
        /// 异步登录
        /// </summary>
        public void SendLogin(string username, string password, PageCode pagecode, string macAddr = "")
        {
            try
            {
                Logger.Debugs("SendLogin Begin : 初始化登录的异步线程");
                EvritraTask caller = null;
                
                // Read when the login is started, so each login uses whichever mode is set at that
                // moment.
                if(IsUseCertification)
                {
                    caller = new EvritraTask(this.LoginUseCertification);
                }
                else
                {
                    caller = new EvritraTask(this.Login);
                }
                
                // macAddr is read as the uuid field only by LoginUseCertification. Login ignores
                // it.
                var param = new object[4] { username, password, pagecode, macAddr };
                Logger.Debugs("SendLogin Run : 登录的异步线程开始");
                // The worker reports through BeginGetLoginCompleteEvent on a thread-pool thread;
                // nothing comes back through this call.
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendLogin End : 初始化登录的异步线程");
            }
            catch (Exception ex)
            {
                // Only errors from creating or starting the delegate land here; errors inside the
                // worker are handled there.
                Logger.Debugs("SendLogin Ex ...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Logs in, then opens the browser on the console with the new session id, so the web page
        /// is signed in as the same user.
        /// </summary>
        public void SendLoginWEB(string username, string password, PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendLoginWEB Begin...");
                EvritraTask caller = null;

                if (IsUseCertification)
                {
                    caller = new EvritraTask(this.LoginUseCertificationWEB);
                }
                else
                {
                    caller = new EvritraTask(this.LoginWEB);
                }

                // Three elements only; neither web worker reads a uuid.
                var param = new object[3] { username, password, pagecode };
                Logger.Debugs("SendLogin Run : 登录的异步线程开始");
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendLoginWEB End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendLoginWEB Ex...");
                Logger.Debugs(ex);
            }
        }


        public void SendGetAccountInfo(PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendGetAccountInfo Begin : 初始化登录的异步线程");
                EvritraPageCodeTask caller = new EvritraPageCodeTask(this.GetAccountInfo);
                Logger.Debugs("SendGetAccountInfo Run : 登录的异步线程开始");
                // Completion arrives through BeginGetAccountInfoCompleteEvent on a thread-pool
                // thread, and only when the request succeeds or throws.
                caller.BeginInvoke(pagecode, null, null);
                Logger.Debugs("SendGetAccountInfo End : 初始化登录的异步线程");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetAccountInfo EX...");
                Logger.Debugs(ex);
            }
        }
        public void SendGetUserInfo(PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendGetUserInfo Begin : 初始化登录的异步线程");
                EvritraPageCodeTask caller = new EvritraPageCodeTask(this.GetUserInfo);
                Logger.Debugs("SendGetUserInfo Run : 登录的异步线程开始");
                // Reported through BeginGetUserInfoCompleteEvent under the same rule: no event for
                // a non-200 reply.
                caller.BeginInvoke(pagecode, null, null);
                Logger.Debugs("SendGetUserInfo End : 初始化登录的异步线程");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetUserInfo EX...");
                Logger.Debugs(ex);
            }
        }
        public void SendGetServerFuns(PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendGetServerFuns Begin : 初始化登录的异步线程");
                EvritraPageCodeTask caller = new EvritraPageCodeTask(this.GetServerFuns);
                Logger.Debugs("SendGetServerFuns Run : 登录的异步线程开始");
                // Reported through BeginGetServerFunsCompleteEvent under the same rule: no event
                // for a non-200 reply.
                caller.BeginInvoke(pagecode, null, null);
                Logger.Debugs("SendGetServerFuns End : 初始化登录的异步线程");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetServerFuns EX...");
                Logger.Debugs(ex);
            }
        }
        public void SendGetLinkInfo(PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendGetLinkrInfo Begin : 初始化登录的异步线程");
                EvritraPageCodeTask caller = new EvritraPageCodeTask(this.GetLinkInfo);
                Logger.Debugs("SendGetLinkrInfo Run : 登录的异步线程开始");
                // Reported through BeginGetLinkInfoCompleteEvent with the raw configuration reply.
                caller.BeginInvoke(pagecode, null, null);
                Logger.Debugs("SendGetLinkrInfo End : 初始化登录的异步线程");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetLinkrInfo EX...");
                Logger.Debugs(ex);
            }
        }





        /// <summary>
        /// 获取收藏夹文件树
        /// </summary>
        public void SendGetFavoriteTreeInfo(object obj, PageCode pagecode)
        {
            try
            {
                EvritraTask caller = new EvritraTask(this.GetFavoriteTreeInfo);
                // obj is returned unchanged as the second element of the event data, so a handler
                // can tell which request the tree belongs to.
                var param = new object[2] { obj, pagecode };
                caller.BeginInvoke(param, null, null);
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetFavoriteTreeInfo EX ...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// 获取网盘文件树
        /// </summary>
        public void SendGetTreeInfo(object obj, string filedir, string content_type, PageCode pagecode, string pathtype = "self")
        {
            try
            {
                Logger.Debugs("SendGetTreeInfo Begin");
                EvritraTask caller = new EvritraTask(this.GetTreeInfo);
                // GetTreeInfo reads these by position: token, folder, content type, page code,
                // path type.
                var param = new object[5] { obj, filedir, content_type, pagecode, pathtype };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendGetTreeInfo End");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetTreeInfo EX ...");
                Logger.Debugs(ex);
            }
        }


        /// <summary>
        /// shareParaOutlookSendShareLink 中 使用
        /// </summary>
        public void SendGetShareInfo(string parentFolderDir, string Filedir, string neid, bool is_dir, PageCode pagecode, DateTime validDateTime, string strPathType, string strMode, bool bStaffOnly, object sender = null)
        {
            try
            {
                Logger.Debugs("SendGetShareInfo Begin : 获取分享的异步线程");
                EvritraTask caller = new EvritraTask(this.GetShareInfo);
                Logger.Debugs("SendGetShareInfo Run : 获取分享的线程开始");
                // Order must match the indices read in GetShareInfo; neid is at 8 and the staff
                // flag at 9.
                var param = new object[10] { parentFolderDir, Filedir, is_dir, pagecode, sender, validDateTime, strPathType, strMode, neid, bStaffOnly };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendGetShareInfo End : 获取分享的异步线程");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetShareInfo EX ...");
                Logger.Debugs(ex);
            }
        }



        /// <summary>
        /// 验证网盘空间不足
        /// </summary>
        public void SendValidateFileSize(string saveToSkyPath, string fileSize, PageCode pagecode, object obj)
        {
            try
            {
                Logger.Debugs("SendValidateFileSize Begin : 验证文件大小的异步线程");
                EvritraTask caller = new EvritraTask(this.ValidateFileSize);
                Logger.Debugs("SendValidateFileSize Run : 验证文件大小的线程开始");
                // fileSize is a string and goes into the query exactly as given.
                var param = new object[4] { saveToSkyPath, fileSize, pagecode, obj };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendValidateFileSize End : 验证文件大小的异步线程");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendValidateFileSize EX ...");
                Logger.Debugs(ex);
            }
        }
        public void SendCreateFolder(string folderpath, string strPathType, PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendCreateFolder Begin...");
                EvritraTask caller = new EvritraTask(this.CreateFolder);
                // Worker order is path, page code, path type, which differs from this method's
                // parameter order.
                var param = new object[3] { folderpath, pagecode, strPathType };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendCreateFolder End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendCreateFolder Ex...");
                Logger.Debugs(ex);
            }
        }



        public void SendRenameFolder(string fromfolderpath, string strPathType, string tofolderpath, PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendRenameFolder Begin...");
                EvritraTask caller = new EvritraTask(this.RenameFolder);
                // Worker order is source, target, page code, path type, unlike the parameter list,
                // where the path type comes second.
                var param = new object[4] { fromfolderpath, tofolderpath, pagecode, strPathType };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendRenameFolder End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendRenameFolder Ex...");
                Logger.Debugs(ex);
            }
        }
        public void SendDeleteFolder(string deletepath, string strPathType, PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendDeleteFolder Begin...");
                EvritraTask caller = new EvritraTask(this.DeleteFolder);
                // Worker order is path, page code, path type, unlike the parameter list.
                var param = new object[3] { deletepath, pagecode, strPathType };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendDeleteFolder End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendDeleteFolder Ex...");
                Logger.Debugs(ex);
            }
        }



        public void SendUpLoad(List<string> pathList, List<object> attachmentList, Func<ParamBase, bool> saveAttachmentAction, Action<ParamBase> failAction, Action<ParamBase> sucessAction, Action<ParamBase> progressAction, object mailitemObj, string saveToSkyPath, PageCode pagecode)
        {
        }


        /// <summary>
        /// Runs the whole single-stream upload on the caller's thread. It returns only after
        /// upload, commit and share link are done.
        /// </summary>
        public void SendOneUpLoad(string attachmentCacheSafePath, string attachmentDisplayName, object attachmentObj, long attachmentSize, Func<ParamBase, bool> saveAction, Action<ParamBase> failAction, Action<ParamBase> sucessAction, Action<ParamBase> progressAction, object mailItemObj, string saveToSkyPath, PageCode pageCode, DateTime validDateTime, string strPathType, string strMode, bool bStaffOnly, bool isCreateLink = true)
        {
            Logger.Debugs("SendOnUpload Begin : 初始化发送附件的异步线程");
            // Order must match the indices read in UploadOne; isCreateLink sits at 12, before the
            // path type.
            var p = new object[16] { attachmentCacheSafePath, attachmentDisplayName, attachmentObj, attachmentSize, saveAction, failAction, sucessAction, progressAction, mailItemObj, saveToSkyPath, pageCode, validDateTime, isCreateLink, strPathType, strMode, bStaffOnly };
            Logger.Debugs("SendOnUpload Run : 发送附件的异步线程开始");
            UploadOne(p);
            Logger.Debugs("SendOnUpload End : 初始化发送附件的异步线程");
        }


        /// <summary>
        /// 更新
        /// </summary>
        public void SendGetVersion(string downUrl, PageCode pagecode)
        {
            try
            {
                Logger.Debugs("SendGetVersion Begin...");
                EvritraTask caller = new EvritraTask(this.GetVersion);
                // The URL is fetched as given; the worker writes the reply to Version.json.
                var param = new Object[2] { downUrl, pagecode };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendGetVersion End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetVersion Ex...");
                Logger.Debugs(ex);
            }
        }

        #endregion 异步调用

        #region 异步方法
        /// <summary>
        /// Inserted right after HOST, which ends in "/", giving paths such as HOST +
        /// "v2/user/login".
        /// </summary>
        private const string VERSION = "v2";

        /// <summary>
        /// 文件最大值
        /// </summary>
        public const int FileMaxLength = 1024 * 1024 * 24;
        /// <summary>
        /// 登陆
        /// </summary>
        private void Login(params object[] param)
        {
            var username = param[0] as string;

            var password = param[1] as string;

            var pagecode = (PageCode)param[2];

            Logger.Debugs("Login Begin : 验证网盘账号登录");
            string result = "";
            var errorCode = ErrorCode.Success;
            try
            {
                string postString = "";
                // '@' picks the email form, anything else the mobile form. Both values go through
                // Uri.EscapeDataString, so "a@b" is sent as "email:a%40b".
                if (username.Contains(@"@")) postString = string.Format("user_slug=email:{0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));
                else postString = string.Format("user_slug=mobile:{0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));
                string fullUrl = HOST + VERSION + "/user/login";
                var request = new WinHttpWrapper(fullUrl, "POST");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                request.SetPostStringData(postString);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // Both a zero wrapper error and status 200 are needed; only then is the session id
                // read from the reply cookies.
                if (dwError == 0 && resp.status_code == 200)
                {
                    // Stored before the event fires, so handlers can make authenticated calls at
                    // once.
                    m_strCookie = request.GetResponseCookie("X-EVRITRA-SESS-ID");
                    result = resp.response;
                }
                else
                {
                    // A refusal that the server answers with its error body reaches the caller as
                    // LoginFail with that body; a server that cannot be reached stays FAIL.
                    errorCode = ErrorCode.FAIL;
                    if (!string.IsNullOrEmpty(resp.errorInfo.Message))
                    {
                        errorCode = ErrorCode.LoginFail;
                        result = resp.response;
                    }
                    else
                    {
                        result = string.Empty;
                    }
                    Logger.Debugs(string.Format("Login error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                }
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("Login EX...");
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            // No path returns early, so the login event fires for success, refusal and exceptions
            // alike.
            FireEvent(BeginGetLoginCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
            Logger.Debugs("Login End : 验证网盘账号登录");
        }

        /// <summary>
        /// Fires no event; the only visible result is the browser it opens, or nothing when the
        /// login is refused.
        /// </summary>
        private void LoginWEB(params object[] param)
        {

            var username = param[0] as string;

            var password = param[1] as string;

            var pagecode = (PageCode)param[2];

            try
            {
                Logger.Debugs("LoginWEB Begin...");

                string postString = "";

                if (username.Contains(@"@")) postString = string.Format("user_slug=email:{0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));
                else postString = string.Format("user_slug=mobile:{0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));

                string fullUrl = HOST + VERSION + "/user/login";

                var request = new WinHttpWrapper(fullUrl, "POST");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                request.SetPostStringData(postString);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError == 0 && resp.status_code == 200)
                {
                    m_strCookie = request.GetResponseCookie("X-EVRITRA-SESS-ID");
                }
                else
                {
                    string result = string.Empty;
                    Logger.Debugs(string.Format("LoginWEB error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    // Returns without opening any page and without an event.
                    return;
                }


                // HOST must end in "/", because "index/api_login/" is appended to it directly,
                // followed by the session id.
                string loginUrl = string.Format("{0}index/api_login/{1}", HOST, m_strCookie);
                // Process.Start with a URL opens it in the default browser.
                Process.Start(loginUrl);

                Logger.Debugs("LoginWEB End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("LoginWEB EX...");
                Logger.Debugs(ex);
                // Any exception still opens the plain sign-in page so the user can log in by hand.
                Process.Start("https://console.example/user/signin");
            }
        }

        private void LoginUseCertification(params object[] param)
        {


            var username = param[0] as string;

            var password = param[1] as string;

            var pagecode = (PageCode)param[2];

            // The fourth element comes from SendLogin's macAddr; it goes into the form as given,
            // without escaping.
            string uuid = param[3] as string;

            Logger.Debugs("LoginUseCertification Begin : 验证网盘账号登录");
            string result = "";
            var errorCode = ErrorCode.Success;
            try
            {
                string postString = "";
                if (username.Contains(@"@")) postString = string.Format("username={0}&password={1}&uuid={2}", Uri.EscapeDataString(username), Uri.EscapeDataString(password), uuid);
                else postString = string.Format("username={0}&password={1}&uuid={2}", Uri.EscapeDataString(username), Uri.EscapeDataString(password), uuid);

                string fullUrl = HOSTCERTIFICATION + "oauth/callback?source=win";

                var request = new WinHttpWrapper(fullUrl, "POST");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                request.SetPostStringData(postString);

                Http_Response resp = new Http_Response();
                // The wrapper's error and status code are not checked here; the body's Code alone
                // decides success.
                sendRequest(request, ref resp);
                result = resp.response;

                
                JavaScriptSerializer json = new JavaScriptSerializer();
                CertificationErrorJson certificationErrorJson = json.Deserialize<CertificationErrorJson>(result);

                // An empty Code in the certification response means success. Any other code
                // returns early, and no login event fires.
                if (certificationErrorJson.Code == "")
                {
                    m_strCookie = request.GetResponseCookie("X-EVRITRA-SESS-ID");
                }
                else
                {
                    errorCode = ErrorCode.CertificationErrorJsonFail;
                    Logger.Debugs("LoginUseCertification error");
                    return;
                }

                

            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("LoginUseCertification EX...");
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            // Reached on success and after exceptions; the refusal branch above returns before it.
            FireEvent(BeginGetLoginCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
            Logger.Debugs("LoginUseCertification End : 验证网盘账号登录");
        }

        private void LoginUseCertificationWEB(params object[] param)
        {
            try
            {
                Logger.Debugs("LoginUseCertificationWEB Begin...");

                var username = param[0] as string;

                var password = param[1] as string;

                var pagecode = (PageCode)param[2];

                string result = "";
                var errorCode = ErrorCode.Success;
                try
                {
                    string postString = "";
                    if (username.Contains(@"@")) postString = string.Format("username={0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));
                    else postString = string.Format("username={0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));

                    string fullUrl = HOSTCERTIFICATION + "oauth/callback?source=win";

                    var request = new WinHttpWrapper(fullUrl, "POST");
                    request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                    request.SetPostStringData(postString);

                    Http_Response resp = new Http_Response();
                    sendRequest(request, ref resp);

                    JavaScriptSerializer json = new JavaScriptSerializer();
                    CertificationErrorJson certificationErrorJson = json.Deserialize<CertificationErrorJson>(resp.response);

                    if (certificationErrorJson.Code == "")
                    {
                        m_strCookie = request.GetResponseCookie("X-EVRITRA-SESS-ID");
                        result = resp.response;
                    }
                    else
                    {
                        errorCode = ErrorCode.CertificationErrorJsonFail;
                        Logger.Debugs("LoginUseCertificationWEB error");
                        return;
                    }
                    // HOSTCERTIFICATION is followed by "/", so a host already ending in "/" gives
                    // a double slash.
                    string loginUrl = string.Format("{0}/index/api_login/{1}", HOSTCERTIFICATION, m_strCookie);
                    Process.Start(loginUrl);
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.FAIL;
                    Logger.Debugs("LoginUseCertificationWEB EX...");
                    Logger.Debugs(errorCode.ToString());
                    Logger.Debugs(ex);
                    Process.Start("https://console.example/user/signin");
                }

                
            }
            catch (Exception ex)
            {
                Logger.Debugs("LoginUseCertificationWEB Ex...");
                Logger.Debugs(ex);
                Process.Start("https://console.example/user/signin");
            }
        }

        /// <summary>
        /// 一条上传
        /// </summary>
        public void UploadOne(params object[] param)
        {
            ErrorCode errorCode = ErrorCode.Success;

            #region 参数检查
            // A name relative to CachePath; the success callback and the completion event hand
            // this relative name back.
            var attachmentCachePath = param[0] as string;
            var attachmentDisplayName = param[1] as string;
            var attachmentObj = param[2];
            // Unboxing needs a boxed long, as in the threaded path.
            var attachmentSize = (long)param[3];
            var saveAction = param[4] as Func<ParamBase, bool>;
            var failAction = param[5] as Action<ParamBase>;
            var sucessAction = param[6] as Action<ParamBase>;
            var progressAction = param[7] as Action<ParamBase>;
            var mailItemObj = param[8];
            var saveToSkyPath = param[9].ToString(); //假如前面加了/  则自动变成%2F
            var pageCode = (PageCode)param[10];
            var validDateTime = (DateTime)param[11];
            string putFileResult = "";
            // Convert.ToBoolean accepts a boxed bool and also the strings "True" and "False".
            bool isCreateLink = Convert.ToBoolean(param[12]);

            string strPathType = (string)param[13];
            string strMode = (string)param[14];
            bool bStaffOnly = (bool)param[15];
            #endregion

            #region 上传附件

            Logger.Debugs("UploadOne Begin : 发送附件的上传 ");
            Logger.Debugs("UpLoad Begin : 发送附件的上传 ");
            Directory.CreateDirectory(CachePath);
            // The argument is a name relative to CachePath; the copy is written under CachePath.
            var attachmentCacheSafePath = Path.Combine(CachePath, attachmentCachePath); //保存拷贝
            // Unlike the threaded path's SaveThreadParam, no block index or size is passed, only
            // the target path for the copy.
            SaveParam saveParam = new SaveParam()
            {
                MailitemObj = mailItemObj,
                AttachmentObj = attachmentObj,
                AttachmentCachePath = attachmentCacheSafePath
            };
            Logger.DebugsUploadLittle("MailItem : " + mailItemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "附件开始 块 : " + attachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
            // Runs on the caller's thread, since SendOneUpLoad calls UploadOne directly.
            var isSaved = saveAction(saveParam);
            Logger.DebugsUploadLittle("MailItem : " + mailItemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "附件开始 块 : " + attachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
            if (isSaved)
            {
                Logger.Debugs("UpLoad Run : 附件保存复制到本地 成功 ");
                Logger.Debugs("UpLoad Run : 附件上传到网盘开始 ");
                string strNeid = string.Empty;
                // @saveToSkyPath is the same variable; the @ prefix only marks an identifier and
                // changes nothing. PutFile fetches the content host before sending any chunk.
                putFileResult = PutFile(attachmentCacheSafePath, @saveToSkyPath, attachmentDisplayName, mailItemObj, attachmentObj, strPathType, ref errorCode, out strNeid, progressAction); //上传到服务器
                // PutFile returns the literal "sucess" only after a successful commit. Every other
                // value counts as failure.
                if (putFileResult != "sucess")
                {
                    Logger.Debugs("UpLoad Run : 附件上传到网盘失败, Enter FailAction ");
                    if (errorCode != ErrorCode.ProtocolError)
                    {
                        errorCode = ErrorCode.FAIL;
                    }
                    ParamBase failParam = new FailParam()
                    {
                        MailitemObj = mailItemObj,
                        AttachmentObj = attachmentObj,
                        AttachmentDisplayName = attachmentDisplayName,
                    };
                    failAction(failParam);
                }
                else
                {
                    if (isCreateLink)
                    {
                        Logger.Debugs("UpLoad Run : 附件上传到网盘成功，开始获取外链 ");
                        string url = saveToSkyPath;

                        url = URLEncode(url + "/" + attachmentDisplayName);

                        // The link is tied to the uploaded file through the strNeid that PutFile's
                        // commit returned.
                        string shareLinkResult = CreateShareLink(url, ref errorCode, validDateTime, strPathType, strMode, strNeid, bStaffOnly);
                        if (shareLinkResult == "")
                        {
                            if (errorCode != ErrorCode.ProtocolError)
                            {
                                errorCode = ErrorCode.FAIL;
                            }
                            Logger.Debugs("UpLoad Run : 附件上传到网盘成功，获取外链失败，Enter FailAction ");
                            FailParam failParam = new FailParam()
                            {
                                MailitemObj = mailItemObj,
                                AttachmentObj = attachmentObj,
                                AttachmentDisplayName = attachmentDisplayName,
                            };
                            failAction(failParam);
                        }
                        else
                        {
                            JavaScriptSerializer js = new JavaScriptSerializer();
                            ShareLinkJson shareLinkJson = js.Deserialize<ShareLinkJson>(shareLinkResult);
                            //添加获取文件信息的操作
                            FileContentJson fileContentJson = null;
                            string downloadurl = string.Empty;
                            // A non-empty body with a failing errorCode goes to the else branch
                            // and is reported as ProtocolError, as in the threaded path.
                            if (errorCode == ErrorCode.Success)
                            {
                                if (shareLinkJson.Has_password == false)
                                {
                                    fileContentJson = GetContentLink(shareLinkJson.Code, attachmentDisplayName, shareLinkJson.Password.ToString());
                                    downloadurl = fileContentJson.Download_url;
                                    string previewurl = fileContentJson.Preview_url;
                                }
                                else
                                {
                                    downloadurl = shareLinkJson.url.ToString();
                                    string previewurl = shareLinkJson.url.ToString();
                                }
                                SucessParam sucessParam = new SucessParam()
                                {
                                    MailitemObj = mailItemObj,
                                    AttachmentObj = attachmentObj,
                                    AttachmentDisplayName = attachmentDisplayName,
                                    OutLink = shareLinkResult,
                                    DownLoadLink = downloadurl,
                                    AttachmentCacheSafePath = attachmentCachePath,
                                    AttachmentSize = attachmentSize,
                                    PreviewLink = shareLinkJson.url
                                };
                                sucessAction(sucessParam);
                            }
                            else
                            {
                                errorCode = ErrorCode.ProtocolError;
                                putFileResult = shareLinkResult;
                                Logger.Debugs("UpLoad Run : 附件上传到网盘成功，获取外链失败，Enter FailAction 1");
                                FailParam failParam = new FailParam()
                                {
                                    MailitemObj = mailItemObj,
                                    AttachmentObj = attachmentObj,
                                    AttachmentDisplayName = attachmentDisplayName,
                                };
                                failAction(failParam);
                            }
                        }
                    }
                    else
                    {
                        // With isCreateLink false, success is reported with empty link fields.
                        SucessParam sucessParam = new SucessParam()
                        {
                            MailitemObj = mailItemObj,
                            AttachmentObj = attachmentObj,
                            AttachmentDisplayName = attachmentDisplayName,
                            OutLink = "",
                            DownLoadLink = "",
                            AttachmentCacheSafePath = attachmentCachePath,
                            AttachmentSize = attachmentSize,
                            PreviewLink = ""
                        };
                        sucessAction(sucessParam);
                    }
                }
            }
            else
            {
                Logger.Debugs("UpLoad Run : 附件保存复制到本地  失败");
                if (errorCode != ErrorCode.ProtocolError)
                {
                    errorCode = ErrorCode.FAIL;
                }
                FailParam failParam = new FailParam()
                {
                    MailitemObj = mailItemObj,
                    AttachmentObj = attachmentObj,
                    AttachmentDisplayName = attachmentDisplayName,
                };
                failAction(failParam);
            }
            // The event data pairs the mail item with PutFile's result, or with the link reply
            // body when the link was refused.
            object[] objs = new object[2] { mailItemObj, putFileResult };
            if (errorCode == ErrorCode.Success)
            {

                Logger.Debugs("UpLoad Run : 附件上传到网盘全部成功，获取外链全部成功，发送成功UpLoad Complete Event ");
            }
            else
            {
                Logger.Debugs("UpLoad Run : 附件上传到网盘全部成功，获取外链不全部成功，发送失败UpLoad Complete Event ");
            }

            // The whole sixteen-element argument array is passed back as the last argument, so
            // handlers can read every input of the request.
            FireEvent(BeginGetOneUploadCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pageCode, objs, param));
            Logger.Debugs("UpLoad End : 发送附件受限制的上传 ");

            #endregion
        }

        /// <summary>
        /// 工具函数
        /// </summary>
        private bool IsDocument(string attachmentDisplayName, out string type)
        {
            string[] dot = attachmentDisplayName.Split('.');
            type = "";
            if (dot.Count() != 0)
                type = dot[dot.Count() - 1].ToLower();

            if (type == "doc" || type == "xls" || type == "ppt" || type == "pdf" || type == "xlsx" || type == "docx" || type == "pptx")
                return true;
            else
                return false;
        }

        private bool IsPicture(string attachmentDisplayName, out string type)
        {
            string[] dot = attachmentDisplayName.Split('.');
            type = "";
            if (dot.Count() != 0)
                type = dot[dot.Count() - 1].ToLower();

            if (type == "jpg" || type == "png" || type == "gif" || type == "jpeg")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds a preview address. Documents go through the wopi path on the content host with
        /// the extension as mimetype; other files get the thumbnail page on the console host. The
        /// delivery_token parameter is left empty.
        /// </summary>
        private string GetPreviewDoc(string deliveryCode, string type, bool isdoc = true)
        {
            #region 获取网盘上传附件的分享链接
            Logger.Debugs("CreateShareLink Begin : 获取网盘上传附件的分享链接");
            string result = "";
            try
            {
                if (isdoc)
                {
                    result = HOST_CONTENT + VERSION + "/wopi/delivery/{0}/?mimetype=.{1}&delivery_token=";
                    result = string.Format(result, deliveryCode, type);
                }
                else
                {
                    result = HOST + "thumbs.html?delivery_code=" + deliveryCode + "&fromoutlook=true";
                }

            }
            catch (Exception ex)
            {
                result = "";
                Logger.Debugs(ex);
            }
            Logger.Debugs("CreateShareLink End : 获取网盘上传附件的分享链接");
            #endregion
            return result;
        }

        /// <summary>
        /// Returns a 64-character lowercase hex string, two digits per hash byte.
        /// </summary>
        private string toSha256(byte[] data)
        {
            string result = "";
            // A new SHA256Managed per call, so concurrent block threads never share a hash object.
            SHA256Managed sha = new SHA256Managed();
            byte[] hash = sha.ComputeHash(data);
            // Each byte becomes two lowercase hex digits, for example 10 becomes "0a"; 32 hash
            // bytes give 64 characters.
            for (int i = 0; i < hash.Count(); i++) result += string.Format("{0:x2}", hash[i]);



            return result;
        }

        /// <summary>
        /// UTF-8 URL encoding that keeps the path readable. HttpUtility writes lowercase hex, so
        /// "%2f" puts slashes back, and '+' becomes a literal space. Example: "/a b/c" gives "/a
        /// b/c" and "/x?y" gives "/x%3fy".
        /// </summary>
        private string URLEncode(string param)
        {
            string result = "";

            result = System.Web.HttpUtility.UrlEncode(param, Encoding.UTF8);
            // A literal '+' in the input is encoded as "%2b" first, so only spaces turn into '+'
            // and then back into spaces.
            result = result.Replace("%2f", "/").Replace("+", " ");

            return result;
        }

        /// <summary>
        /// 网盘上传附件（分块传输）
        /// </summary>
        private string PutFile(string attachmentCachePath, string saveToSkyPath, string attachmentDisplayName, object mailitemObj, object attachmentObj, string strPathType, ref ErrorCode errorCode, out string strNeid, Action<ParamBase> progressAction = null)
        {
            Logger.Debugs("PutFile Begin : 网盘上传附件");
            string result = "";
            strNeid = string.Empty;

            #region 参数检查
            Logger.Debugs("PutFile Run : attachmentDisplayName = " + attachmentDisplayName);
            // An empty or missing path returns "", which UploadOne treats as failure like any
            // value other than "sucess".
            if (String.IsNullOrEmpty(attachmentCachePath) || File.Exists(attachmentCachePath) == false)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("PutFile Run : attachmentCachePath is null");
                return "";
            }
            #endregion
            #region 初始化

            Logger.DebugsUploadLittle("MailItem : " + mailitemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "附件上传      开始 : " + attachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));

            // Asks the console for the content host before each upload. The static HOST_CONTENT is
            // overwritten, so later block and commit calls from any thread use this host.
            string temphost = GetHostContentAddress();
            // "" means the region request failed or threw, and the upload stops before any chunk
            // is read.
            if (temphost == "")
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(" GetHostContentAddress: hostcontent is null");
                return "";
            }

            HOST_CONTENT = temphost;
            Logger.Debugs(" GetHostContentAddress: hostcontent is " + temphost);

            FileInfo file = new FileInfo(attachmentCachePath);

            FileStream stream = System.IO.File.OpenRead(attachmentCachePath);
            BinaryReader br = new BinaryReader(stream);
            #endregion
            try
            {
                int length = LDServerApi.BlockLength;
                var buffer = new byte[length];
                // AttachmentSize is the whole file here, so progress runs from 0 to 100 over the
                // attachment, unlike the per-block values in PutFileThread.
                var uploadFileJson = new UploadFileJson()
                {
                    AttachmentDisplayName = attachmentDisplayName,
                    AttachmentSize = file.Length,
                    UploadFileSize = 0,
                    BeginTime = DateTime.Now,
                    BeforeTime = DateTime.Now,
                    SaveToSkyPath = saveToSkyPath
                };
                int realLength = br.Read(buffer, 0, length);

                if (realLength < length)  //此处是为了避免下一个从流中读取数据，因为数据已经没有4M了从而读到空数据
                {
                    var bufferLastTail = new byte[realLength];  //修改buffer流的实际大小后的bufferLastTail
                    Array.Copy(buffer, 0, bufferLastTail, 0, realLength);
                    buffer = bufferLastTail;
                    length = realLength;
                }

                while (realLength > 0)
                {
                    // Elapsed time is measured from BeginTime, the start of the upload, so speed
                    // and remaining time are averages over the whole file.
                    DateTime begintime = uploadFileJson.BeginTime;
                    uploadFileJson.Needed_block = toSha256(buffer);

                    // The returned body stays in result only until it is overwritten further down.
                    result = GetFileHashCode(uploadFileJson, ref errorCode);
                    uploadFileJson.Needed_block_list.Add(uploadFileJson.Needed_block);
                    if (uploadFileJson.CurrentStates == States.FALL)
                    {
                        Logger.Debugs("查询HashCode失败");
                        break;
                    }
                    // Same query-then-send order as PutFileThread, run on the caller's thread.
                    if (uploadFileJson.CurrentStates == States.NOEXIST)
                    {
                        Logger.Debugs("查询HashCode成功，HashCode不存在，开始上传HashCode");
                        UploadFileHashCode(uploadFileJson, buffer, attachmentDisplayName, mailitemObj, attachmentObj, ref errorCode, progressAction);
                        if (uploadFileJson.CurrentStates == States.FALL)
                        {
                            Logger.Debugs("上传HashCode失败");
                            break;
                        }
                        Logger.Debugs("上传HashCode成功，开始准备上传下一块");
                        uploadFileJson.UploadFileSize += realLength;
                        realLength = br.Read(buffer, 0, length);
                        if (realLength < length)
                        {
                            var bufferLastTail = new byte[realLength];
                            Array.Copy(buffer, 0, bufferLastTail, 0, realLength);
                            buffer = bufferLastTail;
                            length = realLength;
                        }
                    }
                    else
                    {
                        Logger.Debugs("查询HashCode成功，HashCode存在，不上传HashCode，准备上传下一块");
                        uploadFileJson.CurrentStates = States.SUCESS;
                        uploadFileJson.UploadFileSize += realLength;
                        int value = (int)((((double)uploadFileJson.UploadFileSize) / ((double)uploadFileJson.AttachmentSize)) * 100);
                        DateTime endtime = DateTime.Now;
                        var yongshi = (endtime - begintime).TotalSeconds;
                        var yongshistring = yongshi.ToString("F0");
                        // Example: 20 s since the start with 8388608 of 12582912 bytes done gives
                        // 20 × 4194304 ÷ 8388608 = 10 s left.
                        double shengyushijian = (yongshi * (uploadFileJson.AttachmentSize - uploadFileJson.UploadFileSize)) / uploadFileJson.UploadFileSize;
                        var shengyushijianstring = shengyushijian.ToString("F0");

                        var progress = new ProgressParam
                        {
                            AttachmentDisplayName = attachmentDisplayName,
                            MailitemObj = mailitemObj,
                            AttachmentObj = attachmentObj,
                            Value = value,
                            OutTime = yongshistring,
                            RestTime = shengyushijianstring,
                            NowUploadLength = realLength,
                            PastUploadLength = uploadFileJson.UploadFileSize
                        };
                        if (progressAction != null)
                        {
                            var time = endtime - uploadFileJson.BeforeTime;
                            if (time.TotalSeconds >= LDServerApi.ProgressValueTime)
                            {
                                uploadFileJson.BeforeTime = endtime;
                                progress.IsDisplaySpeed = true;
                            }
                            progressAction(progress);

                        }
                        realLength = br.Read(buffer, 0, length);
                        if (realLength < length)
                        {
                            var bufferLastTail = new byte[realLength];
                            Array.Copy(buffer, 0, bufferLastTail, 0, realLength);
                            buffer = bufferLastTail;
                            length = realLength;
                        }
                    }
                }

                // Closed before the commit, so the file is no longer held open while the commit
                // waits or retries.
                stream.Close();
                br.Close();

                Logger.DebugsUploadLittle("MailItem : " + mailitemObj.GetHashCode() + "Attachment : " + attachmentObj.GetHashCode() + "附件上传      结束 : " + attachmentCachePath + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));

                #region 收到所有的已上传块,提交文件片
                // Only when every block was found or stored. A failed hash query or block upload
                // leaves FALL, and the commit is skipped.
                if (uploadFileJson.CurrentStates == States.SUCESS)
                {
                    Logger.Debugs("上传全部成功开始提交所有的HashCode");
                    // result holds the commit reply until the state check below replaces it with
                    // "sucess".
                    result = CommitFileHashCode(uploadFileJson, strPathType, ref errorCode, out strNeid);
                }
                #endregion
                // The commit call sets CurrentStates to FALL when it fails.
                if (uploadFileJson.CurrentStates == States.SUCESS)
                {
                    Logger.Debugs("提交所有的HashCode成功");
                    // This literal is what UploadOne compares against, so both places must keep
                    // the same spelling for the success path to run.
                    result = "sucess";
                }
            }
            catch (Exception ex)
            {
                stream.Close();
                br.Close();
                errorCode = ErrorCode.FAIL;
                result = "";
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            Logger.Debugs("PutFile End : 网盘上传附件");
            return result;
        }

        /// <summary>
        /// JSON shape of a block upload reply. Property names must match the server's field names
        /// exactly.
        /// </summary>
        public class uploadResult
        {
            public string upload_id
            {
                get; set;
            }
            public string status
            {
                get; set;
            }
            public string hash
            {
                get; set;
            }
        }


        private class MetaDataObj
        {
            /// <summary>
            /// Compared with "success" by both commit methods.
            /// </summary>
            public string result { get; set; }

            /// <summary>
            /// Id of the committed file, sent as neid when the share link is created.
            /// </summary>
            public string neid { get; set; }

        }


        /// <summary>
        /// Commit reply: metadata.result is "success" on a committed file, and metadata.neid
        /// identifies it for linking.
        /// </summary>
        private class metadataResponseJson
        {
            /// <summary>
            /// Null when the reply has no metadata key; both commit methods then treat the file as
            /// not committed.
            /// </summary>
            public MetaDataObj metadata { get; set; }
        }



        /// <summary>
        /// 网盘上传附件（分享）
        /// </summary>
        private string CreateShareLink(string strFileName, ref ErrorCode errorcode, DateTime validDateTime, string strPathType, string strMode, string strNeid, bool bStaffOnly)
        {
            #region 获取网盘上传附件的分享链接
            Logger.Debugs("CreateShareLink Begin : 获取网盘上传附件的分享链接");

            string result = "";
            try
            {
                // staff_only is sent as 1 or 0. The password and description fields are sent
                // empty.
                string postString = string.Format("path_type={0}&mode={1}&password=&description=&neid={2}&staff_only={3}", strPathType, strMode, strNeid, bStaffOnly ? 1 : 0);
                // DateTime.MaxValue means no expiry, so the field is omitted. Otherwise only the
                // date part is sent, e.g. "2030-01-31".
                if (validDateTime != DateTime.MaxValue)
                {
                    string expiration = validDateTime.ToString("yyyy-MM-dd");
                    postString += string.Format("&expiration={0}", expiration);
                }

                // Link creation goes to the console host, not to the content host.
                string fullUrl = HOST + VERSION + "/delivery/create_ex";
                var request = new WinHttpWrapper(fullUrl, "POST");
                request.SetPostStringData(postString);

                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // Taken before the status check, so on failure the caller still gets the server's
                // error body, from which GetShareInfo reads the code and message for its event.
                result = resp.response;
                if (dwError != 0 || resp.status_code != 200)
                {
                    // Success is never assigned here, so a good reply counts as success only when
                    // the caller's errorcode was already Success.
                    errorcode = ErrorCode.FAIL;
                    Logger.Debugs(string.Format("CreateShareLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                }


            }
            catch (Exception ex)
            {
                errorcode = ErrorCode.FAIL;
                Logger.Debugs(ex);
            }
            Logger.Debugs("CreateShareLink End : 获取网盘上传附件的分享链接");
            #endregion
            return result;
        }
        /// <summary>
        /// Reads delivery metadata to get direct download and preview addresses. Any non-200 reply
        /// returns an empty FileContentJson, whose URLs are unset.
        /// </summary>
        private FileContentJson GetContentLink(string delivery_code, string filename, string password)

        {
            string result = "";

            Logger.Debugs("GetContentLink Begin...");

            // A new GUID as the query string makes every request URL unique, so no cached reply is
            // reused.
            string fullUrl = HOST + "v2/delivery/metadata/" + URLEncode(delivery_code) + "/?" + System.Guid.NewGuid().ToString();
            // The password is appended as given, without encoding.
            if (password.Length > 0)
            {
                fullUrl = fullUrl + "&password=" + password;
            }

            var request = new WinHttpWrapper(fullUrl, "GET");
            request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

            Http_Response resp = new Http_Response();
            var dwError = sendRequest(request, ref resp);
            if (dwError != 0 || resp.status_code != 200)
            {
                Logger.Debugs(string.Format("GetContentLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                return new FileContentJson();
            }

            result = resp.response;
            JavaScriptSerializer js = new JavaScriptSerializer();
            // There is no try block here, so an exception from the request or the parse propagates
            // to the caller.
            return js.Deserialize<FileContentJson>(result);
        }

        /// <summary>
        /// Resolves a download address from a delivery. For a folder it returns either the folder's
        /// own address or the address of the child whose last path segment equals filename. Returns
        /// "" when nothing matches or the request fails.
        /// </summary>
        private string GetLink(string delivery_code, string filename, string password, bool isfolder = true, bool isToFolder = false)
        {
            string result = "";
            string url = "";

            try
            {
                Logger.Debugs("GetLink Begin...");
                string fullUrl = HOST + "v2/delivery/metadata/" + URLEncode(delivery_code) + "/?" + System.Guid.NewGuid().ToString();
                if (password.Length > 0)
                {
                    fullUrl = fullUrl + "&password=" + password;
                }

                var request = new WinHttpWrapper(fullUrl, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("GetLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return string.Empty;
                }
                result = resp.response;

                JavaScriptSerializer js = new JavaScriptSerializer();
                if (isfolder)
                {
                    FolderContentJson getFolderContent = js.Deserialize<FolderContentJson>(result);
                    if (getFolderContent != null && getFolderContent.Content != null && getFolderContent.Content.Count != 0)
                    {
                        if (isToFolder)
                        {
                            url = getFolderContent.Download_url;
                        }
                        else
                        {
                            foreach (var item in getFolderContent.Content)
                            {
                                var items = item.Path.Split('/');
                                var itemFileName = items[items.Count() - 1];
                                if (itemFileName == filename)
                                {
                                    url = item.Download_url;
                                    break;
                                }
                            }
                        }


                    }
                }
                else
                {
                    FileContentJson getFileContent = js.Deserialize<FileContentJson>(result);
                    if (getFileContent != null)
                    {
                        url = getFileContent.Download_url;
                    }
                }
                Logger.Debugs("GetLink End...");
            }
            catch (Exception ex)
            {
                url = "";
                Logger.Debugs("GetLink Ex...");
                Logger.Debugs(ex);
            }

            return url;
        }

        private void GetAccountInfo(PageCode pagecode)
        {
            Logger.Debugs("GetAccountInfo Begin : 获取AccountInfo信息");
            string result = "";
            var errorCode = ErrorCode.Success;

            try
            {
                // Sent to the console host with the shared session cookie; the raw reply becomes
                // the event data.
                var request = new WinHttpWrapper(HOST + VERSION + "/account/info/get", "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // On a failed request the method returns without firing the event, so callers get
                // no completion in that case.
                if (dwError != 0 || resp.status_code != 200)
                {

                    Logger.Debugs(string.Format("GetLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }
                result = resp.response;
            }
            catch (Exception ex)
            {
                // Only an exception reaches the event with FAIL and an empty result; a non-200
                // reply returned above without one.
                errorCode = ErrorCode.FAIL;
                result = "";
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            FireEvent(BeginGetAccountInfoCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
            Logger.Debugs("GetAccountInfo End : 获取AccountInfo信息");
        }
        private void GetUserInfo(PageCode pagecode)
        {
            Logger.Debugs("GetUserInfo Begin : 获取UserInfo信息");
            string result = "";
            var errorCode = ErrorCode.Success;

            try
            {
                var request = new WinHttpWrapper(HOST + VERSION + "/user/info/get", "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // As in GetAccountInfo, a non-200 reply returns without firing
                // BeginGetUserInfoCompleteEvent.
                if (dwError != 0 || resp.status_code != 200)
                {

                    Logger.Debugs(string.Format("GetLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }
                result = resp.response;
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;

                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            FireEvent(BeginGetUserInfoCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
            Logger.Debugs("GetUserInfo End : 获取UserInfo信息");
        }

        private void GetServerFuns(PageCode pagecode)
        {
            Logger.Debugs("GetServerFuns Begin : 获取UserInfo信息");
            string result = "";
            var errorCode = ErrorCode.Success;

            try
            {
                var request = new WinHttpWrapper(HOST + VERSION + "/account/funs/get", "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // Likewise, no event is fired for a non-200 reply.
                if (dwError != 0 || resp.status_code != 200)
                {

                    Logger.Debugs(string.Format("GetLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }
                result = resp.response;
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            FireEvent(BeginGetServerFunsCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
            Logger.Debugs("GetServerFuns End : 获取UserInfo信息");
        }


        /// <summary>
        /// 获取收藏夹文件树
        /// </summary>
        private void GetFavoriteTreeInfo(params object[] param)
        {
            // param[0] is the caller's token, which is echoed back in the event data.
            var pagecode = (PageCode)param[1];
            string result = "";
            var errorCode = ErrorCode.Success;

            try
            {
                var guid = Guid.NewGuid();
                var _guid = guid.ToString();
                // Fetches at most 1000 bookmarks from offset 0. Entries beyond that are not
                // returned.
                string url = string.Format("{0}{1}/bookmark/list?limit=1000&offset=0", HOST, VERSION);
                var request = new WinHttpWrapper(url, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // A non-200 reply returns here, so no tree event fires for it.
                if (dwError != 0 || resp.status_code != 200)
                {

                    Logger.Debugs(string.Format("GetLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }
                result = resp.response;
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }

            // Event data: the raw JSON reply (or "") and the caller's token passed in as param[0].
            object[] _param = new object[2] { result, param[0] };
            Logger.Debugs("GetTreeInfo Run : TreeInfo信息成功Event");
            // Shares BeginGetTreeInfoCompleteEvent with GetTreeInfo. Handlers tell the two apart
            // by the token in the event data.
            FireEvent(BeginGetTreeInfoCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, _param));
        }


        /// <summary>
        /// shareParaOutlookSendShareLink 中 获取文件Tree使用
        /// </summary>
        private void GetTreeInfo(params object[] param)
        {
            Logger.Debugs("GetTreeInfo Begin : 获取TreeInfo信息");
            string result = "";
            // Slashes stay and other reserved characters are encoded, for example "/a&b" becomes
            // "/a%26b".
            string path = URLEncode(param[1].ToString());
            string include_deleted = "false";
            string limit = "1000";
            string offset = "0";
            string content_type = URLEncode(param[2].ToString());
            string orderby = "name";
            string sort = "desc";
            var pagecode = (PageCode)param[3];
            string strPathType = (string)param[4];
            var errorCode = ErrorCode.Success;

            try
            {
                var guid = Guid.NewGuid();
                var _guid = guid.ToString();
                // Lists at most 1000 entries sorted by name in descending order. The GUID at the
                // end makes each URL unique against caching.
                string url = HOST + VERSION + "/metadata/{0}?include_deleted={1}&limit={2}&offset={3}&content_type={4}&orderby={5}&sort={6}&path_type={7}&" + _guid;
                // Example: path "Mail", content type "dir" and path type "self" give
                // "v2/metadata/Mail?include_deleted=false&limit=1000&offset=0&content_type=dir&orderby=name&sort=desc&path_type=self&"
                // followed by the GUID.
                url = string.Format(url, path, include_deleted, limit, offset, content_type, orderby, sort, strPathType);
                var request = new WinHttpWrapper(url, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {

                    Logger.Debugs(string.Format("GetLink error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }

                result = resp.response;
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }

            // Same data shape as GetFavoriteTreeInfo: reply body first, token second.
            object[] _param = new object[2] { result, param[0] };
            Logger.Debugs("GetTreeInfo Run : TreeInfo信息成功Event");
            FireEvent(BeginGetTreeInfoCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, _param));
            Logger.Debugs("GetTreeInfo End : 获取TreeInfo信息");
        }

        /// <summary>
        /// shareParaOutlookSendShareLink 中 使用
        /// </summary>
        private void GetShareInfo(params object[] param)
        {
            // A null parent folder becomes "", which only matters for folder links.
            var parentFolderDir = param[0] == null ? string.Empty : param[0].ToString();
            var Filedir = param[1].ToString();
            var is_dir = Convert.ToBoolean(param[2]);
            var pagecode = (PageCode)param[3];
            object sender = param[4];
            DateTime validDateTime = (DateTime)param[5];
            string strPathType = (string)param[6];
            string strMode = (string)param[7];
            string strNeid = (string)param[8];
            bool bStaffOnly = (bool)param[9];
            // Five slots; the failure path fills only the first three, leaving the preview address
            // and mode null.
            var eventData = new object[5];

            ErrorCode errorCode = ErrorCode.Success;
            string resultdir = "";
            string result = "";
            string previewurl = "";
            FileContentJson getFileContent = null;
            ShareLinkJson getshareLink = null;

            #region 获取分享链接
            if (is_dir)
            {
                // A folder link is created on parentFolderDir, and its share page URL is the
                // result; no per-file address is looked up.
                resultdir = CreateShareLink(parentFolderDir, ref errorCode, validDateTime, strPathType, strMode, strNeid, bStaffOnly);
                JavaScriptSerializer js = new JavaScriptSerializer();
                getshareLink = js.Deserialize<ShareLinkJson>(resultdir);
                // On failure result stays empty and the failure branch below builds the event from
                // the parsed reply.
                if (errorCode == ErrorCode.Success)
                {
                    var value = Filedir.Split('/');
                    var name = value[value.Count() - 1];
                    result = getshareLink.url.ToString();
                }
            }
            else
            {
                // A file link is created on the file's own path.
                resultdir = CreateShareLink(Filedir, ref errorCode, validDateTime, strPathType, strMode, strNeid, bStaffOnly);
                JavaScriptSerializer js = new JavaScriptSerializer();
                getshareLink = js.Deserialize<ShareLinkJson>(resultdir);
                if (errorCode == ErrorCode.Success)
                {
                    // The last path segment is the file name, for example "/Mail/a.pdf" gives
                    // "a.pdf".
                    var value = Filedir.Split('/');
                    var filename = value[value.Count() - 1];
                    if (getshareLink.Has_password == false)
                    {
                        getFileContent = GetContentLink(getshareLink.Code, filename, getshareLink.Password.ToString());
                        result = getFileContent.Download_url;
                        previewurl = getFileContent.Preview_url;
                    }
                    else
                    {
                        result = getshareLink.url.ToString();
                        previewurl = getshareLink.url.ToString();
                    }
                }
            }
            #endregion
            if (errorCode == ErrorCode.Success)
            {
                // On success slot 0 holds the raw link reply, slot 1 the download address or share
                // page, and slot 3 the preview address.
                eventData[0] = resultdir;
                eventData[1] = result;
                eventData[2] = sender;
                eventData[3] = previewurl;
                eventData[4] = strMode;
            }
            else
            {
                // No reply at all (the server was not reached) gives no code and no message.
                if (getshareLink == null)
                {
                    getshareLink = new ShareLinkJson();
                }
                // The server's error code, or null when there was no reply body to parse.
                eventData[0] = getshareLink.Code;
                // The server needs an approval before this link can be used. The user sees a fixed
                // message saying it cannot be sent as a cloud attachment.
                if (getshareLink.Code == "delivery_need_approval")
                {
                    eventData[1] = "此外链需要审批，无法作为云附件发送";
                }
                else
                {
                    eventData[1] = getshareLink.Message;
                }
                eventData[2] = sender;

            }
            // Fired on both the success and the failure path.
            FireEvent(BeginGetShareLinkCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, eventData));
        }

        /// <summary>
        /// Returns protocol + domain + "/" from the region reply, e.g. "https:" +
        /// "//content.example" + "/". Returns "" on any failure.
        /// </summary>
        private string GetHostContentAddress()
        {
            string hostContent = "";
            string result = "";
            var errorCode = ErrorCode.Success;

            try
            {
                // Sent to the console host with the current session cookie; the reply names the
                // content host.
                var request = new WinHttpWrapper(HOST + VERSION + "/region/get", "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {

                    Logger.Debugs(string.Format("GetHostContentAddress error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return string.Empty;
                }

                result = resp.response;

                JavaScriptSerializer js = new JavaScriptSerializer();
                HostContentJson getHostContent = js.Deserialize<HostContentJson>(result);
                hostContent = getHostContent.Protocol + getHostContent.Domain + "/";
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
                hostContent = "";

            }
            return hostContent;
        }

        /// <summary>
        /// 验证网盘空间不足
        /// </summary>
        public void ValidateFileSize(params object[] param)
        {
            // Encoded path with slashes kept, placed after "databox" in the URL.
            string saveToSkyPath = URLEncode(param[0].ToString());  //转换%3f
            string fileSize = param[1].ToString();
            PageCode pagecode = (PageCode)param[2];
            Object obj = param[3];
            Logger.Debugs("ValidateFileSize Begin : 验证网盘空间不足");

            string result = "";
            var errorCode = ErrorCode.Success;
            try
            {
                // Example: folder "/Mail" and size "1048576" give HOST +
                // "v2/fileops/auth_upload/databox/Mail?bytes=1048576".
                string fullUrl = HOST + VERSION + "/fileops/auth_upload/databox{0}?bytes={1}";
                fullUrl = string.Format(fullUrl, saveToSkyPath, fileSize);

                var request = new WinHttpWrapper(fullUrl, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    // A failed send or a non-200 reply gives ProtocolError, distinct from the FAIL
                    // set for exceptions below.
                    errorCode = ErrorCode.ProtocolError;
                    Logger.Debugs(string.Format("ValidateFileSize error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                }
                // Kept even on failure, so the failure event can carry the server's reply body.
                result = resp.response;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("ValidateFileSize ThreadAbortException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadInterruptedException ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("ValidateFileSize ThreadInterruptedException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadStateException ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("ValidateFileSize ThreadStateException Ex...");
                Logger.Debugs(ex);
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs("ValidateFileSize Ex...");
                Logger.Debugs(ex);
            }
            Logger.Debugs("ValidateFileSize End : 验证网盘空间不足");
            if (errorCode == ErrorCode.Success)
            {
                // On success only the caller's obj is passed; the failure event adds the reply
                // body as extra data.
                FireEvent(BeginGetValidateFileSizeCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, obj));
            }
            else
            {
                object[] resultData = new object[1] { result };
                FireEvent(BeginGetValidateFileSizeCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, obj,resultData));
            }
        }
        /// <summary>
        /// Creates a folder and reports through BeginGetCreateFolderCompleteEvent with the reply
        /// body. A non-200 reply returns without an event.
        /// </summary>
        private void CreateFolder(params object[] param)
        {
            try
            {
                Logger.Debugs("CreateFolder Begin...");
                string saveToSkyPath = URLEncode(param[0].ToString());  //转换%3f
                PageCode pagecode = (PageCode)param[1];
                string strPathType = param[2] as string;

                string result = "";
                var errorCode = ErrorCode.Success;
                try
                {
                    // Unlike the validate and delete paths, no "databox" segment precedes the
                    // folder path.
                    string fullUrl = HOST + VERSION + "/fileops/create_folder/{0}?path_type={1}";
                    fullUrl = string.Format(fullUrl, saveToSkyPath, strPathType);

                    var request = new WinHttpWrapper(fullUrl, "POST");
                    request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                    Http_Response resp = new Http_Response();
                    var dwError = sendRequest(request, ref resp);
                    if (dwError != 0 || resp.status_code != 200)
                    {
                        Logger.Debugs(string.Format("CreateFolder error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                        return;
                    }
                    result = resp.response;
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.FAIL;
                    Logger.Debugs("CreateFolder Ex...");
                    Logger.Debugs(ex);
                }
                if (errorCode == ErrorCode.Success)
                {
                    object[] resultData = new object[1] { result };
                    FireEvent(BeginGetCreateFolderCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, null, resultData));
                }
                else
                {
                    object[] resultData = new object[1] { result };
                    FireEvent(BeginGetCreateFolderCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, null, resultData));

                }

                Logger.Debugs("CreateFolder End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("CreateFolder Ex...");
                Logger.Debugs(ex);
            }
        }
        /// <summary>
        /// Renames by moving within the same path type. overwrite=false makes the server refuse
        /// when the target name exists.
        /// </summary>
        private void RenameFolder(params object[] param)
        {
            try
            {
                Logger.Debugs("RenameFolder Begin...");
                string fromfolderpath = URLEncode(param[0].ToString());  //转换%2f
                string tofolderpath = URLEncode(param[1].ToString());    //转换%2f
                PageCode pagecode = (PageCode)param[2];
                string pathtype = (string)param[3];

                string result = "";
                var errorCode = ErrorCode.Success;
                string postString = "";
                try
                {
                    // Example: "/A" to "/B" sends from_path=/A and to_path=/B with both path types
                    // set to the given value.
                    postString = string.Format("root=databox&from_path={0}&to_path={1}&from_path_type={2}&to_path_type={3}&from_rev=&overwrite=false", fromfolderpath, tofolderpath, pathtype, pathtype);
                    string fullUrl = HOST + VERSION + "/fileops/move";

                    var request = new WinHttpWrapper(fullUrl, "POST");
                    request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                    request.SetPostStringData(postString);

                    Http_Response resp = new Http_Response();
                    var dwError = sendRequest(request, ref resp);
                    if (dwError != 0 || resp.status_code != 200)
                    {
                        Logger.Debugs(string.Format("RenameFolder error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                        return;
                    }
                    result = resp.response;
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.FAIL;
                    Logger.Debugs("RenameFolder Ex...");
                    Logger.Debugs(ex);
                }
                if (errorCode == ErrorCode.Success)
                {
                    // On success no data is passed; on failure the data is result, which is still
                    // "" because only an exception reaches that branch.
                    FireEvent(BeginGetRenameFloderCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, null));
                }
                else
                {
                    object[] resultData = new object[1] { result };
                    FireEvent(BeginGetRenameFloderCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, null, resultData));

                }

                Logger.Debugs("RenameFolder End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("RenameFolder Ex...");
                Logger.Debugs(ex);
            }
        }
        /// <summary>
        /// Deletes the given path. Completion is reported through
        /// BeginGetDeleteFolderCompleteEvent, and a non-200 reply returns without an event.
        /// </summary>
        private void DeleteFolder(params object[] param)
        {
            try
            {
                Logger.Debugs("DeleteFodler Begin...");
                string deletepath = URLEncode(param[0].ToString());  //转换%2f
                PageCode pagecode = (PageCode)param[1];
                string strPathType = param[2] as string;

                string result = "";
                var errorCode = ErrorCode.Success;
                string postString = "rev=";
                try
                {
                    // Example: "/Mail/Old" with path type "self" gives HOST +
                    // "v2/fileops/delete/databox/Mail/Old?path_type=self".
                    string fullUrl = HOST + VERSION + "/fileops/delete/databox{0}?path_type={1}";
                    fullUrl = string.Format(fullUrl, deletepath, strPathType);

                    var request = new WinHttpWrapper(fullUrl, "POST");
                    request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                    request.SetPostStringData(postString);

                    Http_Response resp = new Http_Response();
                    var dwError = sendRequest(request, ref resp);
                    if (dwError != 0 || resp.status_code != 200)
                    {
                        Logger.Debugs(string.Format("DeleteFolder error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                        return;
                    }

                    result = resp.response;
                }
                catch (Exception ex)
                {
                    errorCode = ErrorCode.FAIL;
                    Logger.Debugs("DeleteFodler Ex...");
                    Logger.Debugs(ex);
                }
                if (errorCode == ErrorCode.Success)
                {
                    // As in RenameFolder, failure data is "" because only an exception reaches the
                    // failure branch.
                    FireEvent(BeginGetDeleteFolderCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, null));
                }
                else
                {
                    object[] resultData = new object[1] { result };
                    FireEvent(BeginGetDeleteFolderCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, null, resultData));

                }

                Logger.Debugs("DeleteFodler End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("DeleteFodler Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Asks the content host whether it already has the block with hash Needed_block. States
        /// after the call: NOEXIST with Upload_id set when the bytes must be sent, EXIST when they
        /// are stored, FALL on failure.
        /// </summary>
        public string GetFileHashCode(UploadFileJson uploadFileJson, ref ErrorCode errorCode, int TryTimes = 10)
        {
            string result = "";
            try
            {
                Logger.DebugsUploadLittle("GetFileHashCode Attachment : 开始 " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                Logger.DebugsUpload("GetFileHashCode Attachment : 开始 " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                // Reset on every call, so a retry starts from Success.
                errorCode = ErrorCode.Success;
                // Preset so that an unparsed but successful reply does not leave a stale state
                // from the previous block.
                uploadFileJson.CurrentStates = States.SUCESS;
                // Same endpoint as the commit, but with is_file_commit=false and no path in the
                // URL.
                string postString = string.Format("hashes[]={0}&is_file_commit=false", uploadFileJson.Needed_block);
                string hostContent = HOST_CONTENT;
                if (hostContent == "")
                {
                    throw new Exception();
                }
                var request = new WinHttpWrapper(hostContent + VERSION + "/commit_chunked_upload/commit/databox", "POST");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                request.SetPostStringData(postString);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("GetFileHashCode error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    uploadFileJson.CurrentStates = States.FALL;
                    return string.Empty;
                }
                result = resp.response;
                Logger.DebugsUploadLittle("GetFileHashCode Attachment : 结束 " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                Logger.DebugsUpload("GetFileHashCode Attachment : 结束 " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("GetFileHashCode ThreadAbortException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadInterruptedException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("GetFileHashCode ThreadInterruptedException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadStateException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("GetFileHashCode ThreadStateException Ex...");
                Logger.Debugs(ex);
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("GetFileHashCode Ex...");
                Logger.Debugs(ex);
                // Only general exceptions are retried, up to 10 times 1.5 s apart (≈15 s). A
                // non-200 reply returns at once with FALL.
                if (TryTimes != 0)
                {
                    Thread.Sleep(1500);
                    TryTimes--;
                    Logger.DebugsUploadLittle("GetFileHashCode Attachment : Thread.Sleep(1500); " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                    Logger.DebugsUpload("GetFileHashCode Attachment : Thread.Sleep(1500); " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                    // The retry's body is returned as result and parsed below; each retry adds one
                    // stack frame.
                    result = GetFileHashCode(uploadFileJson, ref errorCode, TryTimes);
                }
            }
            if (result != "")
            {
                var js = new JavaScriptSerializer();
                var data = js.Deserialize<Dictionary<string, object>>(result);
                if (data != null)
                {
                    // A non-empty upload_id means the server wants this block. Needed_block is
                    // replaced by the first hash the server lists, and UploadFileHashCode sends
                    // that hash.
                    if (data["upload_id"].ToString() != "" && data["needed_block"] != "")
                    {
                        uploadFileJson.Upload_id = data["upload_id"].ToString();
                        // Example: a reply with upload_id "u1" and needed_block ["h2"] sets
                        // Upload_id to "u1", Needed_block to "h2" and the state to NOEXIST.
                        uploadFileJson.Needed_block = (data["needed_block"] as ArrayList)[0].ToString();
                        uploadFileJson.CurrentStates = States.NOEXIST;
                    }
                    else
                    {
                        // An empty upload_id means the server already holds this chunk, so nothing
                        // is sent.
                        uploadFileJson.CurrentStates = States.EXIST;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Sends one block's bytes under the upload id from GetFileHashCode. On success the state
        /// is SUCESS; general exceptions are retried up to TryTimes times, 2 s apart (100 tries ≈
        /// 200 s).
        /// </summary>
        public string UploadFileHashCode(UploadFileJson uploadFileJson, byte[] fileContent, string attachmentDisplayName, object mailitemObj, object attachmentObj, ref ErrorCode errorCode, Action<ParamBase> progressAction = null, int TryTimes = 100)
        {
            string result = "";
            // Bytes of this attempt: 0 until the send succeeds, which the retry branch relies on
            // when stepping progress back.
            long filecount = 0;
            long attachmentSize = uploadFileJson.AttachmentSize;
            // Start of the upload, so elapsed time spans all earlier chunks too.
            DateTime begintime = uploadFileJson.BeginTime;
            DateTime beforetime = uploadFileJson.BeforeTime;
            try
            {
                Logger.DebugsUploadLittle("UploadFileHashCode Attachment 开始: " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                Logger.DebugsUpload("UploadFileHashCode Attachment : 开始" + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                errorCode = ErrorCode.Success;
                string hostContent = HOST_CONTENT;
                if (hostContent == "")
                {
                    throw new Exception();
                }
                Logger.DebugsUploadLittle("UploadFileHashCode Create URl Attachment 开始: " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                Logger.DebugsUpload("UploadFileHashCode Create URl Attachment : 开始" + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                // Example: upload id "u1" and hash "h2" give a URL ending in
                // "chunked_upload?upload_id=u1&hash=h2&offset=0"; the whole chunk goes in one
                // request from offset 0.
                string url = string.Format((hostContent + VERSION + "/chunked_upload?upload_id={0}&hash={1}&offset=0"), uploadFileJson.Upload_id, uploadFileJson.Needed_block);
                var request = new WinHttpWrapper(url, "POST");
                // Each stage of the request may take up to 30 minutes (1800000 ms), so a slow 4
                // MiB block is not cut off.
                request.SetTimeouts(0, 30 * 60 * 1000, 30 * 60 * 1000, 30 * 60 * 1000);//30mins
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                // The raw chunk bytes are the request body.
                request.SetPostData(fileContent, (UInt32)fileContent.Length);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("UploadFileHashCode error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    uploadFileJson.CurrentStates = States.FALL;
                    return string.Empty;
                }

                result = resp.response;

                Logger.DebugsUploadLittle("UploadFileHashCode SetProxy URl Attachment 开始: " + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                Logger.DebugsUpload("UploadFileHashCode SetProxy URl Attachment : 开始" + uploadFileJson.AttachmentDisplayName + " ：时间 : " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"));
                filecount += fileContent.Length;
                // Progress counts bytes already done plus this block. Example: 4194304 done plus
                // 4194304 sent of 10485760 gives 80.
                int value = (int)((((double)filecount + uploadFileJson.UploadFileSize) / ((double)attachmentSize)) * 100);
                DateTime endtime = DateTime.Now;
                var yongshi = (endtime - begintime).TotalSeconds;
                var yongshistring = yongshi.ToString("F0");
                // Example: 30 s since the start with 6291456 of 10485760 bytes done gives 30 ×
                // 4194304 ÷ 6291456 = 20 s left.
                double shengyushijian = (yongshi * (attachmentSize - (filecount + uploadFileJson.UploadFileSize))) / (filecount + uploadFileJson.UploadFileSize);
                var shengyushijianstring = shengyushijian.ToString("F0");
                var progress = new ProgressParam
                {
                    AttachmentDisplayName = attachmentDisplayName,
                    MailitemObj = mailitemObj,
                    AttachmentObj = attachmentObj,
                    Value = value,
                    OutTime = yongshistring,
                    RestTime = shengyushijianstring,
                    NowUploadLength = fileContent.Length,
                    PastUploadLength = filecount + (uploadFileJson.UploadFileSize)
                };
                if (progressAction != null)
                {

                    // BeforeTime is kept in uploadFileJson, so this method and its caller share
                    // one throttle and flag a speed update at most once per 0.4 s.
                    var time = endtime - uploadFileJson.BeforeTime;
                    if (time.TotalSeconds >= LDServerApi.ProgressValueTime)
                    {
                        uploadFileJson.BeforeTime = endtime;
                        progress.IsDisplaySpeed = true;
                    }

                    progressAction(progress);

                }
                beforetime = uploadFileJson.BeforeTime;


                if (result != "")
                {
                    var js = new JavaScriptSerializer();
                    var data = js.Deserialize<Dictionary<string, object>>(result);
                    if (data != null)
                    {
                        // Only a reply with status "success" sets SUCESS. Any other reply leaves
                        // the state from GetFileHashCode, which is NOEXIST.
                        if (data["status"].ToString() == "success")
                        {
                            errorCode = ErrorCode.Success;
                            uploadFileJson.CurrentStates = States.SUCESS;
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("UploadFileHashCode ThreadAbortException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadInterruptedException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("UploadFileHashCode ThreadInterruptedException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadStateException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("UploadFileHashCode ThreadStateException Ex...");
                Logger.Debugs(ex);
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("UploadFileHashCode Ex...");
                Logger.Debugs(ex);
                if (TryTimes != 0)
                {
                    // Waits 2 s before each retry, longer than the 1.5 s used by the hash query
                    // and the commit.
                    Thread.Sleep(2000);
                    TryTimes--;
                    // Progress for the retry subtracts this attempt's bytes, so the bar steps back
                    // instead of counting a block twice.
                    int value = (int)((((double)uploadFileJson.UploadFileSize - filecount) / ((double)attachmentSize)) * 100);
                    DateTime endtime = DateTime.Now;
                    var yongshi = (endtime - begintime).TotalSeconds;
                    var yongshistring = yongshi.ToString("F0");
                    // Example: a send that throws before the count leaves filecount 0, so the bar
                    // stays at the bytes done before this chunk; once the count was added, it
                    // steps back by the chunk size.
                    double shengyushijian = (yongshi * (attachmentSize - (uploadFileJson.UploadFileSize - filecount))) / (uploadFileJson.UploadFileSize - filecount);
                    var shengyushijianstring = shengyushijian.ToString("F0");
                    var progress = new ProgressParam
                    {
                        AttachmentDisplayName = attachmentDisplayName,
                        MailitemObj = mailitemObj,
                        AttachmentObj = attachmentObj,
                        Value = value,
                        OutTime = yongshistring,
                        RestTime = shengyushijianstring,
                        NowUploadLength = -filecount,
                        PastUploadLength = uploadFileJson.UploadFileSize - filecount
                    };
                    // Checked against the upload start, not BeforeTime, so the reset is shown once
                    // at least 0.4 s of upload have passed.
                    if (progressAction != null && (endtime - begintime).TotalSeconds >= LDServerApi.ProgressValueTime)//进度条重新开始显示
                    {
                        // Restarts the timing used for speed and remaining time, so the failed
                        // attempt's time is left out of later estimates.
                        uploadFileJson.BeginTime = DateTime.Now;
                        progress.IsDisplaySpeed = false;
                        progressAction(progress);
                    }
                    // The retry starts again with filecount 0 and, when it was reset above, the
                    // new BeginTime.
                    result = UploadFileHashCode(uploadFileJson, fileContent, attachmentDisplayName, mailitemObj, attachmentObj, ref errorCode, progressAction, TryTimes);
                }
            }

            return result;
        }
        /// <summary>
        /// Commits a file from the hashes collected by the sequential upload. Block order is the
        /// order of Needed_block_list. General exceptions are retried up to TryTimes times, 1.5 s
        /// apart.
        /// </summary>
        public string CommitFileHashCode(UploadFileJson uploadFileJson, string strPathType, ref ErrorCode errorCode, out string strNeid, int TryTimes = 100)
        {
            string result = "";
            strNeid = string.Empty;

            try
            {
                // Starts at Success, unlike the threaded commit; failure here is signalled mainly
                // through CurrentStates, which PutFile checks.
                errorCode = ErrorCode.Success;
                string hostContent = HOST_CONTENT;
                if (hostContent == "")
                {
                    throw new Exception();
                }
                // bytes is the whole file's length, since PutFile's AttachmentSize is the full
                // file.
                string postString = string.Format("overwrite=true&parent_rev=&is_file_commit=true&bytes={0}&path_type={1}", uploadFileJson.AttachmentSize, strPathType);
                foreach (var item in uploadFileJson.Needed_block_list)
                {
                    postString += string.Format("&hashes[]={0}", item);
                    Logger.Debugs("block:" + item.ToString() + "\r\n");
                }

                var url = URLEncode(uploadFileJson.SaveToSkyPath);
                var fileName = URLEncode(uploadFileJson.AttachmentDisplayName);

                var fullUrl = hostContent + VERSION + "/commit_chunked_upload/commit/databox" + url + "/" + fileName;

                var request = new WinHttpWrapper(fullUrl, "POST");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                request.SetPostStringData(postString);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("CommitFileHashCode error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    uploadFileJson.CurrentStates = States.FALL;
                    return string.Empty;
                }
                result = resp.response;
                // FALL until the server reports the file committed.
                uploadFileJson.CurrentStates = States.FALL;
                if (result != "")
                {
                    var json = new JavaScriptSerializer();
                    metadataResponseJson metadataResponseJson = json.Deserialize<metadataResponseJson>(result);

                    if (metadataResponseJson.metadata != null && metadataResponseJson.metadata.result == "success")
                    {
                        errorCode = ErrorCode.Success;
                        uploadFileJson.CurrentStates = States.SUCESS;
                        // strNeid is set only together with SUCESS, and UploadOne passes it on to
                        // CreateShareLink.
                        strNeid = metadataResponseJson.metadata.neid;
                    }
                    json = null;
                }

            }
            catch (System.Threading.ThreadAbortException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                Logger.Debugs("CommitFileHashCode ThreadAbortException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadInterruptedException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                result = "";
                Logger.Debugs("CommitFileHashCode ThreadInterruptedException Ex...");
                Logger.Debugs(ex);
            }
            catch (System.Threading.ThreadStateException ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                result = "";
                Logger.Debugs("CommitFileHashCode ThreadStateException Ex...");
                Logger.Debugs(ex);
            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                uploadFileJson.CurrentStates = States.FALL;
                result = "";
                Logger.Debugs("CommitFileHashCode Ex...");
                Logger.Debugs(ex);
                if (TryTimes != 0)
                {
                    Thread.Sleep(1500);
                    TryTimes--;
                    result = CommitFileHashCode(uploadFileJson, strPathType, ref errorCode, out strNeid, TryTimes);
                }
            }
            return result;
        }

        /// <summary>
        /// Sends one usage event as a GET with the fields in the query string. The reply is
        /// ignored, and failures are only logged.
        /// </summary>
        public void SendNoteUserAction(NoteUserBase noteuserbase)
        {
            Logger.Debugs("SendNoteUserAction Begin : 发送用户动作行为");
            ErrorCode errorCode = ErrorCode.Success;
            try
            {
                string url = "http://stats.example/st.gif?ca={0}&ac={1}&co={2}&uid={3}&aid={4}";
                // The values go into the query as given, without escaping.
                url = string.Format(url, noteuserbase.Category, noteuserbase.ActionName, noteuserbase.Content, noteuserbase.Uid, noteuserbase.Aid);

                var request = new WinHttpWrapper(url, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                // sendRequest adds the language cookie, and after a login the session cookie, to
                // this request as well.
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("SendNoteUserAction error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }

            }
            catch (Exception ex)
            {
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }

            Logger.Debugs("SendNoteUserAction End : 发送用户动作行为");
        }
        private void GetLinkInfo(PageCode pagecode)
        {
            Logger.Debugs("GetAdminLinkValid Begin...");

            string result = "";
            var errorCode = ErrorCode.Success;
            // config_type=1 selects the link configuration. The raw reply is passed to
            // BeginGetLinkInfoCompleteEvent.
            string configuri = HOST + VERSION + "/config/get?config_type=1";

            try
            {
                var request = new WinHttpWrapper(configuri, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                // No event is fired for a non-200 reply.
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("GetLinkInfo error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }

                result = resp.response;
            }
            catch (Exception ex)
            {
                Logger.Debugs("GetAdminLinkValid Ex...");
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            FireEvent(BeginGetLinkInfoCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
            Logger.Debugs("GetAdminLinkValid End...");
        }

        /// <summary>
        /// Downloads version data from the given URL and writes the raw reply bytes to Version.json
        /// under the ApplicationData folder, replacing any older file.
        /// </summary>
        private void GetVersion(params Object[] param)
        {
            Logger.Debugs("GetVersion Begin...");
            string result = "";
            var errorCode = ErrorCode.Success;
            // A full address supplied by the caller, not built from HOST.
            string url = param[0].ToString();
            PageCode pagecode = (PageCode)param[1];

            try
            {
                var request = new WinHttpWrapper(url, "GET");
                request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);

                Http_Response resp = new Http_Response();
                var dwError = sendRequest(request, ref resp);
                if (dwError != 0 || resp.status_code != 200)
                {
                    Logger.Debugs(string.Format("GetVersion error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                    return;
                }

                result = resp.response;
                // Version.json lives in the parent folder of CachePath.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData");
                DirectoryInfo directroy = new DirectoryInfo(path);
                directroy.Create();
                string filepath = path + "\\Version.json";
                // FileMode.Create truncates an existing Version.json, so a shorter reply leaves no
                // old bytes behind.
                Stream streamToWriteTo = new FileStream(filepath, FileMode.Create);
                // The raw reply bytes are written, not the decoded string, so the file keeps the
                // server's bytes exactly.
                streamToWriteTo.Write(
                request.GetRawResponseData(), 0,
                (int)request.GetRawResponseDataLength());
                streamToWriteTo.Flush();
                streamToWriteTo.Close();
                Logger.Debugs("GetVersion End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("GetVersion Ex...");
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(errorCode.ToString());
                Logger.Debugs(ex);
            }
            // Fires after success and after exceptions, with the reply text as data; a non-200
            // reply returned earlier without it.
            FireEvent(BeginGetVersionCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, result));
        }

        /// <summary>
        /// 情求初始化OutLook获取后台宏下载地址：逐个下载 downLoadPath 中的文件到 applicationpath，每个成功的文件回调 sucessAction
        /// </summary>
        public void SendGetUpdataDll(List<string> downLoadPath, Action<ParamBase> sucessAction, PageCode pagecode, string applicationpath)
        {
            try
            {
                Logger.Debugs("SendGetUpdataDll Begin...");
                EvritraTask caller = new EvritraTask(this.GetUpdataDll);
                var param = new Object[4] { downLoadPath, sucessAction, pagecode, applicationpath };
                caller.BeginInvoke(param, null, null);
                Logger.Debugs("SendGetUpdataDll End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SendGetUpdataDll Ex...");
                Logger.Debugs(ex);
            }
        }

        private void GetUpdataDll(params Object[] param)
        {
            Logger.Debugs("GetUpdataDll Begin...");
            var errorCode = ErrorCode.Success;
            var downLoadPath = param[0] as List<string>;
            var sucessAction = param[1] as Action<ParamBase>;
            PageCode pagecode = (PageCode)param[2];
            string applicationpath = param[3] as string;
            try
            {
                // A null list throws here; the catch sets FAIL and the event still fires.
                foreach (string url in downLoadPath)
                {
                    var request = new WinHttpWrapper(url, "GET");
                    request.SetUserAgent(OutlookPluginVersion + "_" + OutlookVersion + "_" + SystemVersion);
                    Http_Response resp = new Http_Response();
                    var dwError = sendRequest(request, ref resp);
                    if (dwError != 0 || resp.status_code != 200)
                    {
                        Logger.Debugs(string.Format("GetUpdataDll error: [{0}]{1}", resp.errorInfo.Code, resp.errorInfo.Message));
                        errorCode = ErrorCode.FAIL;
                        // One failed download marks the whole batch FAIL, but the remaining URLs
                        // are still fetched.
                        continue;
                    }
                    // Example: a URL whose path ends in "/lib/a.dll", with or without a query
                    // string, gives "a.dll", since AbsolutePath excludes the query.
                    string filename = Path.GetFileName(new Uri(url).AbsolutePath);
                    string filepath = Path.Combine(applicationpath, filename);
                    // WriteAllBytes replaces an existing file of the same name.
                    File.WriteAllBytes(filepath, request.GetRawResponseData());
                    if (sucessAction != null)
                    {
                        // Called once per saved file, on the worker thread, with the size of the
                        // downloaded bytes.
                        sucessAction(new SucessParam() { AttachmentDisplayName = filename, AttachmentCacheSafePath = filepath, AttachmentSize = request.GetRawResponseDataLength(), DownLoadLink = url });
                    }
                }
                Logger.Debugs("GetUpdataDll End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("GetUpdataDll Ex...");
                errorCode = ErrorCode.FAIL;
                Logger.Debugs(ex);
            }
            // The event data is the target folder, whatever the outcome.
            FireEvent(BeginGetUpdataDllCompleteEvent, new AsyncEventWithDataArgs<ErrorCode>(errorCode, null, false, pagecode, applicationpath));
        }

        private struct Error_Extra_Info
        {
            public string token;
        }

        /// <summary>
        /// Filled by sendRequest. status_code stays 0 and response empty when the send itself
        /// failed, so every "!= 200" check also catches that case.
        /// </summary>
        private struct Http_Response
        {
            public string response;

            public uint status_code;

            /// <summary>
            /// A struct, so it is never null: when nothing was parsed, Code and Message are null
            /// and the error logs print "[]".
            /// </summary>
            public ErrorInfo errorInfo;
        }
        #endregion 异步方法
    }
}

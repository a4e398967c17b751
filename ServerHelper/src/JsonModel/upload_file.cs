/*
 * Holds the server's upload-session data and local bookkeeping for one attachment upload, plus
 * parameter objects that carry results to callbacks. UploadFileJson maps only upload_id and
 * needed_block from JSON. Its other members are set by code and have no DataMember attribute, so
 * serialization ignores them. SucessParam and FailParam derive from ParamBase, so they can be
 * passed to the Action<ParamBase> success and failure callbacks taken by the upload methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using ServerHelper.JsonModel;
using ServerHelper.Structs;


namespace ServerHelper.JsonModel {
    [DataContract]
    public class UploadFileJson {
        public UploadFileJson() { }

        private string _upload_id ;
        /// <summary>
        /// 上传的ID
        /// </summary>
        [DataMember(Name = "upload_id")]
        public string Upload_id
        {
            get { return _upload_id; }
            set { _upload_id = value; }
        }

        private string _needed_block;
        /// <summary>
        /// 没有上传成功的块号
        /// </summary>
        [DataMember(Name = "needed_block")]
        public string Needed_block {
            // Needed_block is the raw comma-separated string. Nothing here splits it into
            // Needed_block_list, so "3,7,9" becomes ["3","7","9"] only when other code does the
            // split and fills the list.
            get { return _needed_block; }
            set { _needed_block = value; }
        }
        /// <summary>
        /// needed_block 通过逗号拆分
        /// </summary>
        private List<string> needed_block_list = new List<string>();
        /// <summary>
        /// 通过 ,(逗号) 分组之后的 块号列表
        /// </summary>
        public List<string> Needed_block_list
        {
            // The list starts empty rather than null, so callers can add to it without a null
            // check. The setter can still replace it with null.
            get { return needed_block_list; }
            set { needed_block_list = value; }
        }
     
        /// <summary>
        /// 附件实际大小
        /// </summary>
        private long _AttachmentSize;

        public long AttachmentSize
        {
            get { return _AttachmentSize; }
            set { _AttachmentSize = value; }
        }

        /// <summary>
        /// 待上传文件大小
        /// </summary>
        private long _uploadFileSize;

        public long UploadFileSize
        {
            get { return _uploadFileSize; }
            set { _uploadFileSize = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _beginTime;

        /// <summary>
        /// BeginTime and BeforeTime are DateTime.MinValue until they are assigned.
        /// </summary>
        public DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        /// <summary>
        /// 上次时间
        /// </summary>
        private DateTime _BeforeTime;

        public DateTime BeforeTime
        {
            get { return _BeforeTime; }
            set { _BeforeTime = value; }
        }

        /// <summary>
        /// 邮件附件显示名
        /// </summary>
        private string _AttachmentDisplayName;

        public string AttachmentDisplayName
        {
            get { return _AttachmentDisplayName; }
            set { _AttachmentDisplayName = value; }
        }

        /// <summary>
        /// 附件保存路径
        /// </summary>
        private string _SaveToSkyPath;

        public string SaveToSkyPath
        {
            get { return _SaveToSkyPath; }
            set { _SaveToSkyPath = value; }
        }

        /// <summary>
        /// 当前状态[可上传 、已上传、 已失败、已成功]
        /// </summary>
        private States _currentStates = States.SUCESS;

        /// <summary>
        /// A new instance starts as SUCESS rather than AWAIT, so a freshly created object reads as
        /// successful until code assigns another state.
        /// </summary>
        public States CurrentStates
        {
            get { return _currentStates; }
            set { _currentStates = value; }
        }
    }
}

namespace ServerHelper.Structs {
    /// <summary>
    /// 主线程传入后台线程的参数
    /// </summary>
    public class SucessParam : ParamBase {
        private int index;

        /// <summary>
        /// 每个上传任务对应的下标
        /// </summary>
        public int Index {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// 只针对网盘外链所需的分享号
        /// </summary>
        private int shareIndex;

        public int ShareIndex {
            get { return shareIndex; }
            set { shareIndex = value; }
        }

        private string outLink;

        /// <summary>
        /// 只针对网盘外链
        /// </summary>
        public string OutLink
        {
            get { return outLink; }
            set { outLink = value; }
        }

        /// <summary>
        /// 下载链接
        /// </summary>
        private string _DownLoadLink;

        public string DownLoadLink
        {
            get { return _DownLoadLink; }
            set { _DownLoadLink = value; }
        }

        /// <summary>
        /// 预览链接
        /// </summary>
        private string _PreviewLink;

        public string PreviewLink
        {
            get { return _PreviewLink; }
            set { _PreviewLink = value; }
        }
    }

    /// <summary>
    /// FailParam adds only the attachment display name to what ParamBase carries.
    /// </summary>
    public class FailParam : ParamBase {
        /// <summary>
        /// 邮件附件显示名
        /// </summary>
        private string _attachmentDisplayName;

        public string AttachmentDisplayName
        {
            get { return _attachmentDisplayName; }
            set { _attachmentDisplayName = value; }
        }
    }
}

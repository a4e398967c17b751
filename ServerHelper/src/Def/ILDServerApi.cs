using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;

using ServerHelper;
using ServerHelper.Def;

using ServerHelper.Enum;
using ServerHelper.Structs;

using ServerHelper.JsonModel;

namespace ServerHelper.Def {
    /// <summary>
    /// 服务器 接口
    /// </summary>
    public interface ILDServerApi {
        #region 事件
        /// <summary>
        /// 登录操作事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetLoginCompleteEvent;
        /// <summary>
        /// 获取上传文件Id事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUpLoadCompleteEvent;
        /// <summary>
        /// 获取上传单个文件Id事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetOneUploadCompleteEvent;
        /// <summary>
        /// 获取帐户信息事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetAccountInfoCompleteEvent;
        /// <summary>
        /// 获取用户信息事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUserInfoCompleteEvent;
        /// <summary>
        /// 获取网盘功能开通情况事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetServerFunsCompleteEvent;
        /// <summary>
        /// 查看外链事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetLinkInfoCompleteEvent;
        /// <summary>
        /// 查看内链事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetShareLinkCompleteEvent;
        /// <summary>
        /// 获取网盘目录树，文件列表事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetTreeInfoCompleteEvent;
        /// <summary>
        /// 发送文件夹大小是否可以保存操作事件（在线文件夹）
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetValidateFileSizeCompleteEvent;
        /// <summary>
        /// 新建文件夹操作事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetCreateFolderCompleteEvent;
        /// <summary>
        /// 修改文件夹名操作事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetRenameFloderCompleteEvent;
        /// <summary>
        /// 删除文件夹操作事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetDeleteFolderCompleteEvent;
        /// <summary>
        /// 获取版本信息操作事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetVersionCompleteEvent;
        /// <summary>
        /// 获取更新master dll事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUpdataDllCompleteEvent;
           /// <summary>
        /// 上传单个大附件线程
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetOneUploadThreadCompleteEvent;
        #endregion 事件
        /// <summary>
        /// 登录操作
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="pagecode">页面代号</param>
        /// <param name="macAddr">本机mac地址</param>
        void SendLogin(string username, string password, PageCode pagecode, string macAddr = "");


        /// <summary>
        /// Takes the same credentials as SendLogin but no MAC address. Like every Send method here
        /// it returns void, so results can only come back through the events declared above or
        /// through the callbacks passed in.
        /// </summary>
        void SendLoginWEB(string username, string password, PageCode pagecode);
        /// <summary>
        /// 获取账户信息操作
        /// </summary>
        /// <param name="pagecode">页面代号</param>
        void SendGetAccountInfo(PageCode pagecode);
        /// <summary>
        /// 查看外链操作
        /// </summary>
        /// <param name="pagecode">页面代号</param>
        void SendGetLinkInfo(PageCode pagecode);
        /// <summary>
        /// 获取用户信息操作
        /// </summary>
        /// <param name="pagecode">页面代号</param>
        void SendGetUserInfo(PageCode pagecode);
        /// <summary>
        /// 获取网盘功能开通情况
        /// </summary>
        /// <param name="pagecode">页面代号</param>
        void SendGetServerFuns(PageCode pagecode);
        /// <summary>
        /// 获取网盘信息操作
        /// </summary>
        /// <param name="pagecode">页面代号</param>
        /// <param name="filedir">文件（夹）路径</param>
        /// <param name="content_type">展示模式</param>
        /// <param name="obj">发送者</param>
        void SendGetTreeInfo(Object obj, string filedir, string content_type, PageCode pagecode, string pathtype = "self");
        /// <summary>
        /// 获取网盘收藏信息操作
        /// </summary>
        /// <param name="pagecode">页面代号</param>
        /// <param name="obj">标识处理对象</param>
        void SendGetFavoriteTreeInfo(Object obj,PageCode pagecode);
        /// <summary>
        /// sender is optional and defaults to null. validDateTime, strPathType, strMode and
        /// bStaffOnly are the same options that SendOneUpLoad and SendOneUploadThread take, so a
        /// link requested here can match one made while uploading. Other methods describe
        /// strPathType as "default" for transfer items and "promotion" for promoted ones.
        /// </summary>
        void SendGetShareInfo(string parentFolderDir, string Filedir, string neid, bool is_dir, PageCode pagecode,
            DateTime validDateTime, string strPathType, string strMode, bool bStaffOnly, Object sender = null);

        /// <summary>
        /// 发送文件大小是否可以操作
        /// </summary>
        /// <param name="saveToSkyPath">文件(夹) 保存路径</param>
        /// <param name="fileSize">文件或文件夹本身的大小</param>
        /// <param name="pagecode">页面代号</param>
        /// <param name="obj">发送者</param>
        void SendValidateFileSize(string saveToSkyPath, string fileSize, PageCode pagecode, Object obj);
        /// <summary>
        /// 新建文件夹操作
        /// </summary>
        /// <param name="folderpath">文件夹路径</param>
        /// <param name="strPathType">文件(夹)类型：default-中转文件(夹),promotion-推广文件(夹)</param>
        /// <param name="pagecode">页面代号</param>
        void SendCreateFolder(string folderpath,string strPathType, PageCode pagecode);
        /// <summary>
        /// 修改文件夹名操作
        /// </summary>
        /// <param name="fromfolderpath">源文件夹路径</param>
        /// <param name="strPathType">路径类型</param>
        /// <param name="tofolderpath">目标文件夹路径</param>
        /// <param name="pagecode">页面</param>
        void SendRenameFolder(string fromfolderpath,string strPathType, string tofolderpath, PageCode pagecode);
        /// <summary>
        /// 删除文件夹操作
        /// </summary>
        /// <param name="deletepath">文件夹路径</param>
        /// <param name="strPathType">文件(夹)类型：default-中转文件(夹),promotion-推广文件(夹)</param>
        /// <param name="pagecode">页面</param>
        void SendDeleteFolder(string deletepath,string strPathType, PageCode pagecode);
        /// <summary>
        /// 上传文件代用
        /// </summary>
        /// <param name="pathList">文件路径集合</param>
        /// <param name="attachmentList">附件对像集合</param>
        /// <param name="saveAttachmentAction">保存附件方法</param>
        /// <param name="failAction">上传不成功的回调方法</param>
        /// <param name="sucessAction">上传成功回调方法</param>
        /// <param name="progressAction">进度条回调方法</param>
        /// <param name="mailitemObj">邮件对像</param>
        /// <param name="saveToSkyPath">文件来路径</param>
        /// <param name="pagecode">页面</param>
        void SendUpLoad(List<string> pathList,
                       List<Object> attachmentList,
                       Func<ParamBase, Boolean> saveAttachmentAction,
                       Action<ParamBase> failAction,
                       Action<ParamBase> sucessAction,
                       Action<ParamBase> progressAction,
                       Object mailitemObj,
                       string saveToSkyPath,
                       PageCode pagecode);

        /// <summary>
        /// isCreateLink is optional and defaults to true. The fail, success and progress callbacks
        /// receive ParamBase. SucessParam and FailParam derive from it, so a handler must test or
        /// cast the argument to read Index, the links or the display name. saveAction returns a
        /// Boolean, unlike the other callbacks. attachmentCacheSafePath is also the key that
        /// SendCancleThreadByAttachmentCacheSafePath takes, so two uploads sharing one path cannot
        /// be told apart when cancelling. attachmentSize is a long, so sizes above int.MaxValue
        /// (2,147,483,647 bytes) fit.
        /// </summary>
        void SendOneUpLoad(string attachmentCacheSafePath,
                        string attachmentDisplayName,
                        Object attachmentObj,
                        long attachmentSize,
                        Func<ParamBase, Boolean> saveAction,
                        Action<ParamBase> failAction,
                        Action<ParamBase> sucessAction,
                        Action<ParamBase> progressAction,
                        Object mailItemObj,
                        string saveToSkyPath,
                        PageCode pageCode,
                        DateTime validDateTime,
                        string strPathType,
                        string strMode,
                        bool bStaffOnly,
                        bool isCreateLink = true);

        /// <summary>
        /// 主线程启动 子线程支持多线程
        /// </summary>
        /// <param name="mainParam"></param>
        /// <param name="attachmentCacheSafePath"></param>
        /// <param name="attachmentCacheSafePathDic"></param>
        /// <param name="attachmentDisplayName"></param>
        /// <param name="attachmentObj"></param>
        /// <param name="attachmentSize"></param>
        /// <param name="saveAction"></param>
        /// <param name="failAction"></param>
        /// <param name="sucessAction"></param>
        /// <param name="progressAction"></param>
        /// <param name="mailItemObj"></param>
        /// <param name="saveToSkyPath"></param>
        /// <param name="pageCode"></param>
        /// <param name="validDateTime"></param>
        /// <param name="strPathType"></param>
        /// <param name="strMode"></param>
        /// <param name="bStaffOnly"></param>
        void SendOneUploadThread(Object mainParam,
                                string attachmentCacheSafePath,
                                Dictionary<int,string> attachmentCacheSafePathDic,
                                string attachmentDisplayName,
                                Object attachmentObj,
                                long attachmentSize,
                                Func<ParamBase, Boolean> saveAction,
                                Action<ParamBase> failAction,
                                Action<ParamBase> sucessAction,
                                Action<ParamBase> progressAction,
                                Object mailItemObj,
                                string saveToSkyPath,
                                PageCode pageCode,
                                DateTime validDateTime,
                                string strPathType,
                                string strMode,
                                bool bStaffOnly
                                );
        /// <summary>
        /// 根据附件标识，取消对应的后台线程
        /// </summary>
        /// <param name="attachmentCacheSafePath"></param>
        void SendCancleThreadByAttachmentCacheSafePath(string attachmentCacheSafePath);
        /// <summary>
        /// 向服务器发送用户行为记录
        /// </summary>
        /// <param name="noteuserbase">记录行为的实体</param>
        void SendNoteUserAction(NoteUserBase noteuserbase);
        /// <summary>
        /// 取得版本信息操作
        /// </summary>
        /// <param name="downUrl">版本下载地址(取得用户指定位置的客户端版本使用这里)</param>
        /// <param name="pagecode">页面类型</param>
        void SendGetVersion(string downUrl, PageCode pagecode);
        /// <summary>
        /// 情求初始化OutLook获取后台宏下载地址
        /// </summary>
        void SendGetUpdataDll(List<string> downLoadPath, Action<ParamBase> sucessAction, PageCode pagecode, string applicationpath);

        /// <summary>
        /// 取得文件的散列值
        /// </summary>
        /// <param name="uploadfilejson">返回“获取文件散列值的URL”之后返回的JSON</param>
        /// <param name="errorcode">返回的错误代码</param>
        /// <param name="TryTimes">尝试不文件散列值次数(默认为10)</param>
        /// <returns>正确返回BASE64格式文件散列值</returns>
        string GetFileHashCode(UploadFileJson uploadfilejson, ref ErrorCode errorcode, int TryTimes = 10);
        /// <summary>
        /// 文件散列值上传文件
        /// </summary>
        /// <param name="uploadfilejson">待上传文件的JSON实体类</param>
        /// <param name="fileContent">待上传文件的BYTE类型内容</param>
        /// <param name="errorcode">返回的错误代码</param>
        /// <param name="progressAction">“用户行为回调方法”的回调方法，用于报告读取文件的进度【可为空】</param>
        /// <param name="TryTimes">每个文件块尝试上传的次数（默认为10）</param>
        /// <returns></returns>
        string UploadFileHashCode(UploadFileJson uploadfilejson, byte[] fileContent, string attachmentdisplayname, Object mailitemobj, Object attachmentobj, ref ErrorCode errorcode, Action<ParamBase> progressAction = null, int TryTimes = 10);
    }
}

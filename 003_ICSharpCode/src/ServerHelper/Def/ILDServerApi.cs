using System;
using System.Collections.Generic;
using ServerHelper.Enum;
using ServerHelper.Structs;

namespace ServerHelper.Def
{
    /// <summary>
    /// 服务器API影射接口
    /// </summary>
    public interface ILDServerApi
    {
        #region 用户相关接口
        /// <summary>
        /// 情求初始化OutLook获取后台宏下载地址
        /// </summary>
        void SendGetUpdataDll(List<string> downLoadPath, Action<ParamBase> sucessAction, PageCode pagecode, string applicationpath);
        /// <summary>
        /// 情求初始化OutLook获取后台宏下载地址 完成事件
        /// </summary>
        event EventHandler<AsyncEventWithDataArgs<ErrorCode>> BeginGetUpdataDllCompleteEvent;
        #endregion
    }
}

/*
 * Completion event arguments that extend AsyncCompletedEventArgs with a typed result, an
 * application object and a parameter array. The error, cancellation flag and user state are passed
 * to the base class.
 */
using System;
using System.ComponentModel;

namespace ServerHelper.Def {
    /// <summary>
    /// 带数据的异步完成事件参数
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    public class AsyncEventWithDataArgs<T> : AsyncCompletedEventArgs {
        public AsyncEventWithDataArgs(T data, Exception err = null, bool cancelled = false, Object userState = null, Object appData = null, Object[] param = null)
            : base(err, cancelled, userState) {
            // Data can only be set here, while AppData, Param and Handle stay writable so handlers
            // can change them after the event is raised.
            Data = data;
            AppData = appData;
            Param = param;
        }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public T Data { get; private set; }

        /// <summary>
        /// 附带的应用数据
        /// </summary>
        public Object AppData { get; set; }

        /// <summary>
        /// 是否已处理
        /// </summary>
        public bool Handle { get; set; }

        /// <summary>
        /// 附带的参数
        /// </summary>
        public Object[] Param { get; set; }
    }
}

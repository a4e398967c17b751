using System;

namespace ServerHelper.Def {
    /// <summary>
    /// 事件触发基类：以 this 为 sender，按订阅顺序把同一个事件参数交给每个处理者。
    /// </summary>
    public abstract class EventRaiserBase {
        protected void FireEvent<T>(EventHandler<T> handler, T e) where T : EventArgs {
            if (handler != null) {
                handler(this, e);
            }
        }
    }
}

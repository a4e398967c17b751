// 只被 using 引用、尚无类型的命名空间
namespace ServerHelper.Utils { }
namespace ServerHelper.JsonModel.Request { }
namespace ServerHelper.Server { }

// 只被 ThisAddIn.cs 的 using 引用、尚无类型的命名空间
namespace MelbeNex.Listener { }
namespace MelbeNex.Model { }
namespace MelbeNex.Forms { }

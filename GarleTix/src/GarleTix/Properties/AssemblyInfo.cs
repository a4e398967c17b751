using System.Reflection;
using System.Runtime.InteropServices;

// 加载项版本（ThisAddIn.EvritraVersion，与服务器上的版本文件比较；与 LDServerApi.OutlookPluginVersion 一致）
[assembly: AssemblyTitle("GarleTix")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.3.0.17")]
[assembly: AssemblyFileVersion("3.3.0.17")]

// 只在 using 行里出现的命名空间的替身：UnityEngine.EventSystems（Unity）、ILRuntime 的 Enviorment 和 Intepreter。
// ILRuntime 不重建：热更脚本和主工程编在同一个程序集里，直接调用。
namespace UnityEngine.EventSystems { }
namespace ILRuntime.Runtime.Enviorment { }
namespace ILRuntime.Runtime.Intepreter { }

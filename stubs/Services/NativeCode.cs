// Stand-in for the native device SDK (com.bribevex.nativecode): fixed answers: the package "cn.word.idiom" (the
// engine's identifier), not iOS, not a debug build.
namespace com.bribevex.nativecode
{
    public static class NativeCodeGlobalInterface
    {
        public static string GetPackageName() { return UnityEngine.Application.identifier; }
        public static bool IsDebug() { return false; }
        public static bool IsIOS() { return false; }
    }
}

// Replacement for the InjectFix (IFix) runtime: no patch is applied unless one is loaded through
// PatchManager.Load; the generated wrappers take the patched method's arguments. Not IFix's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace IFix
{
    public static class WrappersManagerImpl
    {
        public static bool IsPatched(int id) { return Core.PatchManager.Patched.ContainsKey(id); }
        public static ILFixDynamicMethodWrapper GetPatch(int id) { return Core.PatchManager.Patched[id]; }
    }

    // 补丁方法的入口：把参数交给补丁的实现
    public class ILFixDynamicMethodWrapper
    {
        readonly Func<object[], object> _body;
        public ILFixDynamicMethodWrapper(Func<object[], object> body) { _body = body; }
        dynamic Run(object[] args) { return _body(args); }
        public dynamic __Gen_Wrap_0(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_1(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_2(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_5(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_6(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_9(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_11(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_14(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_20(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_22(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_26(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_27(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_28(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_32(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_33(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_34(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_35(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_42(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_43(params object[] args) { return Run(args); }
        public dynamic __Gen_Wrap_44(params object[] args) { return Run(args); }
    }
}

namespace IFix.Core
{
    [AttributeUsage(AttributeTargets.All)]
    public class IDTagAttribute : Attribute { public IDTagAttribute(int id) { } }

    public static class PatchManager
    {
        internal static readonly Dictionary<int, ILFixDynamicMethodWrapper> Patched = new Dictionary<int, ILFixDynamicMethodWrapper>();

        // 补丁文件：每行一个被修补的方法编号；没有解释器，被修补的方法什么也不做
        public static void Load(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    if (int.TryParse(line.Trim(), out var id)) Patched[id] = new ILFixDynamicMethodWrapper(args => null);
            }
        }

        public static void Unload() { Patched.Clear(); }
    }
}

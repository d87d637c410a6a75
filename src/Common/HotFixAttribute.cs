using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 可热修复的类：InjectFix 注入时使用
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property)]
    public class HotFixAttribute : Attribute
    {
    }
}

// Stand-in for xLua's attributes. They mark classes for Lua code generation and hot fixes; nothing
// at run time reads them here.
using System;

namespace XLua
{
    public enum GenFlag { No = 0, GCOptimize = 1 }

    public enum HotfixFlag { Stateless = 0, Stateful = 1 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public GenFlag GenFlag { get; set; }
        public LuaCallCSharpAttribute() { }
        public LuaCallCSharpAttribute(GenFlag flag) { GenFlag = flag; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class HotfixAttribute : Attribute
    {
        public HotfixFlag flag;
        public HotfixAttribute() { }
        public HotfixAttribute(HotfixFlag e) { flag = e; }
    }
}

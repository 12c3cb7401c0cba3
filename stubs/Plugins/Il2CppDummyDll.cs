// Stand-in for Il2CppDumper's Il2CppDummyDll attributes (metadata tags left on dumped classes; they do nothing).
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }
}

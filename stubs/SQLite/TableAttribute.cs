// Stand-in for the JalvoNor.SQLite database wrapper (outside code): [Table("Name")] names the table of a row class or struct.
using System;

namespace JalvoNor.SQLite
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
    public class TableAttribute : Attribute
    {
        public string Name { get; private set; }

        public TableAttribute(string name)
        {
            Name = name;
        }
    }
}

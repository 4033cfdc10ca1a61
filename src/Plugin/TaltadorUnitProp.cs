using System;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    /// <summary>
    /// A unit's props as the server sends them. It carries no fields yet, so its wire form is empty.
    /// </summary>
    [MessageType(0x09001006)]
    [Expandable]
    public class TaltadorUnitProp : ICloneable, IExternalizable
    {
        public object Clone()
        {
            return new TaltadorUnitProp();
        }

        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }
}

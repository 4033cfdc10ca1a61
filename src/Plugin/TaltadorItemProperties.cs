/*
 * Item extension properties with no fields. Clone builds a fresh instance, and WriteExternal and
 * ReadExternal do nothing, so each item's extension adds zero bytes to a stream and reads back
 * unchanged.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720900)]
    [Desc("道具扩展属性")]
    [Expandable]
    public class TaltadorItemProperties : IItemProperties
    {
        public override string ToString()
        {
            return "Taltador 道具扩展属性";
        }

        public object Clone()
        {
            return new TaltadorItemProperties();
        }

        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }
}

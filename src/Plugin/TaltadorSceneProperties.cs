/*
 * Scene extension properties with no fields. Clone returns a new empty instance, and the empty
 * WriteExternal and ReadExternal give a zero-byte wire form, so saving and loading it never moves
 * the stream.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720903)]
    [Desc("场景扩展属性")]
    [Expandable]
    public class TaltadorSceneProperties : ISceneProperties
    {
        public override string ToString()
        {
            return "Taltador 场景扩展属性";
        }

        public object Clone()
        {
            return new TaltadorSceneProperties();
        }

        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }
}

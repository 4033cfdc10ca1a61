/*
 * Fills the unit trigger properties slot with a type that holds no data: cloning yields a fresh
 * empty instance, and serialization reads and writes nothing.
 */
using CommonAI.Zone;
using CommonLang;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720905)]
    [Desc("单位触发器扩展属性")]
    [Expandable]
    public class TaltadorUnitTriggerProperties : IUnitTriggerProperties
    {
        public TaltadorUnitTriggerProperties()
        {

        }

        public override string ToString()
        {
            return "Taltador 单位触发器扩展属性";
        }

        public object Clone()
        {
            return new TaltadorUnitTriggerProperties();
        }

        /// <summary>
        /// Nothing is written here, so ReadExternal must stay empty to match.
        /// </summary>
        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }
}

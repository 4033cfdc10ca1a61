/*
 * A zone event naming a removed unit by its object ID and the ID of its template info, both taken
 * from an InstanceUnit.
 */
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658258)]
    public class ScriptRemoveUnitEventsB2C : ZoneEvent
    {
        public uint ObjectID;
        public int TemplateID;
        public ScriptRemoveUnitEventsB2C()
        { }
        public ScriptRemoveUnitEventsB2C(InstanceUnit unit)
        {
            ObjectID = unit.ID;
            TemplateID = unit.Info.ID;
        }

        /// <summary>
        /// Only these two values go on the wire: no base fields are written, and ReadExternal reads
        /// exactly the same two.
        /// </summary>
        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            output.PutU32(this.ObjectID);
            output.PutS32(this.TemplateID);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            this.ObjectID = input.GetU32();
            this.TemplateID = input.GetS32();
        }
    }
}

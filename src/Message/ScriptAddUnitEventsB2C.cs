/*
 * A zone event announcing an added unit by object ID, template ID and X/Y position. These values
 * are taken from an InstanceUnit at construction.
 */
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658257)]
    public class ScriptAddUnitEventsB2C : ZoneEvent
    {
        public uint ObjectID;
        public int TemplateID;
        public float X;
        public float Y;
        public ScriptAddUnitEventsB2C() { }
        /// <summary>
        /// Copies the values once, so later movement of the unit is not reflected in this event.
        /// </summary>
        public ScriptAddUnitEventsB2C(InstanceUnit unit)
        {
            ObjectID = unit.ID;
            TemplateID = unit.Info.ID;
            X = unit.X;
            Y = unit.Y;
        }

        /// <summary>
        /// Writes no base event fields, unlike the player and object events here, and ReadExternal
        /// likewise skips the base call.
        /// </summary>
        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            output.PutU32(this.ObjectID);
            output.PutS32(this.TemplateID);
            output.PutF32(this.X);
            output.PutF32(this.Y);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            this.ObjectID = input.GetU32();
            this.TemplateID = input.GetS32();
            this.X = input.GetF32();
            this.Y = input.GetF32();
        }
    }
}

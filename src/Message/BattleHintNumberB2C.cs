/*
 * A player event message carrying a target object ID, a signed value and a one-byte state. They
 * are written after the base event fields as a U32, an S32 and a U8.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658256)]
    public class BattleHintNumberB2C : PlayerEvent
    {
        public uint TargetObjID;
        public int Value;
        public byte State;

        public BattleHintNumberB2C()
        {
        }

        public BattleHintNumberB2C(uint objId, int hp, byte state)
        {
            this.TargetObjID = objId;
            this.Value = hp;
            this.State = state;
        }

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutU32(this.TargetObjID);
            output.PutS32(this.Value);
            output.PutU8(this.State);
        }

        /// <summary>
        /// Must read the fields in exactly the order WriteExternal puts them, after the base
        /// fields, or every later value shifts.
        /// </summary>
        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            this.TargetObjID = input.GetU32();
            this.Value = input.GetS32();
            this.State = input.GetU8();
        }
    }
}

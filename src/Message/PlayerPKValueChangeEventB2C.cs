/*
 * A player event carrying the current PK value as a signed 32-bit integer after the base event
 * fields.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658270)]
    public class PlayerPKValueChangeEventB2C : PlayerEvent
    {
        public int CurPKValue;

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutS32(CurPKValue);
        }

        /// <summary>
        /// Reads the base fields first, matching the order WriteExternal uses.
        /// </summary>
        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            CurPKValue = input.GetS32();
        }
    }
}

/*
 * An object event carrying a unit's current PK level as one enum byte after the base event fields.
 */
using CommonAI.Data;
using CommonAI.Zone;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658265)]
    public class PlayerPKLvChangeEventB2C : ObjectEvent
    {
        /// <summary>
        /// Starts at PKLevel.Normal until it is set or read.
        /// </summary>
        public PKLevel CurLv = PKLevel.Normal;

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutEnum8(CurLv);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            CurLv = input.GetEnum8<PKLevel>();
        }
    }
}

/*
 * Client action that turns auto-guard on or off for a unit. The flag follows the base action
 * fields as one boolean, and reading must take it from that same place.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(0x00FFF004)]
    public class PlayerAutoGuardEventC2B : ObjectAction
    {
        /// <summary>
        /// Stays false unless the constructor or a read sets it.
        /// </summary>
        public bool Flag=false;
        public PlayerAutoGuardEventC2B()
        {
        }
        public PlayerAutoGuardEventC2B(uint unit_id, bool flag) : base(unit_id)
        {
            Flag = flag;
        }

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutBool(Flag);
        }
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            Flag = input.GetBool();
        }
    }
}

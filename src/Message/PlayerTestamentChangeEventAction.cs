/*
 * Carries one byte of testament id after the base action fields, written and read in that order.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    //主角修改了天书
    [MessageType(0x00FFF002)]
    public class PlayerTestamentChangeEventAction : ObjectAction
    {
        /// <summary>
        /// A byte, so ids above 255 can't be carried.
        /// </summary>
        public byte TestamentID = 0;

        public PlayerTestamentChangeEventAction()
        {
        }
        public PlayerTestamentChangeEventAction(uint unit_id, byte testamentID) : base(unit_id)
        {
            TestamentID = testamentID;
        }

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);

            output.PutU8(TestamentID);
        }
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);

            TestamentID= input.GetU8();
        }
    }
}

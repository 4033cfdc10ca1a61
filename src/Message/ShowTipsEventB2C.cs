/*
 * A player event carrying one message string, written as UTF after the base event fields.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658260)]
    public class ShowTipsEventB2C : PlayerEvent
    {
        public string Msg = null;

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutUTF(this.Msg);
        }

        /// <summary>
        /// Reads the base fields first, matching the write order.
        /// </summary>
        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            this.Msg = input.GetUTF();
        }
    }
}

/*
 * A player event telling which item was received. It holds an icon name, a quantity and a quality,
 * serialized after the base fields as one UTF string and two S32 values.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658275)]
    public class PlayerGotItemB2C : PlayerEvent
    {
        public string IconName;
        public int Qty;
        public int Quality;

        /// <summary>
        /// Copies only the three item fields into a new instance; state held by the base event is
        /// not copied.
        /// </summary>
        public object Clone()
        {
            PlayerGotItemB2C got = new PlayerGotItemB2C();
            got.IconName = IconName;
            got.Qty = Qty;
            got.Quality = Quality;
            return got;
        }

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutUTF(this.IconName);
            output.PutS32(this.Qty);
            output.PutS32(Quality);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            this.IconName = input.GetUTF();
            this.Qty = input.GetS32();
            this.Quality = input.GetS32();
        }
    }
}

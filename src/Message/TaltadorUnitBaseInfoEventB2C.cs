/*
 * An object event wrapping one TaltadorUnitBaseInfo, externalized with PutExt after the base event
 * fields and rebuilt with GetExt on read.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;
using SolleDex.Plugin;

namespace SolleDex.Message
{
    [MessageType(251658242)]
	public class TaltadorUnitBaseInfoEventB2C : ObjectEvent
    {
        public TaltadorUnitBaseInfo Props = null;

        public TaltadorUnitBaseInfoEventB2C()
        {

        }

        /// <summary>
        /// Leaves the object ID to the base's parameterless constructor; the unit_id overload
        /// forwards the ID to the base.
        /// </summary>
        public TaltadorUnitBaseInfoEventB2C(TaltadorUnitBaseInfo props)
        {
            this.Props = props;
        }

        public TaltadorUnitBaseInfoEventB2C(uint unit_id, TaltadorUnitBaseInfo props) : base(unit_id)
        {
            this.Props = props;
        }

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutExt(this.Props);
        }

        /// <summary>
        /// Reads the base fields first, matching the write order.
        /// </summary>
        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            this.Props = input.GetExt<TaltadorUnitBaseInfo>();
        }
    }
}

/*
 * A player event wrapping one TaltadorUnitProp, externalized with PutExt after the base fields and
 * read back with GetExt.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;
using SolleDex.Plugin;

namespace SolleDex.Message
{
    [MessageType(251658243)]
	public class TaltadorUnitPropEventB2C : PlayerEvent
    {
        /// <summary>
        /// Null until it is set by a constructor or read from a stream.
        /// </summary>
        public TaltadorUnitProp Props = null;

        public TaltadorUnitPropEventB2C()
        {

        }

        public TaltadorUnitPropEventB2C(TaltadorUnitProp props)
        {
            this.Props = props;
        }

        /// <summary>
        /// Passes unit_id to the PlayerEvent base constructor, which the one-argument overload does
        /// not do.
        /// </summary>
        public TaltadorUnitPropEventB2C(uint unit_id, TaltadorUnitProp props) : base(unit_id)
        {
            this.Props = props;
        }

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutExt(this.Props);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            this.Props = input.GetExt<TaltadorUnitProp>();
        }
    }
}

/*
 * Action with no payload of its own. Both overrides only call the base, so the wire form is just
 * the base action fields.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(0x00FFF003)]
    public class PlayerPutRefineSoulItemAction : ObjectAction
    {
        public PlayerPutRefineSoulItemAction()
        {
        }

        /// <summary>
        /// Passes the unit id to the base and stores nothing else.
        /// </summary>
        public PlayerPutRefineSoulItemAction(uint unit_id) : base(unit_id)
        {

        }

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);

        }


    



    }
}

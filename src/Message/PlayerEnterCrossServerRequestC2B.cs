/*
 * Adds no fields and no overrides, so its wire form is just the base action data.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    //请求开始进入跨服
    [MessageType(0x00FFF005)]
    public class PlayerEnterCrossServerRequestC2B : ObjectAction
    {
        public PlayerEnterCrossServerRequestC2B()
        {
        }
        public PlayerEnterCrossServerRequestC2B(uint unit_id) : base(unit_id)
        {
        }
   
    }
}

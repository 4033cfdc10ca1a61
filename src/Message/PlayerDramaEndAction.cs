/*
 * Carries a drama id string after the base action fields, and ReadExternal takes it back in that
 * order.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    //主角剧情动画播放完的时候同步一下服务器
    [MessageType(0x00FFF001)]
    public class PlayerDramaEndAction : ObjectAction
    {
        /// <summary>
        /// Stays null until the constructor or ReadExternal sets it, and PutUTF writes whatever it
        /// holds.
        /// </summary>
        public string dramaId = null;

        public PlayerDramaEndAction()
        {
        }
        public PlayerDramaEndAction(uint unit_id,string id) : base(unit_id)
        {
            dramaId = id;
        }

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);

            output.PutUTF(dramaId);
        }
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);

            dramaId = input.GetUTF();
        }
    }
}

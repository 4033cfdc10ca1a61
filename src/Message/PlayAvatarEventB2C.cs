/*
 * An object event carrying a list of avatar info entries. The list is written after the base event
 * fields, with each item written by PutExt and read back by GetExt.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;
using System.Collections.Generic;
using SolleDex.Plugin;

namespace SolleDex.Message
{
    [MessageType(251658241)]
    public class PlayAvatarEventB2C : ObjectEvent
    {
        public List<TaltadorAvatarInfo> AvatarList = null;

        public PlayAvatarEventB2C()
        {

        }

        /// <summary>
        /// Passes no ID to the base constructor; only the two-argument overload forwards unit_id to
        /// the base.
        /// </summary>
        public PlayAvatarEventB2C(List<TaltadorAvatarInfo> avatar)
        {
            this.AvatarList = avatar;
        }

        public PlayAvatarEventB2C(uint unit_id, List<TaltadorAvatarInfo> avatar) : base(unit_id)
        {
            this.AvatarList = avatar;
        }

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutList<TaltadorAvatarInfo>(this.AvatarList, output.PutExt);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            this.AvatarList = input.GetList<TaltadorAvatarInfo>(input.GetExt<TaltadorAvatarInfo>);
        }
    }
}

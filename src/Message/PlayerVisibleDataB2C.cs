/*
 * Visible data for a player unit: base info, a list of avatar entries, optional PK info and
 * optional scene info. They are written and read in that order through PutExt/GetExt and an
 * externalized avatar list. Unlike the monster data, the name and card-data setters do nothing
 * here, so any name or card source passed in is dropped.
 */
using CommonAI.data;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using System.Collections.Generic;
using SolleDex.Plugin;

namespace SolleDex.Message
{
    [MessageType(251658248)]
    public class PlayerVisibleDataB2C : IExternalizable, IUnitVisibleData
    {
        public TaltadorUnitBaseInfo BaseInfo = new TaltadorUnitBaseInfo();
        public List<TaltadorAvatarInfo> AvatarList = new List<TaltadorAvatarInfo>();
        public PKInfo UnitPKInfo = null;
        public SceneInfo UnitSceneInfo = null;

        public void WriteExternal(IOutputStream output)
        {
            output.PutExt(this.BaseInfo);
            output.PutList<TaltadorAvatarInfo>(this.AvatarList, output.PutExt);
            output.PutExt(this.UnitPKInfo);
            output.PutExt(this.UnitSceneInfo);
        }

        public void ReadExternal(IInputStream input)
        {
            // Replaces the pre-initialized BaseInfo and AvatarList with whatever the stream
            // yields.
            this.BaseInfo = input.GetExt<TaltadorUnitBaseInfo>();
            this.AvatarList = input.GetList<TaltadorAvatarInfo>(input.GetExt<TaltadorAvatarInfo>);
            this.UnitPKInfo = input.GetExt<PKInfo>();
            this.UnitSceneInfo = input.GetExt<SceneInfo>();
        }

        public void setVisibleName(string name)
        {
        }

        public void setVisibleCardData(ICardData datas)
        {
        }
    }
}

/*
 * Visible data for a summoned unit: the master's object ID as a U32, followed by a list of
 * externalized avatar entries. The name and card-data setters are empty, so any name or card
 * source handed to this type is discarded.
 */
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using System.Collections.Generic;

namespace SolleDex.Message
{
    [MessageType(251658266)]
    public class SummonUnitVisibleDataB2C : IExternalizable, IUnitVisibleData
    {
        public uint MasterObjID = 0;
        /// <summary>
        /// Null until it is read from a stream or set by the caller.
        /// </summary>
        public List<Plugin.TaltadorAvatarInfo> AvatarList = null;

        public void ReadExternal(IInputStream input)
        {
            this.MasterObjID = input.GetU32();
            this.AvatarList = input.GetList<Plugin.TaltadorAvatarInfo>(input.GetExt<Plugin.TaltadorAvatarInfo>);
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutU32(this.MasterObjID);
            output.PutList<Plugin.TaltadorAvatarInfo>(this.AvatarList, output.PutExt);
        }

        public void setVisibleName(string name)
        {

        }

        public void setVisibleCardData(CommonAI.data.ICardData datas)
        {

        }
    }
}

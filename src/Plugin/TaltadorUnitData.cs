using System;
using System.Collections.Generic;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    /// <summary>
    /// Server-side data of a unit: its base info and avatars. Base info stays null until the server
    /// sets it.
    /// </summary>
    [MessageType(0x09001003)]
    [Expandable]
    public class TaltadorUnitData : ICloneable, IExternalizable
    {
        public TaltadorUnitBaseInfo BaseInfo = null;
        public List<TaltadorAvatarInfo> AvatarList = new List<TaltadorAvatarInfo>();

        /// <summary>
        /// The copy has its own base info and its own list.
        /// </summary>
        public object Clone()
        {
            var output = new TaltadorUnitData();
            if (BaseInfo != null)
                output.BaseInfo = (TaltadorUnitBaseInfo)BaseInfo.Clone();
            if (AvatarList != null)
                output.AvatarList = new List<TaltadorAvatarInfo>(AvatarList);
            return output;
        }

        /// <summary>
        /// Order: base info, then the avatar list.
        /// </summary>
        public void WriteExternal(IOutputStream output)
        {
            output.PutExt(BaseInfo);
            output.PutList(AvatarList, output.PutExt);
        }

        public void ReadExternal(IInputStream input)
        {
            BaseInfo = input.GetExt<TaltadorUnitBaseInfo>();
            AvatarList = input.GetList(input.GetExt<TaltadorAvatarInfo>);
        }
    }
}

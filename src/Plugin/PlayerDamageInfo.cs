/*
 * Records how much damage one player did, along with that player's base info and uuid. The info is
 * written as a nested record, then the damage as a signed 32-bit int, then the uuid string.
 */
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;
using System;

namespace SolleDex.Plugin
{
    [MessageType(0x09001017)]
    [Expandable]
    public class PlayerDamageInfo : ICloneable, IExternalizable
    {
        public TaltadorUnitBaseInfo PlayerInfo;
        public int Damage;
        public string PlayerUUID;
        public object Clone()
        {
            var output = new PlayerDamageInfo();
            output.Damage = Damage;
            // The copy shares the same PlayerInfo object rather than cloning it, so changes made
            // through either one show in both.
            output.PlayerInfo = PlayerInfo;
            output.PlayerUUID = PlayerUUID;
            return output;
        }
        public void ReadExternal(IInputStream input)
        {
            PlayerInfo = input.GetExt<TaltadorUnitBaseInfo>();
            Damage = input.GetS32();
            PlayerUUID = input.GetUTF();
        }
        public void WriteExternal(IOutputStream output)
        {
            output.PutExt(PlayerInfo);
            output.PutS32(Damage);
            output.PutUTF(PlayerUUID); 
        }

    }
}

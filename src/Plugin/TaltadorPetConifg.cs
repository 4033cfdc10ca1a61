/*
 * Pet configuration holding the follow mode plus a fate type and value. Clone and the serializer
 * both carry only Mode, as one byte.
 */
using System;
using CommonAI.Data;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(0x09001013)]
    [Expandable]
    public class TaltadorPetConifg : ICloneable, IExternalizable
    {
        /// <summary>
        /// Backed by byte, so PutEnum8 writes it as one byte. The values are 0 for active attack, 1
        /// for passive attack and 2 for follow master.
        /// </summary>
        public enum TaltadorPetFollowMode : byte
        {
            //主动攻击
            ActiveAtk = 0,
            //被动攻击
            PassiveAtk,
            //跟随
            FollowMaster

        }
        public TaltadorPetFollowMode Mode;
        public UnitFateType fateType;
        public int fateValue;
        public object Clone()
        {
            var output = new TaltadorPetConifg();          
            output.Mode = Mode;
            return output;
        }
        public void ReadExternal(IInputStream input)
        {           
            Mode = input.GetEnum8<TaltadorPetFollowMode>();
        }
        public void WriteExternal(IOutputStream output)
        {
            output.PutEnum8(Mode);
        }     
    }
}

/*
 * Holds the fields of a unit's base info and copies or serializes them in one fixed order. Clone
 * copies each field by hand, and ReadExternal mirrors WriteExternal type for type: UTF name, three
 * 32-bit ints (level, server, force, title, split around two UTF guild strings), then one unsigned
 * byte for testament and one byte for the special state. Any new field has to go into Clone and
 * into both stream methods at the same position, or every later field reads shifted.
 */
using System;
using CommonAI;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    /// <summary>
    /// Name, level, server, guild, force, title, testament and special state of a unit.
    /// </summary>
    [MessageType(0x09001004)]
    [Expandable]
    public class TaltadorUnitBaseInfo : ICloneable, IExternalizable
    {
        public string name = null;
        public int UnitLv = 0;
        public int ServerID = 0;
        public string GuildID = null;
        public string GuildName = null;
        public int force = 0;
        public int TitleID = 0;
        public byte Testament = 0;
        public TaltadorConstConfig.SpecialState SPState = TaltadorConstConfig.SpecialState.SS_None;

        /// <summary>
        /// Every field is a value type or an immutable string, so this memberwise copy shares
        /// nothing that an edit to either object could change in the other.
        /// </summary>
        public object Clone()
        {
            var output = new TaltadorUnitBaseInfo();
            output.name = name;
            output.UnitLv = UnitLv;
            output.ServerID = ServerID;
            output.GuildID = GuildID;
            output.GuildName = GuildName;
            output.force = force;
            output.TitleID = TitleID;
            output.Testament = Testament;
            output.SPState = SPState;
            return output;
        }

        /// <summary>
        /// Order must match WriteExternal: name, level, server, guild id and name, force, title,
        /// testament, special state.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            name = input.GetUTF();
            UnitLv = input.GetS32();
            ServerID = input.GetS32();
            GuildID = input.GetUTF();
            GuildName = input.GetUTF();
            force = input.GetS32();
            TitleID = input.GetS32();
            Testament = input.GetU8();
            SPState = input.GetEnum8<TaltadorConstConfig.SpecialState>();
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(name);
            output.PutS32(UnitLv);
            output.PutS32(ServerID);
            output.PutUTF(GuildID);
            output.PutUTF(GuildName);
            output.PutS32(force);
            output.PutS32(TitleID);
            // Written as one unsigned byte, so it holds 0 to 255.
            output.PutU8(Testament);
            // The enum's underlying type is byte, so the special state also takes one byte; the
            // reader must use GetEnum8 to match.
            output.PutEnum8(SPState);
        }
    }
}

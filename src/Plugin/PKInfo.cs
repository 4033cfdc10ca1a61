/*
 * Holds a unit's PK level, PK mode and PK value, with a copy method and a fixed wire layout. Level
 * and mode take one byte each, then the value follows as a signed 32-bit int.
 */
using System;
using CommonAI.Data;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(0x09001010)]
    [Expandable]
    public class PKInfo : ICloneable, IExternalizable
    {
        public PKLevel CurPKLevel = PKLevel.LowEvil;
        public PKMode CurPKMode = PKMode.Peace;
        public int CurPKValue = 0;

        public object Clone()
        {
            var output = new PKInfo();
            output.CurPKLevel = CurPKLevel;
            output.CurPKMode = CurPKMode;
            output.CurPKValue = CurPKValue;
            return output;
        }
        /// <summary>
        /// Reads in exactly the order WriteExternal writes, and reordering either side would shift
        /// every later field.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            CurPKLevel = input.GetEnum8<PKLevel>();
            CurPKMode = input.GetEnum8<PKMode>();
            CurPKValue = input.GetS32();
        }
        public void WriteExternal(IOutputStream output)
        {
            output.PutEnum8(CurPKLevel);
            output.PutEnum8(CurPKMode);
            output.PutS32(CurPKValue);
        }
    }
}

/*
 * Per-scene setting that says whether auto-guard is allowed, copied and serialized as a single
 * boolean.
 */
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;
using System;

namespace SolleDex.Plugin
{
    [MessageType(0x09001016)]
    [Expandable]
    public class SceneInfo : ICloneable, IExternalizable
    {
        /// <summary>
        /// True by default, so a fresh instance allows auto-guard until a read or a caller sets it.
        /// </summary>
        public bool AllowAutoGuard = true;

        public object Clone()
        {
            var output = new SceneInfo();
            output.AllowAutoGuard = AllowAutoGuard;
            return output;

        }
        public void ReadExternal(IInputStream input)
        {
            AllowAutoGuard = input.GetBool();
        }
        public void WriteExternal(IOutputStream output)
        {
            output.PutBool(AllowAutoGuard);
        }
    }
}

/*
 * Bundles a pet's four parts into one record: base info, unit properties, skill info and follow
 * config. Clone copies each non-null part through that part's own Clone and leaves missing parts
 * null. The serializer writes and reads the parts as nested records in one fixed order.
 */
using System;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(0x09001011)]
    [Expandable]
    public class PetData : ICloneable, IExternalizable
    {
        public TaltadorPetConifg PetConfig = null;
        public PetBaseInfo BaseInfo = null;
        public TaltadorUnitProp UnitProp = null;
        public TaltadorUnitSkillInfo SkillInfo = null;

        public object Clone()
        {
            var data = new PetData();

            if (BaseInfo != null)
                data.BaseInfo = (PetBaseInfo)BaseInfo.Clone();

            if (UnitProp != null)
                data.UnitProp = (TaltadorUnitProp)UnitProp.Clone();

            if (SkillInfo != null)
                data.SkillInfo = (TaltadorUnitSkillInfo)SkillInfo.Clone();

            if (PetConfig != null)
                data.PetConfig = (TaltadorPetConifg)PetConfig.Clone();

            return data;
        }
        /// <summary>
        /// The order is base info, unit properties, skill info, then config. It differs from the
        /// order in Clone but must match WriteExternal.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            BaseInfo = input.GetExt<PetBaseInfo>();
            UnitProp = input.GetExt<TaltadorUnitProp>();
            SkillInfo = input.GetExt<TaltadorUnitSkillInfo>();
            PetConfig = input.GetExt<TaltadorPetConifg>();
        }
        public void WriteExternal(IOutputStream output)
        {
            output.PutExt(BaseInfo);
            output.PutExt(UnitProp);
            output.PutExt(SkillInfo);
            output.PutExt(PetConfig);
        }
    }
}

/*
 * Holds a list of unit skills that can be cloned and serialized, with each skill written and read
 * through the stream's extension methods.
 */
using CommonAI.Zone;
using CommonLang.IO.Attribute;
using System;
using System.Collections.Generic;
using CommonLang;
using CommonLang.IO;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(150999042)]
    [Expandable]
    public class TaltadorUnitSkillInfo : ICloneable, IExternalizable
    {
        public List<GameSkill> UnitSkills = null;
        public TaltadorUnitSkillInfo()
        {
        }

        public object Clone()
        {
            TaltadorUnitSkillInfo copy = new TaltadorUnitSkillInfo();
            copy.UnitSkills = CUtils.CloneList(UnitSkills);
            return copy;
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutList(UnitSkills, output.PutExt);
        }

        public void ReadExternal(IInputStream input)
        {
            // Replaces the field with a newly read list, and the element type GameSkill fixes what
            // GetExt builds for each entry.
            UnitSkills = input.GetList(input.GetExt<GameSkill>);
        }
    }
}

/*
 * Describes the extra attack data that a skill or effect carries: a skill template ID plus two
 * numeric-formula IDs, one for percentage damage and one for absolute damage. GetAttackID exposes
 * the skill ID. Clone copies all three ints. WriteExternal and ReadExternal write and read them as
 * signed 32-bit values in one fixed order.
 */
using System;
using CommonLang.IO.Attribute;
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.Property;
using CommonAI.Zone.Attributes;

namespace SolleDex.Plugin
{
    //------------------------------------TaltadorAttackProperties---------------
    [MessageType(0xB0002)]
    [Desc("攻击属性")]
    [Expandable]
    public class TaltadorAttackProperties : IAttackProperties, ICloneable, IExternalizable
    {
        /// <summary>
        /// GetAttackID returns this value unchanged, so it serves as the attack's identifier for
        /// callers.
        /// </summary>
        [Desc("技能ID（伤害判定，无填-1）", "技能ID")]
        [TemplateID(typeof(SkillTemplate))]
        public int SkillTemplateID = 0;

        //Buff伤害（SkillEffect伤害）
        [Desc("伤害百分比公式ID", "数值公式ID")]
        public int DamagePerID = 0;

        //普攻技能（绝对值伤害）
        [Desc("伤害绝对值公式ID", "数值公式ID")]
        public int DamageModiferID = 0;

        //-------------------性能--------------------
        public int GetAttackID()
        {
            return SkillTemplateID;
        }

        //-------------------ToString()-------------------
        public override string ToString()
        {
            return "Taltador 攻击扩展属性";
        }

        //-------------------------------数据访问------------------------------
        public object Clone()
        {
            TaltadorAttackProperties ret = new TaltadorAttackProperties();
            ret.SkillTemplateID = SkillTemplateID;
            ret.DamagePerID = DamagePerID;
            ret.DamageModiferID = DamageModiferID;
            return ret;
        }

        //----------------------------------序列化接口--------------------------
        public void WriteExternal(IOutputStream output)
        {
            output.PutS32(SkillTemplateID);
            output.PutS32(DamagePerID);
            output.PutS32(DamageModiferID);
        }

        /// <summary>
        /// Reads the fields in the same order that WriteExternal puts them; reordering either side
        /// alone would shift every value into the wrong field.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            SkillTemplateID = input.GetS32();
            DamagePerID = input.GetS32();
            DamageModiferID = input.GetS32();
        }
    }
}

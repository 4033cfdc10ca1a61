/*
 * Holds a spell's extension settings: per-axis scale factors defaulting to 1, a refine-soul flag
 * and a target-unit filter defaulting to ALL. Clone copies all five fields, and WriteExternal and
 * ReadExternal encode them in one matching order.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720902)]
    [Desc("法术属性")]
    [Expandable]
    public class TaltadorSpellProperties : ISpellProperties
    {
        [Desc("Spell缩放X轴-参数设置")]
        public float FileBodyScale_X = 1.0F;
        [Desc("Spell缩放Y轴-参数设置")]
        public float FileBodyScale_Y = 1.0F;
        [Desc("Spell缩放Z轴-参数设置")]
        public float FileBodyScale_Z = 1.0F;

        [Desc("是否为炼魂特效")]
        public bool IsRefineSoul = false;

        /// <summary>
        /// Stored through PutEnum8 and GetEnum8, unlike the 32-bit encoding used for buff
        /// abilities.
        /// </summary>
        [Desc("目标作用类型")]
        public TaltadorSkillProperties.TargetUnitType NeedTargetType = TaltadorSkillProperties.TargetUnitType.ALL;
        public TaltadorSpellProperties()
        {
        }
        public override string ToString()
        {
            return "Taltador 法术扩展属性";
        }

        public object Clone()
        {
            TaltadorSpellProperties obj = new TaltadorSpellProperties();
            obj.FileBodyScale_X = this.FileBodyScale_X;
            obj.FileBodyScale_Y = this.FileBodyScale_Y;
            obj.FileBodyScale_Z = this.FileBodyScale_Z;
            obj.NeedTargetType = this.NeedTargetType;
            obj.IsRefineSoul = this.IsRefineSoul;
            return obj;
        }
        /**序列化*/
        public void WriteExternal(IOutputStream output)
        {
            // The layout is three 32-bit floats for X, Y and Z, then the target type, then
            // IsRefineSoul last. A field added here must be read at the same position in
            // ReadExternal.
            output.PutF32(this.FileBodyScale_X);
            output.PutF32(this.FileBodyScale_Y);
            output.PutF32(this.FileBodyScale_Z);
            output.PutEnum8<TaltadorSkillProperties.TargetUnitType>(this.NeedTargetType);

            output.PutBool(this.IsRefineSoul);
        }

        /**反序列化*/
        public void ReadExternal(IInputStream input)
        {
            // Must mirror WriteExternal's order exactly, because a single mismatch misaligns every
            // value read after it.
            this.FileBodyScale_X = input.GetF32();
            this.FileBodyScale_Y = input.GetF32();
            this.FileBodyScale_Z = input.GetF32();
            this.NeedTargetType = input.GetEnum8<TaltadorSkillProperties.TargetUnitType>();
            this.IsRefineSoul = input.GetBool();
        }
    }
}

/*
 * Skill extension properties with no fields of their own. Clone returns a new instance, and the
 * stream methods write and read nothing. The two byte-sized enums declared here each hold a single
 * member with value 0.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720901)]
    [Desc("技能扩展属性")]
    [Expandable]
    public class TaltadorSkillProperties : ISkillProperties
    {
        /// <summary>
        /// Sent as one byte.
        /// </summary>
        public enum TargetUnitType : byte
        {
            /// <summary>
            /// The only target type; as the first member it is 0, the default of any unset field of
            /// this enum.
            /// </summary>
            ALL,
        }

        public override string ToString()
        {
            return "Taltador 技能扩展属性";
        }

        public object Clone()
        {
            return new TaltadorSkillProperties();
        }

        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }

    /// <summary>
    /// Sent as one byte.
    /// </summary>
    public enum TaltadorSkillType : byte
    {
        /// <summary>
        /// The only skill type, value 0, so a default TaltadorSkillType is Active.
        /// </summary>
        Active,
    }
}

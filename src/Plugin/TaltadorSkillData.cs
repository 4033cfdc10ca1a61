/*
 * Skill records. GameSkill holds a unit's skill id, level, type, talent levels, timestamp,
 * cooldown cut and auto-launch flag. The launch-mode data describes the shape shown when aiming a
 * skill, with its sizes. Each class has a Clone and a fixed serialization order that both of its
 * methods must share.
 */
using System;
using CommonAI.Zone.Helper;
using CommonLang;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(0x09001005)]
    [Expandable]
    public class GameSkill : ICloneable, IExternalizable
    {
        /// <summary>
        /// The defaults give an active level-1 skill with talent levels of 1 and auto launch on.
        /// </summary>
        public TaltadorSkillType SkillType = TaltadorSkillType.Active;
        public int SkillID = 0;
        public int SkillLevel = 1;
        public int TalentSkillLevel1 = 1;
        public int TalentSkillLevel2 = 1;
        public int TalentSkillLevel3 = 1;
        /// <summary>
        /// Millisecond timestamp held as a 64-bit long and written with PutS64.
        /// </summary>
        public long SkillTimestampMS = 0;
        public int SkillCDDecreasePercent = 0;
        public bool AutoLaunch = true;

        /// <summary>
        /// Map from a uint key to an int, created empty for each instance. Clone and the serializer
        /// don't touch it, so a clone starts with an empty map.
        /// </summary>
        public HashMap<uint, int> mHitUnits = new HashMap<uint, int>();


        public GameSkill()
        {
        }

        public GameSkill(int skillId)
        {
            SkillID = skillId;
        }

        /// <summary>
        /// autoLaunch defaults to true, matching the field default.
        /// </summary>
        public GameSkill(int skillId, TaltadorSkillType type, bool autoLaunch = true)
        {
            SkillID = skillId;
            SkillType = type;
            AutoLaunch = autoLaunch;
        }

        /// <summary>
        /// Sum of the skill level and the first talent level; for example, level 3 with talent 2
        /// gives 5.
        /// </summary>
        public int GetPassiveLevel()
        {
            return SkillLevel + TalentSkillLevel1;
        }

        public object Clone()
        {
            var output = new GameSkill();
            output.SkillID = SkillID;
            output.SkillLevel = SkillLevel;
            output.SkillType = SkillType;
            output.TalentSkillLevel1 = TalentSkillLevel1;
            output.TalentSkillLevel2 = TalentSkillLevel2;
            output.TalentSkillLevel3 = TalentSkillLevel3;
            output.SkillTimestampMS = SkillTimestampMS;
            output.SkillCDDecreasePercent = SkillCDDecreasePercent;
            output.AutoLaunch = AutoLaunch;
            return output;
        }
        /// <summary>
        /// Order is id, level, type as one byte, first talent level, 64-bit timestamp, cooldown
        /// percent, then auto launch. Only the first talent level goes on the wire, so a read
        /// leaves the other two at their current values.
        /// </summary>
        public void WriteExternal(IOutputStream output)
        {
            output.PutS32(SkillID);
            output.PutS32(SkillLevel);
            output.PutEnum8(SkillType);
            output.PutS32(TalentSkillLevel1);
            output.PutS64(SkillTimestampMS);
            output.PutS32(SkillCDDecreasePercent);
            output.PutBool(AutoLaunch);
        }
        public void ReadExternal(IInputStream input)
        {
            SkillID = input.GetS32();
            SkillLevel = input.GetS32();
            SkillType = input.GetEnum8<TaltadorSkillType>();
            TalentSkillLevel1 = input.GetS32();
            SkillTimestampMS = input.GetS64();
            SkillCDDecreasePercent = input.GetS32();
            AutoLaunch = input.GetBool();
        }
    }

    [Desc("施法区域提示")]
    [MessageType(0x0900100A)]
    [Expandable]
    public class TaltadorSkillLaunchModeData : ICloneable, IExternalizable
    {
        /// <summary>
        /// Backed by byte, so PutEnum8 stores it in one byte.
        /// </summary>
        public enum TaltadorSkillLaunchMode : byte
        {
            [Desc("普通模式")]
            Mode_None = 0,
            [Desc("箭头模式")]
            Mode_Arrow = 1,
            [Desc("扇形模式")]
            Mode_Fan = 2,
            [Desc("区域模式")]
            Mode_Area = 3,
            [Desc("缠绕")]
            Mode_Twine = 4,
        }

        /// <summary>
        /// Mode_None by default with every size at zero and the guide hidden, so a fresh instance
        /// describes no shape.
        /// </summary>
        [Desc("施法模式")]
        public TaltadorSkillLaunchMode Mode = TaltadorSkillLaunchMode.Mode_None;
        [Desc("技能范围半径")]
        public float Shape_Radius = 0.0f; 


        [Desc("箭头模式下代表箭头宽度")]
        public float Shape_Width = 0.0f;

        [Desc("扇形模式下代表扇形展开范围")]
        public int Shape_Angle = 0;

        [Desc("施放点和单位中心点偏移距离")]
        public float Shape_LaunchCenterOffset = 0.0f;

        [Desc("缠绕非中心圆的长")]
        public float TwineNotCircleLength = 0.0f;

        [Desc("缠绕非中心圆的宽")]
        public float TwineNotCircleWidth = 0.0f;

        [Desc("缠绕中心圆的缩放比")]
        public float TwineCircleScale = 0.0f;

        [Desc("显示施法引导")]
        public bool ShowLaunchGuide = false;

        public object Clone()
        {
            var output = new TaltadorSkillLaunchModeData();
            output.Mode = Mode;
            output.Shape_Radius = Shape_Radius;
            output.Shape_Angle = Shape_Angle;
            output.Shape_Width = Shape_Width;
            output.Shape_LaunchCenterOffset = Shape_LaunchCenterOffset;
            output.TwineNotCircleLength = TwineNotCircleLength;
            output.TwineNotCircleWidth = TwineNotCircleWidth;
            output.TwineCircleScale = TwineCircleScale;
            output.ShowLaunchGuide = ShowLaunchGuide;
            return output;
        }

        /// <summary>
        /// Writes Shape_Angle before Shape_Width even though Width is declared first. ReadExternal
        /// mirrors this, so both must change together.
        /// </summary>
        public void WriteExternal(IOutputStream output)
        {
            output.PutEnum8(Mode);
            output.PutF32(Shape_Radius);
            output.PutS32(Shape_Angle);
            output.PutF32(Shape_Width);
            output.PutF32(Shape_LaunchCenterOffset);
            output.PutF32(TwineNotCircleLength);
            output.PutF32(TwineNotCircleWidth);
            output.PutF32(TwineCircleScale);
            output.PutBool(ShowLaunchGuide);
        }
        /// <summary>
        /// Floats are read as 32-bit values and the angle as a signed int, matching each Put call
        /// in WriteExternal.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            Mode = input.GetEnum8<TaltadorSkillLaunchMode>();
            Shape_Radius = input.GetF32();
            Shape_Angle = input.GetS32();
            Shape_Width = input.GetF32();
            Shape_LaunchCenterOffset = input.GetF32();
            TwineNotCircleLength = input.GetF32();
            TwineNotCircleWidth = input.GetF32();
            TwineCircleScale = input.GetF32();
            ShowLaunchGuide = input.GetBool();
        }
    }
}

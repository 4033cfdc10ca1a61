/*
 * Holds fixed attribute ranges as min/max pairs and converts attack speed into a normal-attack
 * cooldown. The bounds are static read-only fields, and the only one GetNormalAttackCD reads is
 * BaseAttackSpeed. It scales the cooldown up when speed is below the base and down when it is
 * above.
 */
namespace SolleDex.Plugin
{
    public struct NumericalBound
    {
        /// 最小值
        public int MinValue;
        /// 最大值
        public int MaxValue;

        /// <summary>
        /// Stores the pair as given, without checking that min is not above max.
        /// </summary>
        public NumericalBound(int min, int max)
        {
            MinValue = min;
            MaxValue = max;
        }
    }


    /// <summary>
    /// HZ游戏各项属性的上、下限
    /// </summary>
    public class TaltadorStaticLimit
    {
        /// 人物攻速的基准值
        public static readonly int BaseAttackSpeed = 10000;

        /// 人物攻速的上、下限（万分比）
        public static readonly NumericalBound AttackSpeed = new NumericalBound(-5000, 25000);

        /// 人物移动速度的上、下限（万分比）
        public static readonly NumericalBound MoveSpeed = new NumericalBound(-5000, 5000);

        /// 技能冷却缩减上、下限（万分比）
        public static readonly NumericalBound SkillCoolCut = new NumericalBound(0, 4000);

        /// 减伤上、下限（万分比）
        public static readonly NumericalBound DamageRemit = new NumericalBound(0, 5000);

        /// 韧性上、下限（万分比）
        public static readonly NumericalBound Toughness = new NumericalBound(0, 3000);

        /// 伤害加深上、下限（万分比）
        public static readonly NumericalBound SkillDamageDeep = new NumericalBound(0, 5000);
        /// <summary>
        /// Uses the same 0 to 5000 range as SkillDamageDeep and ControlDeep.
        /// </summary>
        public static readonly NumericalBound CureDeep = new NumericalBound(0, 5000);

        /// 控制效果加深上、下限（万分比）
        public static readonly NumericalBound ControlDeep = new NumericalBound(0, 5000);

        /// <summary>
        /// 获取普攻的冷却间隔（根据当前的攻速来算）
        /// </summary>
        /// <param name="atkSpeed">当前攻速值</param>
        /// <param name="totalCDTime">普通攻击的总冷却时间</param>
        /// <returns>返回当前攻速的CD时间</returns>
        public static int GetNormalAttackCD(int atkSpeed, int totalCDTime)
        {
            //攻速小于基准值的话。
            if (atkSpeed < BaseAttackSpeed)
            {
                //反向计算公式： 1-（x-0）/(1-0) = atk/1; 这个是万分比反向算
                int speedValue = (totalCDTime * atkSpeed) / BaseAttackSpeed;
                // Below the base, cooldown grows linearly. With totalCDTime 1000 and atkSpeed
                // 5000, speedValue is 500 and the result is 1500. An atkSpeed of 0 gives 2000, and
                // negative speeds give more than double.
                return (totalCDTime * 2) - speedValue;
            }
            else if (BaseAttackSpeed < atkSpeed)
            {
                // Above the base, cooldown shrinks inversely: atkSpeed 20000 turns 1000 into 500.
                // This branch only runs when the divisor is over 10000, so it is never zero, and
                // integer division truncates.
                return (totalCDTime * BaseAttackSpeed) / atkSpeed;
            }
            else
                return totalCDTime;
        }
    }
}

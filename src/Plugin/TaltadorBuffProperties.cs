/*
 * Holds the extension settings attached to a buff: a dispel flag, an ordered list of ability
 * entries and an icon-visibility flag, plus a runtime list of presentation-layer virtual buffs.
 * Clone builds an independent copy of the three settings. WriteExternal and ReadExternal encode
 * those settings in one fixed field order, and both methods must keep that order. The virtual-buff
 * list is filled through addBuffVirtual and read through GetBuffVirtualList. It is neither cloned
 * nor serialized, so it exists only on the instance it was added to.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;
using System;
using System.Collections.Generic;

namespace SolleDex.Plugin
{
    [MessageType(720899)]
    [Desc("BUFF属性")]
    [Expandable]
    public class TaltadorBuffProperties : IBuffProperties
    {
        /// <summary>
        /// Members without explicit values count on from the previous member, so STUN is 1, FROZEN
        /// is 2 and so on up to ADD_TALENT at 72. PropChange stands apart at 256, and the last
        /// three members are 100 to 102. Entries are stored as 32-bit enum numbers, so inserting or
        /// reordering a member shifts every later number and changes the meaning of data written
        /// earlier.
        /// </summary>
        public enum TaltadorBuffAbility
        {
            [Desc("无")]
            None = 0,
            [Desc("属性变更")]
            PropChange = 0x100,
            [Desc("晕眩")]
            STUN = 1,
            [Desc("冰冻")]
            FROZEN,
            [Desc("吸收伤害护盾")]
            SHIELD_AbsorbDamage,
            [Desc("沉默")]
            Silent,
            [Desc("伤害减免")]
            DamageRemit,
            [Desc("嘲讽")]
            Mocking,
            [Desc("技能伤害变更")]
            SkillDamageChange,
            [Desc("能量消耗改变")]
            EnergyCost,
            [Desc("移动速度降低")]
            MoveSpeedDown,
            [Desc("流血")]
            Bleed,

            [Desc("加血")]
            AddHP,
            [Desc("能量变更")]
            MPChange,
            [Desc("标记")]
            Mark,
            [Desc("技能CD变更")]
            ChangeSkillTotalTime,
            [Desc("技能变更")]
            ChangeSkill,
            [Desc("无敌")]
            Invincible,
            [Desc("点燃")]
            Burn,
            [Desc("速度上升 + 免疫控制")]
            SpeedUpAndIngoreCtrl,
            [Desc("锁帧 + 免疫伤害控制")]
            Fridge,
            [Desc("隐身")]
            Stealth,
            [Desc("免疫控制")]
            IngoreCtrl,
            [Desc("闷棍")]
            Sap,
            [Desc("献祭（耗MP）")]
            Immolate_MP,
            [Desc("暗影状态")]
            ShadowState,
            [Desc("烙印1:定时，或者结束时，造成额外伤害.")]
            Brand,
            [Desc("Event:单位打到别人后触发.事件型")]
            Event_OnHitOther,
            [Desc("Event:单位收到伤害.事件型")]
            Event_OnHitDamageEvent,
            [Desc("变身")]
            ChangeAvatar,
            [Desc("激活技能")]
            ActiveSkill,
            [Desc("单位链接")]
            UnitLink,
            [Desc("虚无无视攻击（技能、BUFF）")]
            Nothingness,
            [Desc("无法被选中（客户端操作）")]
            Selectable,
            [Desc("限制伤害最多受到指定伤害")]
            SHIELD_LimitingDamage,
            [Desc("恐惧")]
            Fear,
            [Desc("反伤")]
            SHIELD_IronMaiden,
            [Desc("禁锢(和眩晕冰冻一样)")]
            JINGU,
            [Desc("加血(不会打断)")]
            AddHP_Unbroken,
            [Desc("无敌,放技能失效mmp")]
            Invincible_luanchSkillBreak,
            [Desc("根据生命值变更攻击伤害")]
            AttakUp_ByHp,
            [Desc("锁血N")]
            Lock_HP,
            [Desc("受击加血N%")]
            HitAttHp,
            [Desc("速度改变 + 免伤")]
            SpeedChg_DamageRemit,
            [Desc("免疫硬控，转换成减速50%")]
            IgnorCtrl_To_SpeedDown,
            [Desc("免控 & 速度变更")]
            IgnorCtrl_And_SpeedChg,
            [Desc("烙印1: 被标记，再次攻击触发")]
            Brand_1,
            [Desc("烙印2: 对指定目标的伤害提高")]
            Brand_2,
            [Desc("烙印3: 下次攻击额外伤害")]
            Brand_3,
            [Desc("烙印4：buff创建者攻击buff拥有者，改变拥有者属性")]
            Brand_4,
            [Desc("烙印5：buff创建者队友攻击buff拥有者，给队友增加回血buff")]
            Brand_5,
            [Desc("烙印6：结束创建一个新的法术")]
            Brand_6,
            [Desc("击杀玩家，创建新法术")]
            KillCreateSpeel,
            [Desc("移动速度提高")]
            MoveSpeedUp,
            [Desc("攻速")]
            AttackSpeed,
            [Desc("伤害附带debuff")]
            AttackAdditionDebuff,
            [Desc("减速，按时间衰减")]
            SpeedDown_Attenuation,
            [Desc("debuff创建者及队友攻击，回血")]
            Attack_AddHP,
            [Desc("护符，抵挡下一次致命伤害")]
            Remit_DeadlyDamage,
            [Desc("加速，按时间衰减")]
            SpeedUp_Attenuation,
            [Desc("诅咒，1-真实伤害")]
            Curse_RealDamage,
            [Desc("X技能击中，创建新的法术")]
            Hit_CreateSpell,
            [Desc("破甲")]
            Sunder_Armor,
            [Desc("攻击，范围回血")]
            Attack_RoundAddHP,
            [Desc("附加buff")]
            AddBuff,
            [Desc("压制")]
            YaZhi,
            [Desc("加血, 根据当前生命变化")]
            AddHPExt,
            [Desc("无法移动")]
            CanNotMove,
            [Desc("根据已损失生命值加血")]
            AddHPByLossHP,
            [Desc("攻击就回血(已损失生命)，回血")]
            Attack_AddHPEXT,
            [Desc("结束伤害类型buff")]
            Damage,
            [Desc("治疗毒天赋")]
            RemedyPoison,
            [Desc("护盾-受伤释放法术")]
            SHIELD_HitLaunchSpell,
            [Desc("增加天赋值")]
            ADD_TALENT,
	    /// <summary>
	    /// Explicit numbering resumes at 100, leaving 73 to 99 unused. Implicit members appended
	    /// after ADD_TALENT take those gaps, but more than 27 of them would reach 100 and duplicate
	    /// NextAttakCrit_AddHP, which C# accepts without error.
	    /// </summary>
	    [Desc("下次技能暴击 & 回血")]
            NextAttakCrit_AddHP = 100,
            [Desc("测试buff")]
            JSGTestBuff = 101,
            [Desc("攻击创建额外法术")]
            AttackCreateSpell = 102
        }
        /// <summary>
        /// The parameterless constructor leaves the ability at None. Clone and ReadExternal build
        /// nodes through the one-argument constructor.
        /// </summary>
        public class TaltadorBuffAbilityNode
        {
            public TaltadorBuffAbility ability = TaltadorBuffAbility.None;
            public TaltadorBuffAbilityNode()
            {

            }
            public TaltadorBuffAbilityNode(TaltadorBuffAbility a)
            {
                ability = a;
            }
            /// <summary>
            /// Returns the member name, or the bare number for a value with no named member; for
            /// example, 99 prints as "99".
            /// </summary>
            public override string ToString()
            {
                return this.ability.ToString();
            }
        }
        [Desc("BUFF是否可被驱散.", "BUFF属性.")]
        public bool Dispelled = true;
        /// <summary>
        /// WriteExternal emits the entries in list order and ReadExternal restores that same order.
        /// Nothing in this class rejects duplicate abilities.
        /// </summary>
        [Desc("描述BUFF具体作用及实际能力.", "BUFF能力列表.")]
        public List<TaltadorBuffProperties.TaltadorBuffAbilityNode> BuffAbilityList = new List<TaltadorBuffProperties.TaltadorBuffAbilityNode>();
        [Desc("是否显示BUFF ICON.", "BUFF属性.")]
        public bool ShowBuffIcon = true;
        //表现层buff，用来添加特效
        private List<TaltadorBuffVirtual> mBuffVirtualList = new List<TaltadorBuffVirtual>();
        public TaltadorBuffProperties()
        {
        }
        public override string ToString()
        {
            return "Taltador BUFF扩展属性";
        }

        /// <summary>
        /// Builds a new list presized to the source count and a new node for each ability, so
        /// editing the clone's nodes leaves the original's nodes unchanged. The clone starts with
        /// its own empty virtual-buff list.
        /// </summary>
        public object Clone()
        {
            TaltadorBuffProperties obj = new TaltadorBuffProperties();
            obj.Dispelled = this.Dispelled;
            obj.BuffAbilityList = new List<TaltadorBuffProperties.TaltadorBuffAbilityNode>(this.BuffAbilityList.Count);
            obj.ShowBuffIcon = this.ShowBuffIcon;
            foreach (TaltadorBuffProperties.TaltadorBuffAbilityNode node in this.BuffAbilityList)
            {
                obj.BuffAbilityList.Add(new TaltadorBuffProperties.TaltadorBuffAbilityNode(node.ability));
            }
            return obj;
        }

        /// <summary>
        /// The layout is bool Dispelled, a signed 32-bit count, that many 32-bit ability values,
        /// then bool ShowBuffIcon. For example, a dispellable buff with one STUN entry and its icon
        /// shown writes true, 1, 1, true.
        /// </summary>
        public void WriteExternal(IOutputStream output)
        {
            output.PutBool(Dispelled);
            int len = this.BuffAbilityList.Count;
            output.PutS32(len);
            for (int i = 0; i < len; i++)
            {
                output.PutEnum32<TaltadorBuffAbility>(this.BuffAbilityList[i].ability);
            }
            output.PutBool(ShowBuffIcon);
        }

        /// <summary>
        /// Reads the fields in exactly the order WriteExternal writes them. The list is cleared
        /// first, so a reused instance has its entries replaced rather than appended to. A count of
        /// zero or less leaves the list empty.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            Dispelled = input.GetBool();
            this.BuffAbilityList.Clear();
            int len = input.GetS32();
            for (int i = 0; i < len; i++)
            {
                this.BuffAbilityList.Add(new TaltadorBuffProperties.TaltadorBuffAbilityNode(input.GetEnum32<TaltadorBuffAbility>()));
            }
            ShowBuffIcon = input.GetBool();
        }

        public void addBuffVirtual(TaltadorBuffVirtual buffVirtual)
        {
            this.mBuffVirtualList.Add(buffVirtual);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes a caller makes to it affect this
        /// instance.
        /// </summary>
        public List<TaltadorBuffVirtual> GetBuffVirtualList()
        {
            return this.mBuffVirtualList;
        }
    }
}

/*
 * Defines the network message classes, each tagged with its own MessageType id, that carry battle
 * attribute changes, pet data, sounds, effects, quest state, attack and damage notices and drop
 * removal. Every class pairs WriteExternal with ReadExternal, and the two must put and get the
 * same fields in the same order and with the same widths. If they differ, every later value in the
 * stream is misread. Most classes call the base event's method first, so the base fields come
 * before their own. The attribute message sends only the fields whose bits are set in a 64-bit
 * mask, and the others send a fixed sequence of fields.
 */
using CommonAI.Data;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using System;
using System.Collections.Generic;
using SolleDex.Plugin;

namespace SolleDex.Message
{
    /// <summary>
    /// Sends a partial set of unit attributes: the sender sets one bit of Mask for each attribute
    /// that should travel, and only those values follow the mask on the wire. It adds its own mask
    /// and payload after whatever UnitAttrMaskType writes in the base call.
    /// </summary>
    [MessageType(0x0F00001D)]
    public class PlayerBattlePropChangeEventB2C : CommonAI.Data.UnitAttrMaskType
    {
        /// <summary>
        /// Six of these seven fields have their own mask bits: FieldBossDamageAdd 0x2000000000000,
        /// DungeonMonsterDamageAdd 0x8000000000000, and monsterAtk, monsterDef, monsterAtkPer,
        /// monsterDefPer at 0x400000000000000 through 0x2000000000000000.
        /// </summary>
        public int FieldBossDamageAdd;
        public int DungeonMonsterDamageAdd;
        public int breakShieldValue;
        public int monsterAtk;
        public int monsterDef;
        public int monsterAtkPer;
        public int monsterDefPer;

        /// <summary>
        /// Writes the base fields, then Mask, then one value per set bit in ascending bit order.
        /// For example, with Mask = 0x11 it writes the mask, then MaxHP (bit 0x1), then Attack (bit
        /// 0x10), and nothing else. Any new attribute needs a new bit and a matching line at the
        /// same position in ReadExternal.
        /// </summary>
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutU64(Mask);
            // With no bits set, only the mask goes out, and the reader stops at the same point.
            if (Mask == 0)
                return;
            if ((Mask & 0x00000000001) != 0) output.PutS32(MaxHP);
            // MoveSpeed is the one value in the chain sent as a 32-bit float. All the others,
            // MoveSpeedAddition included, are sent as signed 32-bit integers.
            if ((Mask & 0x00000000002) != 0) output.PutF32(MoveSpeed);
            if ((Mask & 0x00000000004) != 0) output.PutS32(HPReborn);
            if ((Mask & 0x00000000008) != 0) output.PutS32(HPPer);
            if ((Mask & 0x00000000010) != 0) output.PutS32(Attack);
            if ((Mask & 0x00000000020) != 0) output.PutS32(AttackPer);
            if ((Mask & 0x00000000040) != 0) output.PutS32(Def);
            if ((Mask & 0x00000000080) != 0) output.PutS32(DefPer);
            if ((Mask & 0x00000000100) != 0) output.PutS32(IgnoreDefensePer);
            if ((Mask & 0x00000000200) != 0) output.PutS32(CritRate);
            if ((Mask & 0x00000000400) != 0) output.PutS32(CritDamage);
            if ((Mask & 0x00000000800) != 0) output.PutS32(IncAllDamage);
            if ((Mask & 0x00000001000) != 0) output.PutS32(AllDamageReduce);
            if ((Mask & 0x00000002000) != 0) output.PutS32(CtrlTimeReduce);
            if ((Mask & 0x00000004000) != 0) output.PutS32(SkillCD);
            if ((Mask & 0x00000008000) != 0) output.PutS32(HealEffect);
            if ((Mask & 0x00000010000) != 0) output.PutS32(HealedEffect);
            if ((Mask & 0x00000020000) != 0) output.PutS32(SkillDamage);
            if ((Mask & 0x00000040000) != 0) output.PutS32(AttackSpeed);
            if ((Mask & 0x00000080000) != 0) output.PutS32(ControlUp);
            // The next test jumps from 0x100000 to 0x400000, so bit 0x200000 selects no value here
            // or in ReadExternal. Setting it adds nothing to the stream, and the two methods stay
            // in step.
            if ((Mask & 0x00000100000) != 0) output.PutS32(ResCritRate);
            //序偏差移动
            if ((Mask & 0x000000400000) != 0) output.PutS32(GoldAttack);
            if ((Mask & 0x000000800000) != 0) output.PutS32(GoldDefense);
            if ((Mask & 0x000001000000) != 0) output.PutS32(WoodAttack);
            if ((Mask & 0x000002000000) != 0) output.PutS32(WoodDefense);
            if ((Mask & 0x000004000000) != 0) output.PutS32(WaterAttack);
            if ((Mask & 0x000008000000) != 0) output.PutS32(WaterDefense);
            if ((Mask & 0x000010000000) != 0) output.PutS32(FireAttack);
            if ((Mask & 0x000020000000) != 0) output.PutS32(FireDefense);
            if ((Mask & 0x000040000000) != 0) output.PutS32(SoilAttack);
            if ((Mask & 0x000080000000) != 0) output.PutS32(SoilDefense);
            if ((Mask & 0x000100000000) != 0) output.PutS32(ToBossCritRate);
            if ((Mask & 0x000200000000) != 0) output.PutS32(ToBossCritDamage);
            if ((Mask & 0x000400000000) != 0) output.PutS32(GoldRestraint);
            if ((Mask & 0x000800000000) != 0) output.PutS32(WoodRestraint);
            if ((Mask & 0x001000000000) != 0) output.PutS32(WaterRestraint);
            if ((Mask & 0x002000000000) != 0) output.PutS32(FireRestraint);
            if ((Mask & 0x004000000000) != 0) output.PutS32(SoilRestraint);
            if ((Mask & 0x008000000000) != 0) output.PutS32(GoldResist);
            if ((Mask & 0x010000000000) != 0) output.PutS32(WoodResist);
            if ((Mask & 0x020000000000) != 0) output.PutS32(WaterResist);
            if ((Mask & 0x040000000000) != 0) output.PutS32(FireResist);
            if ((Mask & 0x080000000000) != 0) output.PutS32(SoilResist);
            if ((Mask & 0x100000000000) != 0) output.PutS32(PvpKillValue);
            if ((Mask & 0x200000000000) != 0) output.PutS32(YaoQiLevel);
            if ((Mask & 0x400000000000) != 0) output.PutS32(NormalAtkLeech);
            if ((Mask & 0x800000000000) != 0) output.PutS32(ActiveAtkLeech);
            // From here the bits run past 32 bits. The long literals are compared against the
            // ulong Mask, so every bit up to 0x2000000000000000 is tested correctly.
            if ((Mask & 0x1000000000000) != 0) output.PutS32(ArtifactMainPer);
            if ((Mask & 0x2000000000000) != 0) output.PutS32(FieldBossDamageAdd);
            if ((Mask & 0x4000000000000) != 0) output.PutS32(MaxHPExt);
            if ((Mask & 0x8000000000000) != 0) output.PutS32(DungeonMonsterDamageAdd);
            if ((Mask & 0x10000000000000) != 0) output.PutS32(MoveSpeedAddition);
            // The five bits 0x20000000000000 to 0x200000000000000 map to MonsterRestraint indexes
            // 0 to 4 in order. This needs the array to hold at least five entries, or the write
            // throws.
            if ((Mask & 0x20000000000000) != 0) output.PutS32(MonsterRestraint[0]);
            if ((Mask & 0x40000000000000) != 0) output.PutS32(MonsterRestraint[1]);
            if ((Mask & 0x80000000000000) != 0) output.PutS32(MonsterRestraint[2]);
            if ((Mask & 0x100000000000000) != 0) output.PutS32(MonsterRestraint[3]);
            if ((Mask & 0x200000000000000) != 0) output.PutS32(MonsterRestraint[4]);
            if ((Mask & 0x400000000000000) != 0) output.PutS32(monsterAtk);
            if ((Mask & 0x800000000000000) != 0) output.PutS32(monsterDef);
            if ((Mask & 0x1000000000000000) != 0) output.PutS32(monsterAtkPer);
            // This is the highest bit handled. Bits 0x4000000000000000 and 0x8000000000000000
            // select nothing on either side.
            if ((Mask & 0x2000000000000000) != 0) output.PutS32(monsterDefPer);
            
        }

        /// <summary>
        /// Mirrors WriteExternal: it reads the base fields, then Mask, then one value per set bit
        /// in the same ascending order. Fields whose bits are clear are not touched. A fresh
        /// instance keeps its initializer defaults, such as MaxHP 100 and MoveSpeed 7.0, and a
        /// reused instance keeps whatever it held before.
        /// </summary>
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            // Mask is replaced by the received value, so the mask held before the read does not
            // limit what is read.
            Mask = input.GetU64();
            // A zero mask means no attribute values follow, matching the early return in
            // WriteExternal.
            if (Mask == 0)
                return;
            if ((Mask & 0x00000000001) != 0) MaxHP = input.GetS32();
            if ((Mask & 0x00000000002) != 0) MoveSpeed = input.GetF32();
            if ((Mask & 0x00000000004) != 0) HPReborn = input.GetS32();
            if ((Mask & 0x00000000008) != 0) HPPer = input.GetS32();
            if ((Mask & 0x00000000010) != 0) Attack = input.GetS32();
            if ((Mask & 0x00000000020) != 0) AttackPer = input.GetS32();
            if ((Mask & 0x00000000040) != 0) Def = input.GetS32();
            if ((Mask & 0x00000000080) != 0) DefPer = input.GetS32();
            if ((Mask & 0x00000000100) != 0) IgnoreDefensePer = input.GetS32();
            if ((Mask & 0x00000000200) != 0) CritRate = input.GetS32();
            if ((Mask & 0x00000000400) != 0) CritDamage = input.GetS32();
            if ((Mask & 0x00000000800) != 0) IncAllDamage = input.GetS32();
            if ((Mask & 0x00000001000) != 0) AllDamageReduce = input.GetS32();
            if ((Mask & 0x00000002000) != 0) CtrlTimeReduce = input.GetS32();
            if ((Mask & 0x00000004000) != 0) SkillCD = input.GetS32();
            if ((Mask & 0x00000008000) != 0) HealEffect = input.GetS32();
            if ((Mask & 0x00000010000) != 0) HealedEffect = input.GetS32();
            if ((Mask & 0x00000020000) != 0) SkillDamage = input.GetS32();
            if ((Mask & 0x00000040000) != 0) AttackSpeed = input.GetS32();
            if ((Mask & 0x00000080000) != 0) ControlUp = input.GetS32();
            if ((Mask & 0x00000100000) != 0) ResCritRate = input.GetS32();
            //序偏差移动
            if ((Mask & 0x000000400000) != 0) GoldAttack = input.GetS32();
            if ((Mask & 0x000000800000) != 0) GoldDefense = input.GetS32();
            if ((Mask & 0x000001000000) != 0) WoodAttack = input.GetS32();
            if ((Mask & 0x000002000000) != 0) WoodDefense = input.GetS32();
            if ((Mask & 0x000004000000) != 0) WaterAttack = input.GetS32();
            if ((Mask & 0x000008000000) != 0) WaterDefense = input.GetS32();
            if ((Mask & 0x000010000000) != 0) FireAttack = input.GetS32();
            if ((Mask & 0x000020000000) != 0) FireDefense = input.GetS32();
            if ((Mask & 0x000040000000) != 0) SoilAttack = input.GetS32();
            if ((Mask & 0x000080000000) != 0) SoilDefense = input.GetS32();
            if ((Mask & 0x000100000000) != 0) ToBossCritRate = input.GetS32();
            if ((Mask & 0x000200000000) != 0) ToBossCritDamage = input.GetS32();
            if ((Mask & 0x000400000000) != 0) GoldRestraint = input.GetS32();
            if ((Mask & 0x000800000000) != 0) WoodRestraint = input.GetS32();
            if ((Mask & 0x001000000000) != 0) WaterRestraint = input.GetS32();
            if ((Mask & 0x002000000000) != 0) FireRestraint = input.GetS32();
            if ((Mask & 0x004000000000) != 0) SoilRestraint = input.GetS32();
            if ((Mask & 0x008000000000) != 0) GoldResist = input.GetS32();
            if ((Mask & 0x010000000000) != 0) WoodResist = input.GetS32();
            if ((Mask & 0x020000000000) != 0) WaterResist = input.GetS32();
            if ((Mask & 0x040000000000) != 0) FireResist = input.GetS32();
            if ((Mask & 0x080000000000) != 0) SoilResist = input.GetS32();
            if ((Mask & 0x100000000000) != 0) PvpKillValue = input.GetS32();
            if ((Mask & 0x200000000000) != 0) YaoQiLevel = input.GetS32();
            if ((Mask & 0x400000000000) != 0) NormalAtkLeech = input.GetS32();
            if ((Mask & 0x800000000000) != 0) ActiveAtkLeech = input.GetS32();
            if ((Mask & 0x1000000000000) != 0) ArtifactMainPer = input.GetS32();
            if ((Mask & 0x2000000000000) != 0) FieldBossDamageAdd = input.GetS32();
            if ((Mask & 0x4000000000000) != 0) MaxHPExt = input.GetS32();
            if ((Mask & 0x8000000000000) != 0) DungeonMonsterDamageAdd = input.GetS32();
            if ((Mask & 0x10000000000000) != 0) MoveSpeedAddition = input.GetS32();
            // The values are written into the existing MonsterRestraint array in place, so the
            // array must still have five slots when this runs.
            if ((Mask & 0x20000000000000) != 0) MonsterRestraint[0] = input.GetS32();
            if ((Mask & 0x40000000000000) != 0) MonsterRestraint[1] = input.GetS32();
            if ((Mask & 0x80000000000000) != 0) MonsterRestraint[2] = input.GetS32();
            if ((Mask & 0x100000000000000) != 0) MonsterRestraint[3] = input.GetS32();
            if ((Mask & 0x200000000000000) != 0) MonsterRestraint[4] = input.GetS32();
            if ((Mask & 0x400000000000000) != 0) monsterAtk = input.GetS32();
            if ((Mask & 0x800000000000000) != 0) monsterDef = input.GetS32();
            if ((Mask & 0x1000000000000000) != 0) monsterAtkPer = input.GetS32();
            if ((Mask & 0x2000000000000000) != 0) monsterDefPer = input.GetS32();
        }

        /// <summary>
        /// One bit per attribute, starting at 0x1 for MaxHP. The bit positions are fixed by the
        /// test chains in WriteExternal and ReadExternal, not by the order of the field
        /// declarations. It starts at 0, so nothing beyond the mask is sent unless bits are set.
        /// </summary>
        public ulong Mask = 0;
        /*******************************1***********************************/
        /// <summary>
        /// 最大hp
        /// </summary>
        public int MaxHP = 100;
        /// <summary>
        /// 移动速度
        /// </summary>
        public float MoveSpeed = 7.0f;
        /// <summary>
        /// This is an integer, separate from the float MoveSpeed, and it is sent under its own bit,
        /// 0x10000000000000.
        /// </summary>
        public int MoveSpeedAddition = 0;
        /*******************************2***********************************/

        /// <summary>
        /// 生命恢复
        /// </summary>
        public int HPReborn = 10;
        /// <summary>
        /// 生命百分比
        /// </summary>
        public int HPPer = 0;

        /// <summary>
        /// These travel under bits 0x10 (Attack) through 0x80000 (ControlUp). ResCritRate is
        /// declared among them but uses bit 0x100000, and the wire order follows the bits, not this
        /// list.
        /// </summary>
        public int Attack = 0;
        public int AttackPer = 0;
        public int Def = 0;
        public int DefPer = 0;
        public int IgnoreDefensePer = 0;
        public int CritRate = 0;
        public int ResCritRate = 0;
        public int CritDamage = 0;
        public int IncAllDamage = 0;
        public int AllDamageReduce = 0;
        public int CtrlTimeReduce = 0;
        public int SkillCD = 0;
        public int HealEffect = 0;
        public int HealedEffect = 0;
        public int SkillDamage = 0;
        public int AttackSpeed = 0;
        public int ControlUp = 0;


        /// <summary>
        /// Sent as attack/defense pairs on consecutive bits, from GoldAttack at 0x400000 to
        /// SoilDefense at 0x80000000.
        /// </summary>
        public int GoldAttack = 0;
        public int GoldDefense = 0;
        public int WoodAttack = 0;
        public int WoodDefense = 0;
        public int WaterAttack = 0;
        public int WaterDefense = 0;
        public int FireAttack = 0;
        public int FireDefense = 0;
        public int SoilAttack = 0;
        public int SoilDefense = 0;



        /// <summary>
        /// Bits 0x100000000 and 0x200000000.
        /// </summary>
        public int ToBossCritRate = 0;
        public int ToBossCritDamage = 0;

        /// <summary>
        /// The five restraint values use bits 0x400000000 to 0x4000000000, in the order declared
        /// here.
        /// </summary>
        public int GoldRestraint = 0;
        public int WoodRestraint = 0;
        public int WaterRestraint = 0;
        public int FireRestraint = 0;
        public int SoilRestraint = 0;


        /// <summary>
        /// The five resist values use bits 0x8000000000 to 0x80000000000, in the order declared
        /// here.
        /// </summary>
        public int GoldResist = 0;
        public int WoodResist = 0;
        public int WaterResist = 0;
        public int FireResist = 0;
        public int SoilResist = 0;

        /// <summary>
        /// Bits 0x100000000000 to 0x800000000000, in the order declared here.
        /// </summary>
        public int PvpKillValue = 0;
        public int YaoQiLevel = 0;
        public int NormalAtkLeech = 0;
        public int ActiveAtkLeech = 0;

        public int ArtifactMainPer = 0;

        public int MaxHPExt = 0;

        /// <summary>
        /// Fixed at five slots to match the five mask bits that fill indexes 0 to 4.
        /// </summary>
        public int[] MonsterRestraint = new int[5];   //五行怪克

    }

    /// <summary>
    /// Has no payload of its own. Only the base event fields travel, and the message type id tells
    /// the two kinds apart.
    /// </summary>
    [MessageType(0x0F00001F)]
    public class NPCCureEventB2C : CommonAI.Zone.PlayerEvent
    {
        /// <summary>
        /// Only delegates to the base, so the wire form is the same as the base event's.
        /// </summary>
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
        }
    }

    /// <summary>
    /// 动态激活指定buff，buff效果生效时，会激活技能
    /// </summary>
    [MessageType(0x0F000020)]
    public class BuffActiveSkillEventB2C : CommonAI.Zone.PlayerEvent {
        /// <summary>
        /// The flag is written first, ahead of the three ids.
        /// </summary>
        public bool IsWorking;  //是否在生效中
        public int BuffID, ActiveSkillID,FreezeSkillID;

        /// <summary>
        /// The order is IsWorking, BuffID, ActiveSkillID, FreezeSkillID, and ReadExternal reads
        /// them back in the same order.
        /// </summary>
        public override void WriteExternal(IOutputStream output) {
            base.WriteExternal(output);
            output.PutBool(IsWorking);
            output.PutS32(BuffID);
            output.PutS32(ActiveSkillID);
            output.PutS32(FreezeSkillID);
        }

        public override void ReadExternal(IInputStream input) {
            base.ReadExternal(input);
            IsWorking = input.GetBool();
            BuffID = input.GetS32();
            ActiveSkillID = input.GetS32();
            FreezeSkillID = input.GetS32();
        }
    }

    [MessageType(0x0F000022)]
    public class BattleFloatTipsEventB2C : CommonAI.Zone.PlayerEvent {
        /// <summary>
        /// The only payload: one value of the BattleFloatTipsType enum.
        /// </summary>
        public CommonAI.TaltadorConstConfig.BattleFloatTipsType Type;

        public override void WriteExternal(IOutputStream output) {
            base.WriteExternal(output);
            // Written with PutEnum8 and read with GetEnum8 of the same enum type, so both sides
            // must use the same definition of that enum.
            output.PutEnum8(Type);
        }

        public override void ReadExternal(IInputStream input) {
            base.ReadExternal(input);
            Type = input.GetEnum8<CommonAI.TaltadorConstConfig.BattleFloatTipsType>();
        }
    }

    /// <summary>
    /// 宠物属性
    /// </summary>
    [MessageType(0x0F000024)]
    public class PetVisibleDataB2C : IExternalizable, CommonAI.ZoneClient.IUnitVisibleData
    {
        /// <summary>
        /// Starts as an empty instance, so writing a new object works without assigning it.
        /// ReadExternal replaces it with the instance read from the stream.
        /// </summary>
        public SolleDex.Plugin.PetBaseInfo BaseInfo = new SolleDex.Plugin.PetBaseInfo();
        public void WriteExternal(IOutputStream output)
        {
            // BaseInfo is the only thing serialized. Nothing from a base type is written, because
            // this class implements IExternalizable directly.
            output.PutExt(BaseInfo);
        }
        public void ReadExternal(IInputStream input)
        {
            BaseInfo = input.GetExt<SolleDex.Plugin.PetBaseInfo>();
        }
        public void setVisibleName(String name)
        {
           
        }
        public void setVisibleCardData(CommonAI.data.ICardData datas)
        {
            
        }
    }

    /// <summary>
    /// 宠物的基本信息发生变化
    /// </summary>
    [MessageType(0x0F000025)]
    public class PetBaseInfoChangeEventB2C : CommonAI.Zone.ObjectEvent
    {
        /// <summary>
        /// No initializer, so it stays null until assigned or filled by ReadExternal.
        /// </summary>
        public SolleDex.Plugin.PetBaseInfo BaseInfo;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            // Nested serialization: the PetBaseInfo writes its own fields after the base event
            // fields.
            output.PutExt(BaseInfo);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            BaseInfo = input.GetExt<SolleDex.Plugin.PetBaseInfo>();
        }
    }

    /// <summary>
    /// 遗言发生变化
    /// </summary>
    [MessageType(0x0F000026)]
    public class TestamentChangeEventB2C : CommonAI.Zone.ObjectEvent
    {
        /// <summary>
        /// A single unsigned byte on the wire, so ids range from 0 to 255.
        /// </summary>
        public byte TestamentID;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutU8(TestamentID);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            TestamentID = input.GetU8();
        }
    }


    /// <summary>
    /// 气泡信息事件
    /// </summary>
    [MessageType(0x0F000027)]
    public class BubbleTipsEventB2C : CommonAI.Zone.ObjectEvent
    {
        /// <summary>
        /// The bubble text, written as one UTF string after the base fields.
        /// </summary>
        public string Msg;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutUTF(Msg);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            Msg = input.GetUTF();
        }
    }

    [MessageType(0x0F000028)]
    public class PlaySoundEventB2CForOne : CommonAI.Zone.PlayerEvent
    {
        /// <summary>
        /// The sound name is the only payload after the base player-event fields.
        /// </summary>
        public String SoundName = null;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutUTF(SoundName);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            SoundName = input.GetUTF();
        }
    }

    [MessageType(0x0F000029)]
    public class PlaySoundEventB2CForAll : CommonAI.Zone.ZoneEvent
    {
        /// <summary>
        /// Unlike the other classes in this file, this class's methods do not call the base, so the
        /// sound name is the entire payload.
        /// </summary>
        public String SoundName = null;

        public override void WriteExternal(IOutputStream output)
        {
            // The base WriteExternal is not called, so nothing of the ZoneEvent base goes into the
            // stream. ReadExternal likewise reads only the name.
            output.PutUTF(SoundName);
        }

        public override void ReadExternal(IInputStream input)
        {
            SoundName = input.GetUTF();
        }


    }

    /// <summary>
    /// 六界胜负
    /// </summary>
    [MessageType(0x0F000031)]
    public class MonsterHeirInfoChangeEventB2C : CommonAI.Zone.ObjectEvent
    {
        /// <summary>
        /// The nested HeirInfo type from MonsterVisibleDataB2C, sent whole as one externalizable
        /// value.
        /// </summary>
        public SolleDex.Message.MonsterVisibleDataB2C.HeirInfo UnitHeirInfo;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutExt(UnitHeirInfo);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            UnitHeirInfo = input.GetExt<SolleDex.Message.MonsterVisibleDataB2C.HeirInfo>();
        }
    }

    [MessageType(0x0F000032)]
    public class PlayerPutRefineSoulItemB2c : CommonAI.Zone.PlayerEvent
    {
        /// <summary>
        /// Defaults to true, so a sender that never sets it reports that the item can be put.
        /// </summary>
        public bool CanPut = true;
        /// <summary>
        /// Written after CanPut as a UTF string.
        /// </summary>
        public String QuestID = null;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutBool(CanPut);
            output.PutUTF(QuestID);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            CanPut = input.GetBool();
            QuestID = input.GetUTF();
        }
    }

    [MessageType(0x0F000033)]
    public class DynamicUnitEffectB2C : CommonAI.Zone.ObjectEvent
    {
        /// <summary>
        /// The payload is these nine fields, written in declaration order. Two are floats, two are
        /// ints, one is a bool and four are strings.
        /// </summary>
        public String Name;
        public bool BindBody;
        public String BindPartName;
        public float ScaleToBodySize;
        public String SoundName;
        public int EarthQuakeMS;
        public float EarthQuakeXYZ;
        public String CameraAnimation;
        public int EffectTimeMS = 0;
        /// <summary>
        /// The order is Name, BindBody, BindPartName, ScaleToBodySize, SoundName, EarthQuakeMS,
        /// EarthQuakeXYZ, CameraAnimation, EffectTimeMS. ReadExternal must keep exactly this
        /// sequence.
        /// </summary>
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutUTF(Name);
            output.PutBool(BindBody);
            output.PutUTF(BindPartName);
            output.PutF32(ScaleToBodySize);
            output.PutUTF(SoundName);
            output.PutS32(EarthQuakeMS);
            output.PutF32(EarthQuakeXYZ);
            output.PutUTF(CameraAnimation);
            output.PutS32(EffectTimeMS);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            Name = input.GetUTF();
            BindBody = input.GetBool();
            BindPartName = input.GetUTF();
            ScaleToBodySize = input.GetF32();
            SoundName = input.GetUTF();
            EarthQuakeMS = input.GetS32();
            EarthQuakeXYZ = input.GetF32();
            CameraAnimation =input.GetUTF();
            EffectTimeMS = input.GetS32();
        }



    }


    /// <summary>
    /// 推送任务查询状态改变
    /// </summary>
    [MessageType(0x0F000034)]
    public class ChangeQuestSeekB2C : CommonAI.Zone.ObjectEvent
    {
        /// <summary>
        /// 任务id
        /// </summary>
        public String QuestID;
        /// <summary>
        /// 查询状态
        /// </summary>
        public String SeekInfo;

        /// <summary>
        /// QuestID goes first, then SeekInfo, both as UTF strings after the base fields.
        /// </summary>
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutUTF(QuestID);
            output.PutUTF(SeekInfo);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            QuestID = input.GetUTF();
            SeekInfo = input.GetUTF();
        }
    }
    /// <summary>
    /// 推送遇袭消息
    /// </summary>
    [MessageType(0x0F000035)]
    public class UnderAttackNotifyB2C : CommonAI.Zone.PlayerEvent
    {
        /// <summary>
        /// The id is written as an unsigned 32-bit value, followed by the nested AttackerInfo.
        /// </summary>
        public uint AttackerID = 0;
        public SolleDex.Plugin.TaltadorUnitBaseInfo AttackerInfo = null;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutU32(AttackerID);
            // AttackerInfo starts as null, so a sender assigns it before writing.
            output.PutExt(AttackerInfo);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            AttackerID = input.GetU32();
            AttackerInfo = input.GetExt<SolleDex.Plugin.TaltadorUnitBaseInfo>();
        }
    }
    /// <summary>
    /// 推送怪物受伤信息
    /// </summary>
    [MessageType(0x0F000036)]
    public class MonsterSufferDamageInfoB2C : CommonAI.Zone.PlayerEvent
    {
        /// <summary>
        /// Starts as null. ReadExternal replaces it with the list read from the stream.
        /// </summary>
        public List<SolleDex.Plugin.PlayerDamageInfo> InfoList = null;
        public int PlayerRank = 0, PlayerDamage = 0;

        /// <summary>
        /// The order is the list of per-player damage entries, then PlayerRank, then PlayerDamage.
        /// </summary>
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutExtList(InfoList);
            output.PutS32(PlayerRank);
            output.PutS32(PlayerDamage);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            InfoList = input.GetExtList<SolleDex.Plugin.PlayerDamageInfo>();
            PlayerRank = input.GetS32();
            PlayerDamage = input.GetS32();
        }
    }
    [MessageType(0x0F000037)]
    public class SetAutoFollowB2C : CommonAI.Zone.PlayerEvent
    {
        public int stateFollow;
        /// <summary>
        /// ReadExternal is declared before WriteExternal here, but both handle the same single int
        /// after the base fields.
        /// </summary>
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            stateFollow = input.GetS32();
        }
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutS32(stateFollow);
        }
    }
    [MessageType(0x0F000038)]
    public class SetAutoBattleB2C : CommonAI.Zone.PlayerEvent
    {
        public int isAutoBattle;
        /// <summary>
        /// One signed 32-bit value after the base fields, written and read in the same position.
        /// </summary>
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            isAutoBattle = input.GetS32();
        }
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutS32(isAutoBattle);
        }
    }

    [MessageType(0x0F000039)]
    public class RemoveDropItemB2C : CommonAI.Zone.PlayerEvent
    {
        public uint objectId;
        public uint actor_id;

        /// <summary>
        /// Leaves both ids at zero until ReadExternal fills them.
        /// </summary>
        public RemoveDropItemB2C()
        {
        }

        /// <summary>
        /// Sets objectId from object_id. The actor id parameter shares the field's name, so
        /// this.actor_id is needed to reach the field.
        /// </summary>
        public RemoveDropItemB2C(uint object_id ,uint actor_id)
        {
            objectId = object_id;
            this.actor_id = actor_id;
        }

        /// <summary>
        /// Reads objectId then actor_id as unsigned 32-bit values, matching the order WriteExternal
        /// writes them.
        /// </summary>
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            objectId = input.GetU32();
            actor_id = input.GetU32();
        }
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutU32(objectId);
            output.PutU32(actor_id);
        }

    }
}

/*
 * Checks that a wide set of message and data types can be written and read back through the wire
 * helpers. It checks that monster visible data writes its cards only for a high enough MType. It
 * also checks that a battle property change writes only the fields its mask selects and keeps the
 * rest unwritten.
 */
using CommonAI.Data;
using CommonAI.data;
using CommonAI.Zone;
using CommonLang.IO;
using SolleDex.EditorData;
using SolleDex.Message;
using SolleDex.Plugin;

namespace SolleDex.Tests
{
    public class MessageTests
    {
        /// <summary>
        /// Card source whose card at index i is i + 1, so indices 0 to 3 give cards 1 to 4.
        /// </summary>
        private class Cards : ICardData
        {
            public CardType GetCardData(int index)
            {
                return (CardType)(index + 1);
            }
        }

        [Fact]
        public void MessagesReadBackWhatTheyWrite()
        {
            // Player data whose BaseInfo and AvatarList are reused by several messages below, so
            // those messages carry filled nested objects.
            var player = new PlayerVisibleDataB2C { UnitPKInfo = new PKInfo { CurPKValue = 3 }, UnitSceneInfo = new SceneInfo { AllowAutoGuard = false } };
            player.BaseInfo.name = "p";
            player.AvatarList.Add(new TaltadorAvatarInfo { PartTag = TaltadorAvatarInfo.TaltadorAvatar.Tail_Buff, FileName = "tail" });
            var messages = new IExternalizable[]
            {
                player,
                new SummonUnitVisibleDataB2C { MasterObjID = 5, AvatarList = player.AvatarList },
                new PlayAvatarEventB2C(4, player.AvatarList),
                new PlayerTeamIntoEventB2C { Members = new List<string> { "a", null, "c" } },
                new MonsterSufferDamageInfoB2C { InfoList = new List<PlayerDamageInfo> { new PlayerDamageInfo { Damage = 8, PlayerInfo = player.BaseInfo } }, PlayerRank = 2, PlayerDamage = 9 },
                new UnderAttackNotifyB2C { AttackerID = 6, AttackerInfo = player.BaseInfo },
                new DynamicUnitEffectB2C { Name = "n", BindBody = true, ScaleToBodySize = 1.5f, EarthQuakeMS = 3, CameraAnimation = "cam", EffectTimeMS = 4 },
                new BuffActiveSkillEventB2C { IsWorking = true, BuffID = 1, ActiveSkillID = 2, FreezeSkillID = 3 },
                new CombatStateChangeEvent(3, (BattleStatus)2),
                new ScriptAddUnitEventsB2C { ObjectID = 1, TemplateID = 2, X = 3, Y = 4 },
                new RemoveDropItemB2C(7, 8),
                new BattleHintNumberB2C(1, -20, 3),
                new PlayerTestamentChangeEventAction(2, 200),
                new PetData { BaseInfo = new PetBaseInfo { MasterID = 3 }, UnitProp = new TaltadorUnitProp(), SkillInfo = new TaltadorUnitSkillInfo { UnitSkills = new List<GameSkill> { new GameSkill(12) } }, PetConfig = new TaltadorPetConifg { Mode = TaltadorPetConifg.TaltadorPetFollowMode.FollowMaster } },
                new TaltadorQuestData { TaskID = "q", TaskState = "s" },
                new TaltadorSceneTransportAbilityData { NextSceneID = 3, NextScenePosition = "gate", TransportEffect = new LaunchEffect() },
            };
            foreach (var message in messages)
            {
                Wire.RoundTrip(message);
            }
        }

        [Fact]
        public void MonsterVisibleDataCarriesCardsOnlyAboveMType3()
        {
            var heir = new MonsterVisibleDataB2C.HeirInfo { Name = "h", hpPercent = 40 };
            var high = new MonsterVisibleDataB2C { MonsterID = 9, DisplayName = "boss", MType = MonsterVisibleDataB2C.MonsterType.MType4, Atype = MonsterVisibleDataB2C.MonsterAtype.Other, Title = "t", UnitHeirInfo = heir, hpPlies = 3 };
            // The cards come from this source when the message is written, not from a field filled
            // in beforehand.
            high.setVisibleCardData(new Cards());
            var low = new MonsterVisibleDataB2C { MonsterID = 2, DisplayName = "wolf", MType = MonsterVisibleDataB2C.MonsterType.MType1 };
            low.setVisibleCardData(new Cards());

            // The cards are written from the card source and read into cardData.
            var highCopy = Wire.Read<MonsterVisibleDataB2C>(Wire.Bytes(high));
            // For MType4 the copy holds four cards, 1 to 4, taken from the source's indices 0 to
            // 3.
            Assert.Equal(new[] { (CardType)1, (CardType)2, (CardType)3, (CardType)4 }, highCopy.cardData);
            Assert.Equal("h", highCopy.UnitHeirInfo.Name);
            Assert.Equal(MonsterVisibleDataB2C.MonsterAtype.Other, highCopy.Atype);
            Assert.Equal(3, highCopy.hpPlies);

            var lowCopy = Wire.RoundTrip(low);
            // For MType1 no cards are written, so the copy's cardData stays null even though a
            // source was set.
            Assert.Null(lowCopy.cardData);
            Assert.Null(lowCopy.UnitHeirInfo);
        }

        [Fact]
        public void BattlePropChangeSendsOnlyTheMaskedFields()
        {
            // Attack is given a value, but the mask is expected to leave it out, while the four
            // other assigned fields are sent.
            var change = new PlayerBattlePropChangeEventB2C { Mask = 0x3 | 0x20000000000000 | 0x2000000000000000, MaxHP = 5, MoveSpeed = 2.5f, Attack = 9, monsterDefPer = 6 };
            change.MonsterRestraint[0] = 4;

            var copy = Wire.RoundTrip(change);
            Assert.Equal(5, copy.MaxHP);
            Assert.Equal(2.5f, copy.MoveSpeed);
            Assert.Equal(4, copy.MonsterRestraint[0]);
            Assert.Equal(6, copy.monsterDefPer);
            // Attack reads back 0 rather than the 9 assigned, because it was not sent.
            Assert.Equal(0, copy.Attack);
            // Expected size is 8 bytes plus 4 for each of the four sent fields, 24 in all.
            Assert.Equal(8 + 4 * 4, Wire.Bytes(change).Length);

            var nothing = Wire.RoundTrip(new PlayerBattlePropChangeEventB2C { MaxHP = 1 });
            // With an empty mask, MaxHP reads back 100 rather than the 1 assigned, and only the 8
            // bytes that every change writes are sent.
            Assert.Equal(100, nothing.MaxHP);
            Assert.Equal(8, Wire.Bytes(nothing).Length);
        }
    }
}

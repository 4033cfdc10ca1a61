/*
 * Checks small pieces of plug-in data: quest attribute helpers and quest data serialization, skill
 * and buff property read-back and cloning, the live count of buff effects, the normal attack
 * cooldown, and pet data cloning. Each test builds its objects directly, except that the buff
 * effect count is a static number shared by all tests.
 */
using CommonAI.Zone.Helper;
using SolleDex.Plugin;

namespace SolleDex.Tests
{
    public class PluginDataTests
    {
        /// <summary>
        /// Buff effect that counts how often OnDispose runs.
        /// </summary>
        private class Effect : TaltadorBuffVirtual
        {
            public int Disposed;

            protected override void OnDispose()
            {
                Disposed++;
            }
        }

        [Fact]
        public void QuestHelpersReadTheirAttributes()
        {
            var quest = new QuestData();
            // A quest with no attributes gives 0, 0 and false from the helpers.
            Assert.Equal(0, TaltadorQuestData.GetTaskType(quest));
            Assert.Equal(0, TaltadorQuestData.GetTargetSceneID(quest));
            Assert.False(TaltadorQuestData.IsTargetComplete(quest));

            // Task type "29" is expected to read as CatchPet.
            quest.Attributes.Add(TaltadorQuestData.Attribute_TaskType, "29");
            quest.Attributes.Add(TaltadorQuestData.Attribute_AreaId, "x1");
            quest.Attributes.Add(TaltadorQuestData.Attribute_TargetId, "42");
            quest.Attributes.Add(TaltadorQuestData.Attribute_SubState, "1");
            Assert.Equal((int)TaltadorQuestData.TaskType.CatchPet, TaltadorQuestData.GetTaskType(quest));
            // The target scene ID still reads 0 after an AreaId of "x1", which is not a number,
            // has been added.
            Assert.Equal(0, TaltadorQuestData.GetTargetSceneID(quest));
            Assert.Equal(42, TaltadorQuestData.GetTargetID(quest));
            Assert.True(TaltadorQuestData.IsTargetComplete(quest));

            var data = new TaltadorQuestData { TaskID = "q1" };
            data.AddAttribute("k", "v");
            // Adding the same key twice keeps both values, in order, through the wire.
            data.AddAttribute("k", "w");
            Assert.Equal(new[] { "v", "w" }, Wire.RoundTrip(data).Attributes.Select(a => a.Value));
            // The clone is expected to come without attributes, so its list is null.
            Assert.Null(((TaltadorQuestData)data.Clone()).Attributes);
        }

        [Fact]
        public void SkillsClonePerSkillAndSendOnlyTheFirstTalentLevel()
        {
            var skill = new GameSkill(7, TaltadorSkillType.Active, false) { SkillLevel = 3, TalentSkillLevel1 = 2, TalentSkillLevel2 = 5, SkillTimestampMS = 1L << 40 };
            // GetPassiveLevel gives the second talent level, 5.
            Assert.Equal(5, skill.GetPassiveLevel());

            var copy = Wire.RoundTrip(skill);
            // A timestamp above 32 bits, 2^40, survives the wire.
            Assert.Equal(1L << 40, copy.SkillTimestampMS);
            Assert.False(copy.AutoLaunch);
            // Only the first talent level is sent, so the second reads back 1 instead of 5.
            Assert.Equal(1, copy.TalentSkillLevel2);

            var info = new TaltadorUnitSkillInfo { UnitSkills = new List<GameSkill> { skill } };
            // Each skill is cloned, so the clone holds a new GameSkill that still has the second
            // talent level 5. A null skill list stays null.
            var clone = (TaltadorUnitSkillInfo)info.Clone();
            Assert.NotSame(skill, clone.UnitSkills.Single());
            Assert.Equal(5, clone.UnitSkills[0].TalentSkillLevel2);
            Assert.Null(((TaltadorUnitSkillInfo)new TaltadorUnitSkillInfo().Clone()).UnitSkills);
        }

        [Fact]
        public void BuffAbilitiesCloneApartAndReadBackInOrder()
        {
            var buff = new TaltadorBuffProperties { Dispelled = false, ShowBuffIcon = false };
            buff.BuffAbilityList.Add(new TaltadorBuffProperties.TaltadorBuffAbilityNode(TaltadorBuffProperties.TaltadorBuffAbility.PropChange));
            buff.BuffAbilityList.Add(new TaltadorBuffProperties.TaltadorBuffAbilityNode(TaltadorBuffProperties.TaltadorBuffAbility.AttackCreateSpell));

            var reused = new TaltadorBuffProperties();
            reused.BuffAbilityList.Add(new TaltadorBuffProperties.TaltadorBuffAbilityNode(TaltadorBuffProperties.TaltadorBuffAbility.STUN));
            // Reading into an object that already holds a STUN node replaces its list, leaving
            // just the two written abilities in order.
            reused.ReadExternal(new CommonLang.IO.InputStream(new MemoryStream(Wire.Bytes(buff))));
            Assert.Equal(new[] { TaltadorBuffProperties.TaltadorBuffAbility.PropChange, TaltadorBuffProperties.TaltadorBuffAbility.AttackCreateSpell }, reused.BuffAbilityList.Select(n => n.ability));
            Assert.False(reused.ShowBuffIcon);

            var clone = (TaltadorBuffProperties)buff.Clone();
            clone.BuffAbilityList[0].ability = TaltadorBuffProperties.TaltadorBuffAbility.None;
            // Each ability node is cloned, so changing the clone's first node leaves the original
            // at PropChange.
            Assert.Equal(TaltadorBuffProperties.TaltadorBuffAbility.PropChange, buff.BuffAbilityList[0].ability);
        }

        [Fact]
        public void BuffEffectsCountOnceActiveUntilDisposed()
        {
            // ActiveCount is static, so it is compared with its value before this test rather than
            // with zero.
            int active = TaltadorBuffVirtual.ActiveCount;
            var effect = new Effect();
            Assert.Equal(active + 1, TaltadorBuffVirtual.ActiveCount);
            effect.Dispose();
            // A second Dispose neither runs OnDispose again nor lowers the count again.
            effect.Dispose();
            Assert.Equal(1, effect.Disposed);
            Assert.Equal(active, TaltadorBuffVirtual.ActiveCount);
        }

        [Fact]
        public void NormalAttackCooldownFollowsAttackSpeed()
        {
            // With a base of 1000, speed 5000 gives 1500, BaseAttackSpeed gives the base 1000
            // unchanged, and 20000 gives 500.
            Assert.Equal(1500, TaltadorStaticLimit.GetNormalAttackCD(5000, 1000));
            Assert.Equal(1000, TaltadorStaticLimit.GetNormalAttackCD(TaltadorStaticLimit.BaseAttackSpeed, 1000));
            Assert.Equal(500, TaltadorStaticLimit.GetNormalAttackCD(20000, 1000));
        }

        [Fact]
        public void PetDataClonesEachPartAndKeepsMissingPartsMissing()
        {
            var pet = new PetData { BaseInfo = new PetBaseInfo { name = "cat", MasterID = 4 }, PetConfig = new TaltadorPetConifg { Mode = TaltadorPetConifg.TaltadorPetFollowMode.PassiveAtk, fateValue = 3 } };
            var clone = (PetData)pet.Clone();
            // BaseInfo is cloned into a new object with the same MasterID, 4, and the follow mode
            // is kept.
            Assert.NotSame(pet.BaseInfo, clone.BaseInfo);
            Assert.Equal(4u, clone.BaseInfo.MasterID);
            Assert.Equal(TaltadorPetConifg.TaltadorPetFollowMode.PassiveAtk, clone.PetConfig.Mode);
            // Parts that were never set stay null in the clone.
            Assert.Null(clone.UnitProp);
            Assert.Null(clone.SkillInfo);
        }
    }
}

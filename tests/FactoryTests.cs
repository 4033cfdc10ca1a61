/*
 * Checks that each template-property creator on TaltadorZoneFactory gives its own class, and that
 * each object clones to a separate instance that writes the same bytes. It also checks that unit
 * properties carry ServerData through the wire and clone it deeply. The last test checks the order
 * in which ToClientDisplayName picks a name.
 */
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonLang.IO;
using SolleDex.Message;
using SolleDex.Plugin;

namespace SolleDex.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void EachTemplatePropertyIsTheGamesClassAndClonesAndRoundTrips()
        {
            var factory = new TaltadorZoneFactory();
            // Keyed by the class each creator is expected to return, so one loop can check type,
            // clone and bytes for all nine.
            var made = new Dictionary<Type, object>
            {
                { typeof(TaltadorUnitProperties), factory.CreateUnitProperties() },
                { typeof(TaltadorAttackProperties), factory.CreateAttackProperties() },
                { typeof(TaltadorBuffProperties), factory.CreateBuffProperties() },
                { typeof(TaltadorItemProperties), factory.CreateItemProperties() },
                { typeof(TaltadorSkillProperties), factory.CreateSkillProperties() },
                { typeof(TaltadorSpellProperties), factory.CreateSpellProperties() },
                { typeof(TaltadorUnitTriggerProperties), factory.CreateTriggerProperties() },
                { typeof(TaltadorSceneProperties), factory.CreateSceneProperties() },
                { typeof(TaltadorConfig), factory.CreateCommonCFG() },
            };
            foreach (var pair in made)
            {
                Assert.IsType(pair.Key, pair.Value);
                object clone = ((ICloneable)pair.Value).Clone();
                Assert.IsType(pair.Key, clone);
                Assert.NotSame(pair.Value, clone);
                // A clone must write byte for byte what its original writes.
                Assert.Equal(Wire.Bytes((IExternalizable)pair.Value), Wire.Bytes((IExternalizable)clone));
                Wire.RoundTrip((IExternalizable)pair.Value);
            }
        }

        [Fact]
        public void UnitPropertiesCarryServerDataThroughTheWireAndCloneItApart()
        {
            var props = new TaltadorUnitProperties();
            props.HeadIcon = "icon";
            props.WanderConfigData = new WanderConfig { MaxMoveTimeMS = 4, MinMoveTimeMS = 3, MaxHoldTimeMS = 2, MinHoldTimeMS = 1, WanderRange = 9 };
            props.ServerData.BaseInfo = new TaltadorUnitBaseInfo { name = "Hero", UnitLv = 12, GuildName = "g", force = 2, Testament = 3 };
            props.ServerData.AvatarList.Add(new TaltadorAvatarInfo { PartTag = TaltadorAvatarInfo.TaltadorAvatar.Head_Equipment, FileName = "hat", EffectType = 1 });

            // ServerData (base info and avatar list) and WanderConfigData are read back from the
            // bytes along with the rest.
            var copy = Wire.RoundTrip(props);
            Assert.Equal("Hero", copy.ServerData.BaseInfo.name);
            Assert.Equal(12, copy.ServerData.BaseInfo.UnitLv);
            Assert.Equal("hat", copy.ServerData.AvatarList.Single().FileName);
            Assert.Equal(2, copy.WanderConfigData.MaxHoldTimeMS);

            // The clone is deep down to the base info and avatar list. Setting the clone's level
            // to 99 and clearing its list leaves the original at level 12 with one avatar.
            var clone = (TaltadorUnitProperties)props.Clone();
            Assert.NotSame(props.ServerData, clone.ServerData);
            Assert.NotSame(props.ServerData.BaseInfo, clone.ServerData.BaseInfo);
            Assert.NotSame(props.ServerData.AvatarList, clone.ServerData.AvatarList);
            clone.ServerData.BaseInfo.UnitLv = 99;
            clone.ServerData.AvatarList.Clear();
            Assert.Equal(12, props.ServerData.BaseInfo.UnitLv);
            Assert.Single(props.ServerData.AvatarList);
        }

        [Fact]
        public void DisplayNameTakesAliasThenServerNameThenVisibleNameThenTemplateName()
        {
            var factory = new TaltadorZoneFactory();
            var props = (TaltadorUnitProperties)factory.CreateUnitProperties();
            var info = new UnitInfo { Name = "template", Properties = props };
            var sync = new SyncUnitInfo();
            // With only the template name set, that name is used.
            Assert.Equal("template", factory.ToClientDisplayName(info, sync));

            sync.VisibleInfo = new PlayerVisibleDataB2C { BaseInfo = new TaltadorUnitBaseInfo { name = "visible" } };
            // A name in the visible data wins over the template name.
            Assert.Equal("visible", factory.ToClientDisplayName(info, sync));

            props.ServerData.BaseInfo = new TaltadorUnitBaseInfo { name = "server" };
            // The server data name wins over the visible name even though both are set.
            Assert.Equal("server", factory.ToClientDisplayName(info, sync));

            sync.Alias = "alias";
            // An alias wins over every other name.
            Assert.Equal("alias", factory.ToClientDisplayName(info, sync));
        }
    }
}

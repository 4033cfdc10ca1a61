/*
 * Builds a client zone layer through TaltadorZoneFactory, adds units of chosen unit types with
 * chosen visible data, and checks the view object (Virtual) each unit is given. The checks cover
 * the view class chosen per kind, how events sent to a unit change what its view reports, and how
 * pets and summons find their master. They also check how force decides enemy or ally. The last
 * test uses the bot factory and its static SaveMemory flag to check when layers share one terrain
 * and which layer may dispose it.
 */
using CommonAI.Data;
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using SolleDex.Message;
using SolleDex.Plugin;
using SolleDex.ZoneClient;
using SolleDex.ZoneClient.TaltadorClientVirtual;

namespace SolleDex.Tests
{
    public class ClientViewTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own factory, layer and
        /// ID counter starting at 1.
        /// </summary>
        private readonly TaltadorZoneFactory mFactory = new TaltadorZoneFactory();
        private readonly ZoneLayer mLayer;
        private uint mNextID = 1;

        public ClientViewTests()
        {
            // TemplateManager.Factory is static, so each test instance installs its own factory
            // before the layer is made from it.
            TemplateManager.Factory = mFactory;
            mLayer = mFactory.CreateClientZoneLayer(new EditorTemplates("."), null);
        }

        /// <summary>
        /// Gives the unit the next ID, its force (1 unless given), a fresh UnitInfo with the type
        /// and factory-made properties, and its visible data. All of this is set before AddUnit,
        /// and the tests read unit.Virtual after that call. With three Adds in a test, the units
        /// get IDs 1, 2 and 3.
        /// </summary>
        private T Add<T>(T unit, UnitInfo.UnitType type, IUnitVisibleData visible, byte force = 1) where T : ZoneUnit
        {
            unit.ID = mNextID++;
            unit.Force = force;
            unit.Info = new UnitInfo { UType = type, Properties = mFactory.CreateUnitProperties() };
            unit.SyncInfo.VisibleInfo = visible;
            mLayer.AddUnit(unit);
            return unit;
        }

        /// <summary>
        /// Player visible data at level lv with an empty PKInfo and one avatar named "body", which
        /// the first test finds again in the unit's server data.
        /// </summary>
        private static PlayerVisibleDataB2C PlayerData(int lv)
        {
            var data = new PlayerVisibleDataB2C { UnitPKInfo = new PKInfo() };
            data.BaseInfo.UnitLv = lv;
            data.AvatarList.Add(new TaltadorAvatarInfo { FileName = "body" });
            return data;
        }

        [Fact]
        public void EachUnitGetsTheViewItsKindNames()
        {
            // The client layer the factory makes is expected to be an HZZoneLayer.
            Assert.IsType<HZZoneLayer>(mLayer);
            var actor = Add(new ZoneActor(), UnitInfo.UnitType.Player, PlayerData(1));
            var player = Add(new ZoneUnit(), UnitInfo.UnitType.Player, PlayerData(1));
            var monster = Add(new ZoneUnit(), UnitInfo.UnitType.Monster, new MonsterVisibleDataB2C());
            var pet = Add(new ZoneUnit(), UnitInfo.UnitType.Pet, new PetVisibleDataB2C());
            var summon = Add(new ZoneUnit(), UnitInfo.UnitType.SummonUnit, new SummonUnitVisibleDataB2C());
            var bare = Add(new ZoneUnit(), UnitInfo.UnitType.StaticMonster, null);

            Assert.IsType<TaltadorClientVirtual_Actor>(actor.Virtual);
            Assert.IsType<TaltadorClientVirtual_Player>(player.Virtual);
            Assert.IsType<TaltadorClientVirtual_Monster>(monster.Virtual);
            Assert.IsType<TaltadorClientVirtual_Pet>(pet.Virtual);
            Assert.IsType<TaltadorClientVirtual_SummonUnit>(summon.Virtual);
            // A StaticMonster with no visible data still gets the monster view, and that view's
            // GetData gives null.
            Assert.IsType<TaltadorClientVirtual_Monster>(bare.Virtual);
            Assert.Null(((TaltadorClientVirtual_Monster)bare.Virtual).GetData());

            // The player's view copies its avatars into the unit's server data.
            var serverData = ((TaltadorUnitProperties)actor.Info.Properties).ServerData;
            // Single() also checks that exactly the one avatar from PlayerData was copied, not
            // zero or two.
            Assert.Equal("body", serverData.AvatarList.Single().FileName);
        }

        [Fact]
        public void PlayerEventsChangeWhatThePlayerViewReturns()
        {
            var unit = Add(new ZoneUnit(), UnitInfo.UnitType.Player, PlayerData(3));
            var view = (TaltadorClientVirtual_Player)unit.Virtual;
            int raised = 0;
            view.OnUnitLvChange += () => raised++;

            // The level goes from 3 to 4, so the handler runs once.
            unit.DoEvent(new TaltadorUnitBaseInfoEventB2C(unit.ID, new TaltadorUnitBaseInfo { name = "a", UnitLv = 4 }));
            Assert.Equal(1, raised);
            // The level stays 4 and only the name changes, so no second level event is raised, yet
            // the new name "b" is still taken.
            unit.DoEvent(new TaltadorUnitBaseInfoEventB2C(unit.ID, new TaltadorUnitBaseInfo { name = "b", UnitLv = 4 }));
            Assert.Equal(1, raised);
            Assert.Equal(4, view.GetLv());
            Assert.Equal("b", view.GetName());

            // The mode is set by hand first, so the check below shows that the mode event replaced
            // it with Peace.
            view.GetPKInfo().CurPKMode = (PKMode)3;
            unit.DoEvent(new PlayerPKLvChangeEventB2C { CurLv = PKLevel.Normal });
            unit.DoEvent(new PlayerPKValueChangeEventB2C { CurPKValue = 7 });
            unit.DoEvent(new PlayerPKModeChangeEventB2C { CurMode = PKMode.Peace });
            unit.DoEvent(new TestamentChangeEventB2C { TestamentID = 9 });
            Assert.Equal(PKLevel.Normal, view.GetPKLv());
            Assert.Equal(7, view.GetPKValue());
            Assert.Equal(PKMode.Peace, view.GetPKInfo().CurPKMode);
            Assert.Equal(9, view.GetBaseInfo().Testament);

            // A removed unit's view no longer follows its events.
            mLayer.RemoveUnit(unit.ID);
            // A level of 5 would raise the handler again if the view still followed this unit, so
            // raised must stay 1.
            unit.DoEvent(new TaltadorUnitBaseInfoEventB2C(unit.ID, new TaltadorUnitBaseInfo { UnitLv = 5 }));
            Assert.Equal(1, raised);
            // The PK value set to 7 above is expected to read 0 once the unit is removed.
            Assert.Equal(0, view.GetPKValue());
        }

        [Fact]
        public void MonsterAndPetEventsReplaceTheirShownInfo()
        {
            var monster = Add(new ZoneUnit(), UnitInfo.UnitType.Monster, new MonsterVisibleDataB2C());
            var pet = Add(new ZoneUnit(), UnitInfo.UnitType.Pet, new PetVisibleDataB2C());
            var heir = new MonsterVisibleDataB2C.HeirInfo { Name = "heir", hpPercent = 50 };

            monster.DoEvent(new MonsterHeirInfoChangeEventB2C { UnitHeirInfo = heir });
            pet.DoEvent(new PetBaseInfoChangeEventB2C { BaseInfo = new PetBaseInfo { name = "rabbit", QColor = 4, StateLv = 2 } });

            // Assert.Same: the monster view keeps the very heir object from the event, not a copy.
            Assert.Same(heir, ((TaltadorClientVirtual_Monster)monster.Virtual).GetHeirInfo());
            var petView = (TaltadorClientVirtual_Pet)pet.Virtual;
            Assert.Equal("rabbit", petView.GetName());
            Assert.Equal(4, petView.GetMonsterQcolor());
            Assert.Equal(2, petView.GetStateLv());
        }

        [Fact]
        public void PetAndSummonFindTheirMasterAndForceDecidesFriendOrFoe()
        {
            var master = Add(new ZoneUnit(), UnitInfo.UnitType.Player, PlayerData(1), force: 1);
            var foe = Add(new ZoneUnit(), UnitInfo.UnitType.Monster, new MonsterVisibleDataB2C(), force: 2);
            // The pet names its master through BaseInfo.MasterID and the summon through
            // MasterObjID, and both point at master's ID.
            var pet = Add(new ZoneUnit(), UnitInfo.UnitType.Pet, new PetVisibleDataB2C { BaseInfo = new PetBaseInfo { MasterID = master.ID } });
            var summon = Add(new ZoneUnit(), UnitInfo.UnitType.SummonUnit, new SummonUnitVisibleDataB2C { MasterObjID = master.ID });
            // IDs in this test run 1 to 5, so 999 matches no unit and this summon's master view is
            // null.
            var orphan = Add(new ZoneUnit(), UnitInfo.UnitType.SummonUnit, new SummonUnitVisibleDataB2C { MasterObjID = 999 });

            Assert.Same(master.Virtual, ((TaltadorClientVirtual_Pet)pet.Virtual).GetMasterVirtual());
            Assert.Same(master.Virtual, ((TaltadorClientVirtual_SummonUnit)summon.Virtual).GetMasterVirtual());
            Assert.Null(((TaltadorClientVirtual_SummonUnit)orphan.Virtual).GetMasterVirtual());

            var view = (TaltadorClientVirtual)master.Virtual;
            // Master has force 1 and foe force 2, so foe is an enemy and not an ally. The pet
            // keeps the default force 1, so it counts as an ally.
            Assert.True(view.IsEnemy(foe));
            Assert.False(view.IsAllies(foe));
            Assert.True(view.IsAllies(pet));
            Assert.False(view.IsEnemy(pet));
        }

        [Fact]
        public void BotLayersShareOneReadOnlyTerrainOnlyWhileSavingMemory()
        {
            var bot = new TaltadorZoneFactoryBot();
            var templates = new EditorTemplates(".");
            // One 4 by 4 scene with ID 7 that every layer made by enter goes into.
            var scene = new SceneData { ID = 7, ZoneData = new ZoneInfo(7, 4, 4) };
            Func<ZoneLayer> enter = () =>
            {
                var layer = bot.CreateClientZoneLayer(templates, null);
                layer.EnterScene(new ClientEnterScene(scene));
                return layer;
            };
            // SaveMemory is static, and the finally block puts it back to false so that a failing
            // assert does not leave it on for other tests.
            try
            {
                TaltadorZoneFactoryBot.SaveMemory = true;
                ZoneLayer a = enter(), b = enter();
                Assert.Same(a.Terrain, b.Terrain);
                Assert.Same(a.PathFinder, b.PathFinder);
                Assert.True(a.IsShareTerrain && a.IsIgnoreTerrainTouch);
                // The shared terrain is read-only: SetValue returns false.
                Assert.False(a.Terrain.SetValue(1, 1, 5));
                // Disposing one layer leaves the shared terrain in place.
                a.Dispose();
                // a still points at the terrain b uses after its own Dispose.
                Assert.Same(b.Terrain, a.Terrain);

                TaltadorZoneFactoryBot.SaveMemory = false;
                ZoneLayer c = enter(), d = enter();
                Assert.NotSame(c.Terrain, d.Terrain);
                // Layers made without SaveMemory get neither each other's terrain nor the shared
                // one.
                Assert.NotSame(a.Terrain, c.Terrain);
                Assert.False(c.IsShareTerrain);
                Assert.True(c.Terrain.SetValue(1, 1, 5));
                // The write through c reaches neither d's terrain nor the scene's own matrix.
                Assert.Equal(0, d.Terrain.Data.TerrainMatrix[1, 1]);
                Assert.Equal(0, scene.ZoneData.TerrainMatrix[1, 1]);
                c.Dispose();
                // A layer that owns its terrain clears it to null on Dispose.
                Assert.Null(c.Terrain);
                // Switching the mode leaves each layer disposing only the terrain it owns.
                b.Dispose();
                // b joined while sharing, so its Dispose leaves the shared terrain in place.
                Assert.Same(a.Terrain, b.Terrain);
                TaltadorZoneFactoryBot.SaveMemory = true;
                d.Dispose();
                // d was made with SaveMemory off, so turning the flag on before its Dispose does
                // not stop it from clearing its own terrain. Ownership follows how the layer was
                // made, not the flag at dispose time.
                Assert.Null(d.Terrain);
            }
            finally
            {
                TaltadorZoneFactoryBot.SaveMemory = false;
            }
        }
    }
}

/*
 * Checks that saving editor scenes through the zone factory's formula writes region and unit
 * snapshots into a temporary folder, and that initializing plugin data from that folder makes them
 * readable from SceneSnapManager by scene ID. The save must run before the load, because loading
 * reads only what the save wrote.
 */
using CommonAI.Zone.ZoneEditor;
using CommonLang.Concurrent;
using SolleDex.EditorData;
using SolleDex.Plugin;

namespace SolleDex.Tests
{
    public class SceneSnapTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each run gets its own empty folder.
        /// </summary>
        private readonly DirectoryInfo mRoot = Directory.CreateTempSubdirectory("solledex-snaps-");

        public void Dispose()
        {
            // Deletes recursively, so the snapshot files written by the save are removed along
            // with the folder.
            mRoot.Delete(true);
        }

        [Fact]
        public void EditorSaveWritesSnapshotsThatPluginInitLoadsBack()
        {
            var first = new SceneData { ID = 11 };
            var region = new RegionData { Name = "safe", X = 1, Y = 2 };
            region.Attributes["kind"] = "safe";
            region.Attributes["level"] = "3";
            first.Regions.Add(region);
            first.Points.Add(new PointData { Name = "shown_point", X = 5, Y = 6, MapShow = true });
            first.Points.Add(new PointData { Name = "hidden_point", X = 7, Y = 8 });
            first.Units.Add(new UnitData { Name = "npc", MapShow = true, UnitName = "Old Man", LableColor = 255, LableOutline = true });
            first.Decorations.Add(new DecorationData { Name = "hidden_deco" });
            var second = new SceneData { ID = 12 };
            second.Regions.Add(new RegionData { Name = "arena", MapShow = true });
            var formula = new TaltadorZoneFactory().Formula;

            formula.OnEditorSaving(new EditorTemplatesData { Scenes = { first, second } }, mRoot, new List<FileInfo>(), new AtomicFloat());
            formula.InitPluginsData(new EditorTemplates(mRoot.FullName));

            var regions = SceneSnapManager.GetSceneSnap(11);
            Assert.Equal("safe", regions.Single().full_name);
            Assert.Equal(2f, regions[0].y);
            Assert.Equal("3", regions[0].attributes["level"]);
            // Only the two attributes set on the region should come back, with nothing added.
            Assert.Equal(2, regions[0].attributes.Count);
            Assert.Equal("arena", SceneSnapManager.GetSceneSnap(12).Single().full_name);

            var units = SceneSnapManager.GetSceneUnitSnap(11);
            // Only entries with MapShow set are expected here, in order: the shown point, then the
            // unit. The hidden point and the decoration are left out.
            Assert.Equal(new[] { "shown_point", "npc" }, units.units.Select(u => u.unitName));
            Assert.Equal("Old Man", units.units[1].unitMName);
            Assert.True(units.units[1].lableOutLine);
            // Point flags are expected for both points, whatever their MapShow value.
            Assert.Equal(new[] { "shown_point", "hidden_point" }, units.pointFlags.Select(p => p.pointName));
            Assert.Equal("arena", SceneSnapManager.GetSceneUnitSnap(12).units.Single().unitName);

            // Loading from folders that do not exist replaces what was loaded with nothing.
            SceneSnapManager.InitSceneSnap(mRoot.FullName + "/none", mRoot.FullName + "/none_either");
            Assert.Null(SceneSnapManager.GetSceneSnap(11));
            Assert.Null(SceneSnapManager.GetSceneUnitSnap(11));
        }
    }
}

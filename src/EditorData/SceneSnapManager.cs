using System.Collections.Generic;
using System.IO;
using CommonAI.Zone.ZoneEditor;
using CommonLang;
using CommonLang.IO;

namespace SolleDex.EditorData
{
    /// <summary>
    /// Saves each scene's region and unit snapshots to files named by scene ID, and loads them
    /// back for the map screens.
    /// </summary>
    public static class SceneSnapManager
    {
        private static HashMap<int, List<RegionSnapData>> s_scene_snaps = new HashMap<int, List<RegionSnapData>>();
        private static HashMap<int, UnitSnapData> s_scene_unit_snaps = new HashMap<int, UnitSnapData>();

        /// <summary>
        /// One file per scene with the list of its regions: name, position and attributes.
        /// </summary>
        public static void SaveAllSceneSnap(EditorTemplatesData datas, DirectoryInfo dir)
        {
            SaveEachScene(datas, dir, (scene, output) =>
            {
                List<RegionSnapData> list = new List<RegionSnapData>();
                foreach (RegionData region in scene.Regions)
                {
                    RegionSnapData snap = new RegionSnapData();
                    snap.full_name = region.Name;
                    snap.x = region.X;
                    snap.y = region.Y;
                    foreach (var item in region.Attributes)
                    {
                        snap.attributes[item.Key] = item.Value;
                    }
                    list.Add(snap);
                }
                output.PutList(list, output.PutExt);
            });
        }

        /// <summary>
        /// One file per scene with the unit snapshot of its shown objects and points.
        /// </summary>
        public static void SaveAllSceneSnapExt(EditorTemplatesData datas, DirectoryInfo dir)
        {
            SaveEachScene(datas, dir, (scene, output) => new UnitSnapData(scene).WriteExternal(output));
        }

        /// <summary>
        /// Replaces what was loaded before with every file of the two folders, keyed by scene ID.
        /// A folder that does not exist loads nothing.
        /// </summary>
        public static void InitSceneSnap(string snap_dir, string unit_snap_dir)
        {
            var scene_snaps = LoadEachScene(snap_dir, input => input.GetList(input.GetExt<RegionSnapData>));
            var scene_unit_snaps = LoadEachScene(unit_snap_dir, input =>
            {
                UnitSnapData snap = new UnitSnapData();
                snap.ReadExternal(input);
                return snap;
            });
            s_scene_snaps = scene_snaps;
            s_scene_unit_snaps = scene_unit_snaps;
        }

        /// <summary>
        /// Creates the folder and writes one file for each scene, named by the scene's ID.
        /// </summary>
        private static void SaveEachScene(EditorTemplatesData datas, DirectoryInfo dir, Action<SceneData, IOutputStream> write)
        {
            dir.Create();
            foreach (SceneData scene in datas.Scenes)
            {
                using (FileStream file = File.Create(Path.Combine(dir.FullName, scene.ID.ToString())))
                {
                    write(scene, new OutputStream(file));
                }
            }
        }

        /// <summary>
        /// Reads every file of the folder, keyed by the scene ID that names it; empty when the
        /// folder does not exist.
        /// </summary>
        private static HashMap<int, T> LoadEachScene<T>(string dir, Func<IInputStream, T> read)
        {
            var loaded = new HashMap<int, T>();
            if (Directory.Exists(dir))
            {
                foreach (string path in Directory.GetFiles(dir))
                {
                    using (FileStream file = File.OpenRead(path))
                    {
                        loaded[int.Parse(Path.GetFileName(path))] = read(new InputStream(file));
                    }
                }
            }
            return loaded;
        }

        /// <summary>
        /// The regions loaded for a scene, or null when none were.
        /// </summary>
        public static List<RegionSnapData> GetSceneSnap(int scene_id)
        {
            return s_scene_snaps.Get(scene_id);
        }

        /// <summary>
        /// The unit snapshot loaded for a scene, or null when none was.
        /// </summary>
        public static UnitSnapData GetSceneUnitSnap(int scene_id)
        {
            return s_scene_unit_snaps.Get(scene_id);
        }
    }
}

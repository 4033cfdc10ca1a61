/*
 * Supplies a zone factory for bots whose client layers can share one terrain, path finder and area
 * generator per map instead of building their own. When SaveMemory is on, BotZoneLayer looks up a
 * cached BotMapInfo keyed by map ID in a static table, creating it under a lock on first use. It
 * then marks the layer as sharing terrain, so disposing the layer leaves the cache intact. The
 * cached map rejects every SetValue, so no layer can alter terrain that the others use.
 */
using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using CommonAI.ZoneClient.Helper;
using CommonLang;
using SolleDex.ZoneClient;

namespace SolleDex.Plugin
{
    public class TaltadorZoneFactoryBot : TaltadorZoneFactory
    {
        static HashMap<int, BotMapInfo> s_maps = new HashMap<int, BotMapInfo>();
        static bool s_save_memory = false;

        public static bool SaveMemory
        {
            get { return s_save_memory; }
            // Turning this off empties the cache, while turning it on keeps existing entries.
            // Clearing only empties the table and does not dispose the cached maps.
            set
            {
                s_save_memory = value;
                lock (s_maps)
                {
                    if (!value)
                    {
                        s_maps.Clear();
                    }
                }
            }
        }

        //----------------继承方法------------------

        public override ZoneLayer CreateClientZoneLayer(EditorTemplates templates, ILayerClient listener)
        {
            return new BotZoneLayer(templates, listener);
        }

        //----------------关联类--------------------
        class BotZoneLayer : HZZoneLayer
        {
            public BotZoneLayer(EditorTemplates dataroot, ILayerClient client)
                : base(dataroot, client)
            {
            }

            protected override void InitTerrain(ClientEnterScene msg, out ZoneManhattanMap terrain_data, out CommonAI.RTS.Manhattan.AstarManhattan path_finder, out ManhattanMapAreaGenerator area_gen)
            {
                if (SaveMemory)
                {
                    BotMapInfo info = null;
                    lock (s_maps)
                    {
                        // Lookup and insertion sit in one lock, so two layers entering the same
                        // map at once still build a single BotMapInfo.
                        info = s_maps.Get(Data.ID);
                        if (info == null)
                        {
                            // The terrain source is cloned so the cached map owns its own
                            // ZoneInfo, separate from this layer's.
                            info = new BotMapInfo(TerrainSrc.Clone() as ZoneInfo, Templates);
                            s_maps.Add(Data.ID, info);
                        }
                    }

                    terrain_data = info.terrain_data;
                    path_finder = info.path_finder;
                    area_gen = info.area_gen;
                    IsShareTerrain = true;
                    IsIgnoreTerrainTouch = true;

                }
                else
                {
                    base.InitTerrain(msg, out terrain_data, out path_finder, out area_gen);
                }
            }

            protected override void DisposeTerrain()
            {
                // Shared terrain belongs to the static cache, so disposing it here would break
                // other bot layers on the same map.
                if (IsShareTerrain)
                {
                }
                else
                {
                    base.DisposeTerrain();
                }
            }
        }

        class BotMapInfo
        {
            public readonly BotLayerManhattanMap terrain_data;
            public readonly CommonAI.RTS.Manhattan.AstarManhattan path_finder;
            public readonly ManhattanMapAreaGenerator area_gen;

            public BotMapInfo(ZoneInfo data, TemplateManager templates)
            {
                terrain_data = new BotLayerManhattanMap(templates, data);
                path_finder = new CommonAI.RTS.Manhattan.AstarManhattan(
                    data.TemplateID,
                    terrain_data,
                    follow_block: true,
                    area_grid_size: 0
                    );
                area_gen = new ManhattanMapAreaGenerator(terrain_data.Data);
            }
        }

        class BotLayerManhattanMap : ZoneManhattanMap
        {
            public BotLayerManhattanMap(TemplateManager templates, ZoneInfo info)
                : base(info, templates.TerrainDefinition)
            {
            }

            /// <summary>
            /// Always reports failure and leaves the cell unchanged, keeping the shared terrain
            /// identical for every layer.
            /// </summary>
            public override bool SetValue(int bx, int by, int value)
            {
                return false;
            }
        }
    }
}

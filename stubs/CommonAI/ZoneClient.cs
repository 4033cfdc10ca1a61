// Stand-in for the engine's CommonAI.ZoneClient: the client zone layer, its units and terrain.
// It keeps units by id, asks the factory for their views and builds a plain terrain on entering
// a scene; path finding and area generation are engine work and are not done here.
using CommonAI.RTS.Manhattan;
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient.Helper;
using CommonLang.IO;

namespace CommonAI.ZoneClient
{
    public interface IVirtualClientUnit
    {
        void OnInit(ZoneUnit owner);
        void OnDispose(ZoneUnit owner);
    }

    public interface IUnitVisibleData : IExternalizable
    {
        void setVisibleName(string name);
        void setVisibleCardData(CommonAI.data.ICardData datas);
    }

    public interface ILayerClient
    {
    }

    public class SyncUnitInfo
    {
        public IUnitVisibleData VisibleInfo;
        public int Level;
        public string Alias;
    }

    public class ZoneObject
    {
        public delegate void OnDoEventHandler(ZoneObject obj, ObjectEvent e);
        public event OnDoEventHandler OnDoEvent;

        /// <summary>
        /// Hands a server event to this object's listeners.
        /// </summary>
        public void DoEvent(ObjectEvent e)
        {
            if (OnDoEvent != null)
                OnDoEvent(this, e);
        }
    }

    public class ZoneUnit : ZoneObject
    {
        public uint ID;
        public UnitInfo Info;
        public SyncUnitInfo SyncInfo = new SyncUnitInfo();
        public byte Force;
        public string PlayerUUID;
        public ZoneLayer Parent { get; internal set; }
        public IVirtualClientUnit Virtual { get; internal set; }
    }

    /// <summary>
    /// The player's own unit.
    /// </summary>
    public class ZoneActor : ZoneUnit
    {
    }

    public class ClientEnterScene
    {
        public readonly SceneData Scene;

        public ClientEnterScene(SceneData scene)
        {
            Scene = scene;
        }
    }

    public class ZoneManhattanMap
    {
        public readonly ZoneInfo Data;
        public readonly TerrainDefinition Definition;

        public ZoneManhattanMap(ZoneInfo data, TerrainDefinition definition)
        {
            Data = data;
            Definition = definition;
        }

        public virtual bool SetValue(int bx, int by, int value)
        {
            Data.TerrainMatrix[bx, by] = value;
            return true;
        }
    }

    public class ZoneLayer : IDisposable
    {
        private readonly Dictionary<uint, ZoneUnit> mUnits = new Dictionary<uint, ZoneUnit>();

        public ZoneLayer(EditorTemplates templates, ILayerClient client)
        {
            Templates = templates;
            Client = client;
        }

        public EditorTemplates Templates { get; private set; }
        public ILayerClient Client { get; private set; }
        public SceneData Data { get; private set; }
        public ZoneInfo TerrainSrc { get; private set; }
        public ZoneManhattanMap Terrain { get; private set; }
        public AstarManhattan PathFinder { get; private set; }
        public ManhattanMapAreaGenerator AreaGenerator { get; private set; }
        public bool IsShareTerrain { get; protected set; }
        public bool IsIgnoreTerrainTouch { get; protected set; }

        public void EnterScene(ClientEnterScene msg)
        {
            Data = msg.Scene;
            TerrainSrc = msg.Scene.ZoneData;
            ZoneManhattanMap terrain;
            AstarManhattan path_finder;
            ManhattanMapAreaGenerator area_gen;
            InitTerrain(msg, out terrain, out path_finder, out area_gen);
            Terrain = terrain;
            PathFinder = path_finder;
            AreaGenerator = area_gen;
        }

        protected virtual void InitTerrain(ClientEnterScene msg, out ZoneManhattanMap terrain_data, out AstarManhattan path_finder, out ManhattanMapAreaGenerator area_gen)
        {
            terrain_data = new ZoneManhattanMap(TerrainSrc.Clone() as ZoneInfo, Templates.TerrainDefinition);
            path_finder = new AstarManhattan(TerrainSrc.TemplateID, terrain_data, follow_block: true, area_grid_size: 0);
            area_gen = new ManhattanMapAreaGenerator(terrain_data.Data);
        }

        protected virtual void DisposeTerrain()
        {
            Terrain = null;
            PathFinder = null;
            AreaGenerator = null;
        }

        public ZoneUnit GetUnit(uint id)
        {
            ZoneUnit unit;
            mUnits.TryGetValue(id, out unit);
            return unit;
        }

        /// <summary>
        /// Keeps the unit, asks the factory for its view and initialises it.
        /// </summary>
        public void AddUnit(ZoneUnit unit)
        {
            unit.Parent = this;
            mUnits[unit.ID] = unit;
            unit.Virtual = TemplateManager.Factory.CreateClientUnitVirtual(unit);
            if (unit.Virtual != null)
                unit.Virtual.OnInit(unit);
        }

        public void RemoveUnit(uint id)
        {
            ZoneUnit unit = GetUnit(id);
            if (unit == null)
                return;
            mUnits.Remove(id);
            if (unit.Virtual != null)
                unit.Virtual.OnDispose(unit);
        }

        public void Dispose()
        {
            foreach (uint id in mUnits.Keys.ToList())
                RemoveUnit(id);
            DisposeTerrain();
        }
    }
}

namespace CommonAI.ZoneClient.Helper
{
    public class ManhattanMapAreaGenerator
    {
        public readonly ZoneInfo Data;

        public ManhattanMapAreaGenerator(ZoneInfo data)
        {
            Data = data;
        }
    }
}

namespace CommonAI.RTS.Manhattan
{
    public class AstarManhattan
    {
        public readonly int MapID;
        public readonly CommonAI.ZoneClient.ZoneManhattanMap Map;

        public AstarManhattan(int map_id, CommonAI.ZoneClient.ZoneManhattanMap map, bool follow_block, int area_grid_size)
        {
            MapID = map_id;
            Map = map;
        }
    }
}

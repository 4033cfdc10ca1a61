// Stand-in for the engine's CommonAI.Zone.ZoneEditor: the editor's data root and scene data.
using CommonLang.IO;

namespace CommonAI.Zone.ZoneEditor
{
    public class EditorTemplates : TemplateManager
    {
        public readonly string DataRoot;

        public EditorTemplates(string data_root)
        {
            DataRoot = data_root;
        }
    }

    public class EditorTemplatesData
    {
        public List<SceneData> Scenes = new List<SceneData>();
    }

    public class SceneData
    {
        public int ID;
        public ZoneInfo ZoneData;
        public List<PointData> Points = new List<PointData>();
        public List<RegionData> Regions = new List<RegionData>();
        public List<DecorationData> Decorations = new List<DecorationData>();
        public List<UnitData> Units = new List<UnitData>();
        public List<ItemData> Items = new List<ItemData>();
        public List<AreaData> Areas = new List<AreaData>();
    }

    public class SceneObjectData
    {
        public string Name;
        public float X;
        public float Y;
        public bool MapShow;
        public string UnitName;
        public string UnitIcon;
        public float OffsetX;
        public float OffsetY;
        public float LableOffsetX;
        public float LableOffsetY;
        public int LableColor;
        public int LableSize;
        public bool LableOutline;
    }

    public class PointData : SceneObjectData { }

    public class RegionData : SceneObjectData
    {
        public CommonLang.Properties Attributes = new CommonLang.Properties();
    }

    public class DecorationData : SceneObjectData { }
    public class UnitData : SceneObjectData { }
    public class ItemData : SceneObjectData { }
    public class AreaData : SceneObjectData { }

    public class DecorationAbilityData : IExternalizable
    {
        public virtual void WriteExternal(IOutputStream output)
        {
        }

        public virtual void ReadExternal(IInputStream input)
        {
        }
    }
}

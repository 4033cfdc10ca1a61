// Stand-in for the engine's CommonAI.Zone: template property interfaces, events, templates and
// the factory base that the plug-in extends. Base bodies are empty or null.
using CommonAI.Zone.Formula;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using CommonLang.IO;

namespace CommonAI.Zone
{
    public interface IUnitProperties : ICloneable, IExternalizable { }
    public interface IAttackProperties : ICloneable, IExternalizable { }
    public interface IBuffProperties : ICloneable, IExternalizable { }
    public interface IItemProperties : ICloneable, IExternalizable { }
    public interface ISkillProperties : ICloneable, IExternalizable { }
    public interface ISpellProperties : ICloneable, IExternalizable { }
    public interface IUnitTriggerProperties : ICloneable, IExternalizable { }
    public interface ISceneProperties : ICloneable, IExternalizable { }
    public interface ICommonConfig : ICloneable, IExternalizable { }

    /// <summary>
    /// An event about one object; the object id goes on the wire first.
    /// </summary>
    public class ObjectEvent : IExternalizable
    {
        public uint ObjectID;

        public ObjectEvent()
        {
        }

        public ObjectEvent(uint object_id)
        {
            ObjectID = object_id;
        }

        public virtual void WriteExternal(IOutputStream output)
        {
            output.PutU32(ObjectID);
        }

        public virtual void ReadExternal(IInputStream input)
        {
            ObjectID = input.GetU32();
        }
    }

    public class PlayerEvent : ObjectEvent
    {
        public PlayerEvent()
        {
        }

        public PlayerEvent(uint object_id) : base(object_id)
        {
        }
    }

    /// <summary>
    /// An action a client sends for one object; the object id goes on the wire first.
    /// </summary>
    public class ObjectAction : IExternalizable
    {
        public uint ObjectID;

        public ObjectAction()
        {
        }

        public ObjectAction(uint object_id)
        {
            ObjectID = object_id;
        }

        public virtual void WriteExternal(IOutputStream output)
        {
            output.PutU32(ObjectID);
        }

        public virtual void ReadExternal(IInputStream input)
        {
            ObjectID = input.GetU32();
        }
    }

    public class ZoneEvent : IExternalizable
    {
        public virtual void WriteExternal(IOutputStream output)
        {
        }

        public virtual void ReadExternal(IInputStream input)
        {
        }
    }

    public class LaunchEffect : IExternalizable
    {
        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }

    public class UnitInfo
    {
        public enum UnitType
        {
            Monster,
            StaticMonster,
            Pet,
            Player,
            SummonUnit,
        }

        public int ID;
        public string Name;
        public UnitType UType;
        public IUnitProperties Properties;
    }

    public class SkillTemplate
    {
    }

    /// <summary>
    /// A scene's terrain: its template id and a grid of block values.
    /// </summary>
    public class ZoneInfo : ICloneable
    {
        public int TemplateID;
        public int[,] TerrainMatrix;

        public ZoneInfo(int template_id, int width, int height)
        {
            TemplateID = template_id;
            TerrainMatrix = new int[width, height];
        }

        public object Clone()
        {
            ZoneInfo ret = (ZoneInfo)MemberwiseClone();
            ret.TerrainMatrix = (int[,])TerrainMatrix.Clone();
            return ret;
        }
    }

    public class TerrainDefinition
    {
    }

    public class TemplateManager
    {
        /// <summary>
        /// The factory the program sets; layers ask it for unit views.
        /// </summary>
        public static CommonAI.Zone.Instance.InstanceZoneFactory Factory;

        public TerrainDefinition TerrainDefinition = new TerrainDefinition();
    }
}

namespace CommonAI.Zone.Attributes
{
    public class TemplateIDAttribute : Attribute
    {
        public readonly Type TemplateType;

        public TemplateIDAttribute(Type type)
        {
            TemplateType = type;
        }
    }
}

namespace CommonAI.Zone.Formula
{
    public class IFormula
    {
        public virtual void OnEditorSaving(EditorTemplatesData datas, DirectoryInfo data_root, List<FileInfo> savedfiles, CommonLang.Concurrent.AtomicFloat progress_percent)
        {
        }

        public virtual void InitPluginsData(EditorTemplates data_root)
        {
        }
    }

    public interface IVirtualUnit
    {
    }
}

namespace CommonAI.Zone.Helper
{
    public class HateSystem
    {
    }

    public class QuestData
    {
        public CommonLang.HashMap<string, string> Attributes = new CommonLang.HashMap<string, string>();
    }
}

namespace CommonAI.Zone.Instance
{
    public class InstanceZoneFactory
    {
        public virtual IFormula Formula { get { return null; } }
        public virtual IUnitProperties CreateUnitProperties() { return null; }
        public virtual IAttackProperties CreateAttackProperties() { return null; }
        public virtual IBuffProperties CreateBuffProperties() { return null; }
        public virtual IItemProperties CreateItemProperties() { return null; }
        public virtual ISkillProperties CreateSkillProperties() { return null; }
        public virtual ISpellProperties CreateSpellProperties() { return null; }
        public virtual IUnitTriggerProperties CreateTriggerProperties() { return null; }
        public virtual ISceneProperties CreateSceneProperties() { return null; }
        public virtual ICommonConfig CreateCommonCFG() { return null; }
        public virtual ZoneLayer CreateClientZoneLayer(EditorTemplates templates, ILayerClient listener) { return null; }
        public virtual IVirtualClientUnit CreateClientUnitVirtual(ZoneUnit owner) { return null; }
        public virtual string ToClientDisplayName(UnitInfo info, SyncUnitInfo syncInfo) { return null; }
    }

    public class InstanceUnit
    {
        public uint ID;
        public UnitInfo Info;
        public float X;
        public float Y;
    }
}

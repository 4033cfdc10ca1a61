/*
 * Plugs the game's own types into the zone engine. The factory hands out its own property, config
 * and formula objects and builds the client zone layer. It also picks a client-side unit wrapper
 * for each unit and chooses the name to display for it. The formula extends editor saving and
 * plugin start-up, so scene snapshots are written under the data root and loaded back from the
 * same two folders.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using SolleDex.EditorData;

namespace SolleDex.Plugin
{
    public class TaltadorZoneFactory : InstanceZoneFactory
    {
        /// <summary>
        /// One formula instance is created with the factory and returned by every Formula call.
        /// </summary>
        private TaltadorClientFormula mFormula = new TaltadorClientFormula();
        public override IFormula Formula { get { return mFormula; } }

        public override CommonAI.Zone.IUnitProperties CreateUnitProperties()
        {
            return new TaltadorUnitProperties();
        }

        public override CommonAI.Zone.IAttackProperties CreateAttackProperties()
        {
            return new TaltadorAttackProperties();
        }

        public override IBuffProperties CreateBuffProperties()
        {
            return new TaltadorBuffProperties();
        }

        public override IItemProperties CreateItemProperties()
        {
            return new TaltadorItemProperties();
        }

        public override ISkillProperties CreateSkillProperties()
        {
            return new TaltadorSkillProperties();
        }

        public override ISpellProperties CreateSpellProperties()
        {
            return new TaltadorSpellProperties();
        }

        public override IUnitTriggerProperties CreateTriggerProperties()
        {
            return new TaltadorUnitTriggerProperties();
        }

        public override ISceneProperties CreateSceneProperties()
        {
            return new TaltadorSceneProperties();
        }

        public override ICommonConfig CreateCommonCFG()
        {
            return new TaltadorConfig();
        }

        public override ZoneLayer CreateClientZoneLayer(EditorTemplates templates, ILayerClient listener)
        {
            return new ZoneClient.HZZoneLayer(templates, listener);
        }

        /// <summary>
        /// Picks the client wrapper in stages: actors first, then by unit type when no visible info
        /// is synced, then by the runtime type of the visible info, falling back to the base
        /// factory.
        /// </summary>
        public override IVirtualClientUnit CreateClientUnitVirtual(ZoneUnit owner)
        {
            // Checked before any visible data, so an actor always gets the actor wrapper whatever
            // it carries.
            if (owner is ZoneActor)
            {
                return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Actor();
            }

            var work = owner.SyncInfo.VisibleInfo;
            // With no visible info, Monster and StaticMonster share one wrapper, and any type not
            // listed gets the plain wrapper.
            if (work == null)
            {
                switch (owner.Info.UType)
                {
                    case UnitInfo.UnitType.Monster: return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Monster();
                    case UnitInfo.UnitType.StaticMonster: return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Monster();
                    case UnitInfo.UnitType.Pet : return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Pet();
                    case UnitInfo.UnitType.Player: return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Player();
                    case UnitInfo.UnitType.SummonUnit: return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_SummonUnit();
                    default:  return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual();
                }
            }

            if (work is Message.SummonUnitVisibleDataB2C)
            {
                return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_SummonUnit();
            }

            if (work is Message.PlayerVisibleDataB2C)
            {
                return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Player();
            }

            if (work is Message.PetVisibleDataB2C)
            {
                return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Pet();
            }

            if (work is Message.MonsterVisibleDataB2C)
            {
                return new ZoneClient.TaltadorClientVirtual.TaltadorClientVirtual_Monster();
            }

            // Reached only when visible info exists but matches none of the four message types
            // above.
            return base.CreateClientUnitVirtual(owner);
        }

        /// <summary>
        /// Returns the first name available: the synced alias if it is not empty, then the name in
        /// the unit properties' server data, then the name in player visible data, else info.Name.
        /// </summary>
        public override string ToClientDisplayName(UnitInfo info, SyncUnitInfo syncInfo)
        {
            if (!string.IsNullOrEmpty(syncInfo.Alias))
            {
                return syncInfo.Alias;
            }

            // The result of the as-cast is used without a null check, so callers rely on
            // info.Properties being a TaltadorUnitProperties.
            TaltadorUnitProperties properties = info.Properties as TaltadorUnitProperties;
            if (properties.ServerData != null && properties.ServerData.BaseInfo != null)
            {
                return properties.ServerData.BaseInfo.name;
            }

            // Only player visible data is checked here; other visible types fall through to
            // info.Name.
            Message.PlayerVisibleDataB2C vi = syncInfo.VisibleInfo as Message.PlayerVisibleDataB2C;
            if (vi != null&&vi.BaseInfo!=null)
            {
                return vi.BaseInfo.name;
            }

            return info.Name;

        }
    }

    public class TaltadorClientFormula : IFormula
    {
        /// <summary>
        /// Runs the base save first, then writes scene snapshots and unit snapshots into the
        /// scene_snaps and scene_unitsnaps folders under the data root.
        /// </summary>
        public override void OnEditorSaving(EditorTemplatesData datas, System.IO.DirectoryInfo data_root, System.Collections.Generic.List<System.IO.FileInfo> savedfiles, CommonLang.Concurrent.AtomicFloat progress_percent)
        {
            base.OnEditorSaving(datas, data_root, savedfiles, progress_percent);

            SceneSnapManager.SaveAllSceneSnap(datas, new System.IO.DirectoryInfo(data_root.FullName + "/scene_snaps"));
            SceneSnapManager.SaveAllSceneSnapExt(datas, new System.IO.DirectoryInfo(data_root.FullName + "/scene_unitsnaps"));
        }

        public override void InitPluginsData(EditorTemplates data_root)
        {
            base.InitPluginsData(data_root);

            // Loads from the same two folder names that OnEditorSaving writes, so renaming one
            // side means renaming both.
            SceneSnapManager.InitSceneSnap(data_root.DataRoot + "/scene_snaps", data_root.DataRoot + "/scene_unitsnaps");
        }
    }

}

/*
 * Client-side adapters attach to a ZoneUnit, listen to its event stream and cache the unit's
 * type-specific visible sync data. The base class stores the owner, adds and removes its event
 * handler in OnInit and OnDispose, compares forces, and finds other units' adapters through the
 * owner's parent. The monster and pet subclasses take the matching VisibleInfo at init, update it
 * when change events arrive, and expose getters that fall back to fixed defaults when no data was
 * taken. OnInit must run before the force checks or lookups, because they dereference the owner
 * without a null check.
 */
using CommonAI.ZoneClient;

using CommonLang.Log;

using CommonAI.Zone.Formula;
using SolleDex.Message;
using SolleDex.Plugin;



namespace SolleDex.ZoneClient.TaltadorClientVirtual
{
    /// <summary>
    /// Base adapter; subclasses override OnInit, OnDispose and the event handler and call the base
    /// version so the subscription is still managed here.
    /// </summary>
    public class TaltadorClientVirtual : IVirtualClientUnit
    {
        /// <summary>
        /// Null before OnInit and again after OnDispose; IsEnemy, IsAllies and GetUnitVirtual use
        /// it without a null check.
        /// </summary>
        protected ZoneUnit mOwner = null;


        public virtual void OnInit(ZoneUnit owner)
        {
            this.mOwner = owner;
            // The handler is virtual, so a subclass override is what actually receives the owner's
            // events.
            mOwner.OnDoEvent += new ZoneObject.OnDoEventHandler(MOwner_OnDoEvent);
        }

        protected virtual void MOwner_OnDoEvent(ZoneObject obj, CommonAI.Zone.ObjectEvent e)
        {

        }

        public virtual void OnDispose(ZoneUnit owner)
        {
            if(mOwner != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added in OnInit.
                mOwner.OnDoEvent -= new ZoneObject.OnDoEventHandler(MOwner_OnDoEvent);
                mOwner = null;
            }
        }

        /// <summary>
        /// Exact complement of IsAllies: with owner force 1, a unit with force 2 is an enemy and
        /// one with force 1 is not; there is no neutral result.
        /// </summary>
        public virtual bool IsEnemy(ZoneUnit unit)
        {
            return this.mOwner.Force != unit.Force;
        }
        public virtual bool IsAllies(ZoneUnit unit)
        {
            return this.mOwner.Force == unit.Force;
        }

        public virtual string GetPlayerUUID()
        {
            return null;
        }
        /// <summary>
        /// Returns null when the id has no unit in the owner's parent or that unit's Virtual is not
        /// this adapter type.
        /// </summary>
        public virtual TaltadorClientVirtual GetUnitVirtual(uint ObjID)
        {
            ZoneUnit unit = this.mOwner.Parent.GetUnit(ObjID);
            if(unit != null)
            {
                return unit.Virtual as TaltadorClientVirtual;
            }
            return null;
        }

        #region Logger
        /// <summary>
        /// Static and shared by all instances and subclasses, which use it to report init failures.
        /// </summary>
        protected static Logger mLog = LoggerFactory.GetLogger("TaltadorClientVirtual");
        #endregion
    }


    public class TaltadorClientVirtual_Monster : TaltadorClientVirtual
    {
        /// <summary>
        /// Stays null if OnInit finds no monster data, and every data-based getter then returns its
        /// default.
        /// </summary>
        private MonsterVisibleDataB2C mData = null;

        public override void OnInit(ZoneUnit owner)
        {
            base.OnInit(owner);

            // The base call has already subscribed to events, so a failed check leaves the handler
            // attached but with no data to update.
            if(owner == null || owner.SyncInfo == null || !(owner.SyncInfo.VisibleInfo is MonsterVisibleDataB2C))
            {
                mLog.Error("ClientVirtual_Monster Init Error");
                return;
            }

            mData = owner.SyncInfo.VisibleInfo as MonsterVisibleDataB2C;
        }
        /// <summary>
        /// mData is not cleared, so data-based getters keep returning the last values, while GetLv
        /// returns 0 once the owner is cleared.
        /// </summary>
        public override void OnDispose(ZoneUnit owner)
        {
            base.OnDispose(owner);
        }
        protected override void MOwner_OnDoEvent(ZoneObject obj, CommonAI.Zone.ObjectEvent e)
        {
            // Only heir-info changes are applied; every event is still passed to the base handler.
            if(e is MonsterHeirInfoChangeEventB2C)
            {
                if(mData != null)
                {
                    mData.UnitHeirInfo = (e as MonsterHeirInfoChangeEventB2C).UnitHeirInfo;
                }
            }

            base.MOwner_OnDoEvent(obj, e);
        }

        public string GetName()
        {
            if(mData != null)
            {
                return mData.DisplayName;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Reads the level from the owner's SyncInfo rather than mData, so it works even when
        /// monster data was not found.
        /// </summary>
        public int GetLv()
        {
            if (mOwner != null && mOwner.SyncInfo != null)
            {
                return mOwner.SyncInfo.Level;
            }
            else
            {
                return 0;
            }
        }
        public MonsterVisibleDataB2C.MonsterQcolor GetMonsterQcolor()
        {
            if (mData != null)
            {
                return mData.Qcolor;
            }
            else
            {
                return MonsterVisibleDataB2C.MonsterQcolor.Q0;
            }
        }
        public MonsterVisibleDataB2C.MonsterType GetMonsterType()
        {
            if (mData != null)
            {
                return mData.MType;
            }
            else
            {
                return MonsterVisibleDataB2C.MonsterType.MType0;
            }
        }
        public MonsterVisibleDataB2C.MonsterAttackType GetMonsterAtkType()
        {
            if (mData != null)
            {
                return mData.AttackType;
            }
            else
            {
                return MonsterVisibleDataB2C.MonsterAttackType.Active;
            }
        }
        public MonsterVisibleDataB2C.MonsterAtype GetMonsterRaceType()
        {
            if (mData != null)
            {
                return mData.Atype;
            }
            else
            {
                return MonsterVisibleDataB2C.MonsterAtype.Monster;
            }
        }
        public int GetID()
        {
            if (mData != null)
            {
                return mData.MonsterID;
            }
            else
            {
                return 0;
            }
        }
        public string GetSceneType()
        {
            if (mData != null)
            {
                return mData.SenceType;
            }
            else
            {
                return null;
            }
        }
        public string GetTitle()
        {
            if (mData != null)
            {
                return mData.Title;
            }
            else
            {
                return null;
            }
        }
        public MonsterVisibleDataB2C.HeirInfo GetHeirInfo()
        {
            if (mData != null)
            {
                return mData.UnitHeirInfo;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Falls back to 1 rather than 0 when no data was captured.
        /// </summary>
        public byte GetHpPlies()
        {
            if (mData != null)
            {
                return mData.hpPlies;
            }
            else
            {
                return 1;
            }
        }
        public MonsterVisibleDataB2C GetData()
        {
            return mData;
        }
    }


    /// <summary>
    /// Pet adapter; its data and getters depend on a BaseInfo object that change events replace as
    /// a whole.
    /// </summary>
    public class TaltadorClientVirtual_Pet : TaltadorClientVirtual
    {
        private PetVisibleDataB2C mData = null;
        public override void OnInit(ZoneUnit owner)
        {
            base.OnInit(owner);

            if (owner == null || owner.SyncInfo == null || !(owner.SyncInfo.VisibleInfo is PetVisibleDataB2C))
            {
                mLog.Error("TaltadorClientVirtual_Pet Init Error");
                return;
            }

            mData = owner.SyncInfo.VisibleInfo as PetVisibleDataB2C;
        }
        public override void OnDispose(ZoneUnit owner)
        {
            // Cleared before the base call so that every getter returns its default after
            // disposal.
            mData = null;
            base.OnDispose(owner);
        }

        protected override void MOwner_OnDoEvent(ZoneObject obj, CommonAI.Zone.ObjectEvent e)
        {
            // Replaces the whole BaseInfo object, so references taken earlier through GetBaseInfo
            // keep the old values.
            if (e is PetBaseInfoChangeEventB2C && mData != null)
            {
                mData.BaseInfo = (e as PetBaseInfoChangeEventB2C).BaseInfo;
            }

            base.MOwner_OnDoEvent(obj, e);
        }
        /// <summary>
        /// The getters check both mData and BaseInfo because either can be null.
        /// </summary>
        public string GetName()
        {
            if (mData != null && mData.BaseInfo != null)
            {
                return mData.BaseInfo.name;
            }
            else
            {
                return null;
            }
        }
        public byte GetMonsterQcolor()
        {
            if (mData != null && mData.BaseInfo != null)
            {
                return mData.BaseInfo.QColor;
            }
            else
            {
                return 0;
            }
        }
        public PetBaseInfo GetBaseInfo()
        {
            if (mData != null)
            {
                return mData.BaseInfo;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Finds the master's adapter by MasterID; it is null when there is no base info, no unit
        /// with that id, or that unit's adapter is not a TaltadorClientVirtual.
        /// </summary>
        public TaltadorClientVirtual GetMasterVirtual()
        {
            if (mData != null && mData.BaseInfo != null)
            {
                return GetUnitVirtual(mData.BaseInfo.MasterID);
            }
            else
            {
                return null;
            }
        }
        public byte GetStateLv()
        {
            if (mData != null && mData.BaseInfo != null)
            {
                return mData.BaseInfo.StateLv;
            }
            else
            {
                return 0;
            }
        }
    }
}

/*
 * Client-side view of a player unit that mirrors the player's visible data and keeps it current
 * from server events. OnInit captures the player UUID and the visible data and copies its avatar
 * list into the unit's properties. Events then update base info, PK level, PK value, PK mode and
 * testament before being passed to the base handler. The getters read from that data, so most are
 * only usable between OnInit and OnDispose.
 */
using CommonAI;
using CommonAI.Data;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonAI.ZoneClient.Helper;
using System.Collections.Generic;
using SolleDex.Message;
using SolleDex.Plugin;

namespace SolleDex.ZoneClient.TaltadorClientVirtual
{
    public class TaltadorClientVirtual_Player : TaltadorClientVirtual
    {
        //--------------------重载接口----------------
        public delegate void OnStatusChange();
        /// <summary>
        /// Raised only from MOwner_OnDoEvent when a base-info event changes the level; subscribers
        /// are dropped on dispose.
        /// </summary>
        public event OnStatusChange OnUnitLvChange;

        public override void OnInit(ZoneUnit owner)
        {
            base.OnInit(owner);
            mPlayerUUID = owner.PlayerUUID;
            // The avatar list copied in the next step is taken from this data, so it must be
            // assigned first.
            mData = owner.SyncInfo.VisibleInfo as PlayerVisibleDataB2C;

            (owner.Info.Properties as TaltadorUnitProperties).ServerData.AvatarList = new List<TaltadorAvatarInfo>(mData.AvatarList);
        }

        public override void OnDispose(ZoneUnit owner)
        {
            base.OnDispose(owner);
            mData = null;
            OnUnitLvChange = null;
            mPlayerUUID = null;
        }
        //----------------事件处理------------------
        protected override void MOwner_OnDoEvent(ZoneObject obj, ObjectEvent e)                               //处理事件
        {
            if (e is TaltadorUnitBaseInfoEventB2C)
            {
                TaltadorUnitBaseInfoEventB2C msg = e as TaltadorUnitBaseInfoEventB2C;
                // The old level is read before BaseInfo is replaced, since afterwards only the new
                // value remains.
                int pre_lv = this.mData.BaseInfo.UnitLv;
                this.mData.BaseInfo = msg.Props;
                // Fires only on a real change: a level going from 10 to 11 notifies, while a
                // refresh that stays at 10 does not.
                if (msg.Props.UnitLv != pre_lv)
                {
                    //调用方法
                    if (OnUnitLvChange != null)
                    {
                        OnUnitLvChange();
                    }
                }
            }
            else if (e is PlayerPKLvChangeEventB2C)
            {
                PlayerPKLvChangeEventB2C msg = e as PlayerPKLvChangeEventB2C;
                this.mData.UnitPKInfo.CurPKLevel = msg.CurLv;
            }
            else if(e is PlayerPKValueChangeEventB2C)
            {
                PlayerPKValueChangeEventB2C msg = e as PlayerPKValueChangeEventB2C;
                this.mData.UnitPKInfo.CurPKValue = msg.CurPKValue;
            }
            else if (e is TestamentChangeEventB2C)
            {
                TestamentChangeEventB2C msg = e as TestamentChangeEventB2C;
                this.mData.BaseInfo.Testament = msg.TestamentID;
            }
            else if (e is PlayerPKModeChangeEventB2C)
            {
                PlayerPKModeChangeEventB2C msg = e as PlayerPKModeChangeEventB2C;
                mData.UnitPKInfo.CurPKMode = msg.CurMode;
            }

            // Every event, whether handled above or not, still reaches the base handler.
            base.MOwner_OnDoEvent(obj, e);
        }

        //-------------数据访问-------------//
        public PKLevel GetPKLv()
        {
            return mData.UnitPKInfo.CurPKLevel;
        }

        public SolleDex.Plugin.PKInfo GetPKInfo()
        {
            return mData.UnitPKInfo;
        }

        /// <summary>
        /// Unlike most getters here, returns 0 instead of dereferencing when no data is held.
        /// </summary>
        public int GetPKValue()
        {
            if (mData == null)
                return 0;

            return mData.UnitPKInfo.CurPKValue;
        }

        public string GetName()
        {
            return mData.BaseInfo.name;
        }

        public int GetServerID()
        {
            return mData.BaseInfo.ServerID;
        }

        public string GetGuildID()
        {
            return mData.BaseInfo.GuildID;
        }


        public string GetGuildName()
        {
            return mData.BaseInfo.GuildName;
        }

        public int GetLv()
        {
            return mData.BaseInfo.UnitLv;
        }

        public int GetForceID()
        {
            return mData.BaseInfo.force;
        }

        public override string GetPlayerUUID()
        {
            return mPlayerUUID;
        }

        public int GetTitleID()
        {
            return mData.BaseInfo.TitleID;
        }

        public TaltadorUnitBaseInfo GetBaseInfo()
        {
            return mData.BaseInfo;
        }

        /// <summary>
        /// Defaults to true when no data is held.
        /// </summary>
        public bool AllowAutoGuard()
        {
            if (mData != null)
                return mData.UnitSceneInfo.AllowAutoGuard;

            return true;
        }

        public TaltadorConstConfig.SpecialState GetSPState()
        {
            if (mData != null)
                return mData.BaseInfo.SPState;

            // SS_None is the fallback before init or after dispose.
            return TaltadorConstConfig.SpecialState.SS_None;
        }

        //--------------------成员定义---------------------//
        protected PlayerVisibleDataB2C mData = null;
        /// <summary>
        /// Set in OnInit and cleared in OnDispose; GetPlayerUUID returns it as stored.
        /// </summary>
        protected string mPlayerUUID = null;
    }
}

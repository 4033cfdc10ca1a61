/*
 * Client-side view of a summoned unit that keeps its visible summon data for its lifetime and
 * passes every event straight to the base handler. The data gives access to the master's client
 * view and the avatar list. Both are null before OnInit or after OnDispose.
 */
using System.Collections.Generic;
using SolleDex.Message;
using CommonAI.ZoneClient;
using SolleDex.Plugin;
using CommonAI.Zone;

namespace SolleDex.ZoneClient.TaltadorClientVirtual
{
    public class TaltadorClientVirtual_SummonUnit : TaltadorClientVirtual
    {
        //--------------------重载接口----------------
        public override void OnInit(ZoneUnit owner)
        {
            base.OnInit(owner);
            mData = owner.SyncInfo.VisibleInfo as SummonUnitVisibleDataB2C;
        }

        public override void OnDispose(ZoneUnit owner)
        {
            // Data is cleared before the base dispose runs, the reverse of the order in the player
            // class.
            mData = null;
            base.OnDispose(owner);
        }
        //----------------事件处理------------------
        protected override void MOwner_OnDoEvent(ZoneObject obj, ObjectEvent e)                               //处理事件
        {
            base.MOwner_OnDoEvent(obj, e);
        }

        //-------------数据访问-------------//
        public TaltadorClientVirtual GetMasterVirtual()
        {
            // Resolves the master through GetUnitVirtual using the object ID stored in the summon
            // data.
            if (mData != null)
                return GetUnitVirtual(mData.MasterObjID);

            return null;
        }

        public List<TaltadorAvatarInfo> getAvatarList()
        {
            if (mData != null)
                return mData.AvatarList;

            return null;
        }


        //--------------------成员定义---------------------//
        SummonUnitVisibleDataB2C mData = null;
    }
}

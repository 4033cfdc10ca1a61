/*
 * Defines the editor-exposed combat properties of a unit: server-side data, display and behaviour
 * flags, a status rank and an optional wander setting. Clone builds a new instance field by field.
 * WriteExternal and ReadExternal must handle the fields in one matching order, which differs from
 * the declaration order. The nested StatusType enum is byte-based, matching the 8-bit enum
 * encoding used on the stream.
 */
using CommonAI.Data;
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;
using System;
using System.Drawing.Design;

namespace SolleDex.Plugin
{
    //-----------------------------------Unit属性信息-----------------------
    /// <summary>
    /// 战斗单位属性信息 
    /// </summary>
    [MessageType(0xB0001)]
    [Desc("单位战斗属性")]
    [Expandable]
    public class TaltadorUnitProperties : IUnitProperties, ICloneable, IExternalizable
    {
        //--------------------成员定义----------------------
        [Desc("单位属性-服务器，填时需要联系程序")]
        public TaltadorUnitData ServerData = new TaltadorUnitData();

        [Desc("是否为静态单位，是-不受AOI影响")]
        public bool IsStaticUnit = false;

        [Desc("是否启用脱战倒计时")]
        public bool IsUseCombatTimeCount = true;

        [Desc("头像图片")]
        public string HeadIcon = "没脸见人";

        [Desc("机器人测试模板", "Bot")]
        public bool BotTestTemplate = false;

        [Desc("交互时是否面对交互对象", "NPC")]
        public bool FaceToInteractiveUnit = true;

        [Desc("是否为精英、BOSS", "地位类型")]
        public StatusType GameStatusType = StatusType.Normal;

        //以下未程序自用字段
        [Desc("初始化时是否读取配置脚本", "功能扩展")]
        public bool LoadDataConfig = true;

        /// <summary>
        /// Null by default. Clone copies this reference, so a clone shares the same WanderConfig
        /// object with its source.
        /// </summary>
        [Desc("单位游荡配置", "功能扩展")]
        public WanderConfig WanderConfigData = null;

        [Desc("是否显示血条", "功能扩展")]
        public bool ShowHPBanner = true;
        //-------------------性能--------------------
        //-------------------ToString()-------------------
        public override string ToString()
        {
            return "Taltador 单位扩展属性";
        }

        //-------------------------------数据访问------------------------------
        public object Clone()
        {
            TaltadorUnitProperties ret = new TaltadorUnitProperties();
            // ServerData is duplicated through its own Clone, so edits to the copy's server data
            // do not reach this instance.
            ret.ServerData = (TaltadorUnitData)ServerData.Clone();
            ret.HeadIcon = this.HeadIcon;
            ret.BotTestTemplate = this.BotTestTemplate;
            ret.IsStaticUnit = this.IsStaticUnit;
            ret.IsUseCombatTimeCount = this.IsUseCombatTimeCount;
            ret.FaceToInteractiveUnit = this.FaceToInteractiveUnit;
            ret.GameStatusType = this.GameStatusType;
            ret.LoadDataConfig = this.LoadDataConfig;
            ret.ShowHPBanner = this.ShowHPBanner;
            ret.WanderConfigData = this.WanderConfigData;

            return ret;
        }

        //----------------------------------序列化接口--------------------------
        public void WriteExternal(IOutputStream output)
        {
            // Field order here is the wire format: ServerData, HeadIcon, four bools, the status
            // byte, two more bools, then the wander config.
            output.PutExt(ServerData);
            output.PutUTF(HeadIcon);
            output.PutBool(BotTestTemplate);
            output.PutBool(IsStaticUnit);
            output.PutBool(IsUseCombatTimeCount);
            output.PutBool(FaceToInteractiveUnit);
            output.PutEnum8(GameStatusType);
            output.PutBool(LoadDataConfig);
            output.PutBool(ShowHPBanner);
            output.PutExt(WanderConfigData);
        }

        /// <summary>
        /// Mirrors WriteExternal step by step. Adding a field means inserting it at the same
        /// position in both methods, or every later value is read into the wrong field.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            ServerData = input.GetExt<TaltadorUnitData>();
            HeadIcon = input.GetUTF();
            BotTestTemplate = input.GetBool();
            IsStaticUnit = input.GetBool();
            IsUseCombatTimeCount = input.GetBool();
            FaceToInteractiveUnit = input.GetBool();
            GameStatusType = input.GetEnum8<StatusType>();
            LoadDataConfig = input.GetBool();
            ShowHPBanner = input.GetBool();
            WanderConfigData = input.GetExt<WanderConfig>();
        }

        //-------------------------------其它定义------------------------------//
        public enum StatusType : byte
        {
            /// <summary>
            /// The stream stores these numeric values, so existing members must keep their numbers.
            /// </summary>
            Normal = 0,        //普通
            Elite = 1,         //精英
            Boss = 2,          //Boss
            SpecialElite = 3,  //特殊精英
            SpecialBoss = 4,   //特殊Boss
        }
    }
}

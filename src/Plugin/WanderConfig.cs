/*
 * Holds a monster's wander timing and range, copies it field by field and serializes the five ints
 * in one fixed order. Both stream methods must keep that order, which puts maximums before
 * minimums and move times before hold times, unlike the declaration order.
 */
using CommonLang.IO.Attribute;
using System;

using CommonLang;
using CommonLang.IO;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [Desc("怪物停留一段时间[MinHoldTimeMS-MaxHoldTimeMS](随机)，游走一段时间[MinMoveTimeMS-MaxMoveTimeMS](随机）.", "游荡配置")]
    [MessageType(150999061)]
    public class WanderConfig : ICloneable, IExternalizable
    {
        [Desc("最小停留时间(毫秒).", "游荡配置")]
        public int MinHoldTimeMS = 0;

        [Desc("最大停留时间(毫秒)最大停留时间>0才启动游走", "游荡配置")]
        public int MaxHoldTimeMS = 0;

        [Desc("最小游走时间(毫秒).", "游荡配置")]
        public int MinMoveTimeMS = 0;

        [Desc("最大游走时间(毫秒).", "游荡配置")]
        public int MaxMoveTimeMS = 0;

        [Desc(" 游荡范围.", "游荡配置")]
        public int WanderRange = 0;
        /// <summary>
        /// Clone copies every field, so a new field must be added here as well as to both stream
        /// methods.
        /// </summary>
        public object Clone()
        {
            WanderConfig wanderconfig = new WanderConfig();
            wanderconfig.MaxHoldTimeMS = this.MaxHoldTimeMS;
            wanderconfig.MinHoldTimeMS = this.MinHoldTimeMS;
            wanderconfig.MaxMoveTimeMS = this.MaxMoveTimeMS;
            wanderconfig.MinMoveTimeMS = this.MinMoveTimeMS;
            wanderconfig.WanderRange = this.WanderRange;
            return wanderconfig;
        }

        public void ReadExternal(IInputStream input)
        {
            // This order mirrors WriteExternal, and swapping two lines would quietly load, for
            // example, a max move time of 3000 into the min field.
            this.MaxMoveTimeMS = input.GetS32();
            this.MinMoveTimeMS = input.GetS32();
            this.MaxHoldTimeMS = input.GetS32();
            this.MinHoldTimeMS = input.GetS32();
            this.WanderRange = input.GetS32();
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutS32(this.MaxMoveTimeMS);
            output.PutS32(this.MinMoveTimeMS);
            output.PutS32(this.MaxHoldTimeMS);
            output.PutS32(this.MinHoldTimeMS);
            output.PutS32(this.WanderRange);
        }
    }
}

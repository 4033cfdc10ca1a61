/*
 * Holds a card setting of rate and interval, optionally limited to one profession.
 */
using CommonLang.Property;
using CommonAI.Data;

namespace SolleDex.Plugin
{
    public class TaltadorCardCfg
    {
        public int rate;
        public int interval;
        [Desc("None为默认值，其他指定职业", "编辑器")]
        public TaltadorUnitPro pro = TaltadorUnitPro.eUP_None;
    }
}

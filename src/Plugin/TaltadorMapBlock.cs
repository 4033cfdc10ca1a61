/*
 * Defines the integer block value used for safe-zone blocking on maps.
 */
using CommonLang.Property;
using SolleDex.ZoneClient;

namespace SolleDex.Plugin
{
    public class TaltadorMapBlock
    {
        //亮灰色，代表安全区阻挡
        public const int BLOCK_VALUE_SAFE = -8355712;
    }
}

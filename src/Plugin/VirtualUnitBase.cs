/*
 * Extends IVirtualUnit with access to the unit's HateSystem.
 */
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;

namespace SolleDex.Plugin
{
    public interface VirtualUnitBase : IVirtualUnit
    {
        HateSystem GetHateSystem();
    }
}

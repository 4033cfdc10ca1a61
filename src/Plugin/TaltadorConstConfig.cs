namespace CommonAI
{
    /// <summary>
    /// Game constants; each enum is sent as one byte.
    /// </summary>
    public class TaltadorConstConfig
    {
        public enum SpecialState : byte
        {
            SS_None,
        }

        public enum BattleFloatTipsType : byte
        {
        }
    }
}

namespace CommonAI.Data
{
    /// <summary>
    /// A unit's profession, sent as one byte.
    /// </summary>
    public enum TaltadorUnitPro : byte
    {
        eUP_None,
    }
}

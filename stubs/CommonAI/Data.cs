// Stand-in for the engine's CommonAI.Data and CommonAI.data: shared enums and unit data types.
using CommonLang.IO;

namespace CommonAI.Data
{
    public class UnitAttrMaskType : IExternalizable
    {
        public virtual void WriteExternal(IOutputStream output)
        {
        }

        public virtual void ReadExternal(IInputStream input)
        {
        }
    }

    public enum PKLevel : byte { Normal, LowEvil }
    public enum PKMode : byte { Peace }
    public enum BattleStatus : byte { Idle }
    public enum UnitFateType : byte { }
    public enum CardType : byte { Empty }
}

namespace CommonAI.data
{
    public interface ICardData
    {
        CommonAI.Data.CardType GetCardData(int index);
    }
}

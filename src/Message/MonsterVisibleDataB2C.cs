/*
 * Carries a monster's visible data as an externalizable message: its ID, display name, four
 * byte-sized enums, scene type, title, optional nested heir info, the hpPlies byte and, for the
 * higher monster types, four card slots. WriteExternal and ReadExternal must agree field by field.
 * The card block is on the wire only when MType is above MType3, so each side decides it from the
 * MType already transferred. Card values come from two places: before writing, setVisibleCardData
 * supplies an ICardData source, and after reading the bytes land in the cardData array.
 */
using CommonAI.Data;
using CommonAI.data;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(251658261)]
    public partial class MonsterVisibleDataB2C : IExternalizable, IUnitVisibleData
    {
        public enum MonsterAtype : byte
        {
            Human = 0,
            Monster = 1,
            UnDead = 2,
            Evil = 3,
            Other = 9,
        }

        public enum MonsterQcolor : byte
        {
            Q0 = 0,
            Q1 = 1,
            Q2 = 2,
            Q3 = 3,
            Q4 = 4,
            Q5 = 5,
            Q6 = 6,
        }

        public enum MonsterType : byte
        {
            MType0 = 0,
            MType1 = 1,
            MType2 = 2,
            MType3 = 3,
            MType4 = 4,
            MType5 = 5,
            MType6 = 6,
        }


        public enum MonsterAttackType : byte
        {
            Passive = 0,
            Active = 1,
        }

        public int MonsterID;
        public string DisplayName;
        public string SenceType = null;
        public MonsterAtype Atype;
        public MonsterQcolor Qcolor;
        public MonsterType MType;
        public MonsterAttackType AttackType;
        public string Title;
        public HeirInfo UnitHeirInfo = null;
        /// <summary>
        /// Defaults to 1 when the sender never sets it, and always travels as a single byte.
        /// </summary>
        public byte hpPlies = 1;
        /// <summary>
        /// Writes and reads its name, hpPercent and ProType in that fixed order.
        /// </summary>
        [MessageType(251658288)]
        public class HeirInfo : IExternalizable
        {
            public string Name;
            public int hpPercent;
            public TaltadorUnitPro ProType;

            public void ReadExternal(IInputStream input)
            {
                Name = input.GetUTF();
                hpPercent = input.GetS32();
                ProType = input.GetEnum8<TaltadorUnitPro>();
            }

            public void WriteExternal(IOutputStream output)
            {
                output.PutUTF(Name);
                output.PutS32(hpPercent);
                output.PutEnum8(ProType);
            }
        }
        /// <summary>
        /// Read only by WriteExternal and never set by ReadExternal, so a received instance writes
        /// four Empty cards unless setVisibleCardData is called first.
        /// </summary>
        private ICardData cardInterface;
        /// <summary>
        /// Filled only by ReadExternal and only for MType4 to MType6; otherwise it keeps what it
        /// held, which is null on a fresh instance.
        /// </summary>
        public CardType[] cardData;

        public void setVisibleName(string name)
        {
            // Null or empty names are ignored, so an existing DisplayName is kept.
            if (name != null && name.Length > 0)
                this.DisplayName = name;
        }

        public void setVisibleCardData(ICardData datas)
        {
            cardInterface = datas;
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutS32(MonsterID);
            output.PutUTF(DisplayName);
            output.PutEnum8(this.Atype);
            output.PutEnum8(this.Qcolor);
            output.PutEnum8(this.MType);
            output.PutEnum8(this.AttackType);
            output.PutUTF(this.SenceType);
            output.PutUTF(this.Title);
            output.PutExt(UnitHeirInfo);
            output.PutU8(hpPlies);

            // Example: MType3 writes no card bytes and MType4 writes four; the comparison uses the
            // enums' underlying byte values.
            if (this.MType > MonsterType.MType3)
            {
                for (byte i = 0; i < 4; i++)
                {
                    // Without a card source it still writes four bytes as CardType.Empty, so the
                    // reader's fixed count of four stays in step.
                    output.PutEnum8(cardInterface == null ? CardType.Empty : cardInterface.GetCardData(i));
                }

            }
        }

        /// <summary>
        /// Reads what WriteExternal writes, in the same order, and the four card bytes only when
        /// MType is above MType3.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            MonsterID = input.GetS32();
            DisplayName = input.GetUTF();
            this.Atype = input.GetEnum8<MonsterAtype>();
            this.Qcolor = input.GetEnum8<MonsterQcolor>();
            this.MType = input.GetEnum8<MonsterType>();
            this.AttackType = input.GetEnum8<MonsterAttackType>();
            this.SenceType = input.GetUTF();
            this.Title = input.GetUTF();
            UnitHeirInfo = input.GetExt<HeirInfo>();
            hpPlies = input.GetU8();

            if (this.MType > MonsterType.MType3)
            {
                cardData = new CardType[4];
                for (byte i = 0; i < 4; i++)
                {
                    cardData[i] = input.GetEnum8<CardType>();
                }
            }
        }
    }
}

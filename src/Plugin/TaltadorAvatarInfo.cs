/*
 * Carries one avatar part (its slot, a file name and an effect byte) and serializes the three
 * fields in a fixed order that the reader repeats.
 */
using CommonLang;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720912)]
    [Expandable]
    public class TaltadorAvatarInfo : IExternalizable
    {
        /// <summary>
        /// Member numbers are what PartTag writes to the stream, so renumbering them changes the
        /// meaning of stored or sent data.
        /// </summary>
        public enum TaltadorAvatar
        {
            None = 0,
            R_Hand_Weapon = 1,
            R_Hand_Buff = 2,
            L_Hand_Weapon = 3,
            L_Hand_Buff = 4,
            Head_Equipment = 5,
            Head_Buff = 6,
            Chest_Equipment = 7,
            Chest_Buff = 8,
            Rear_Equipment = 9,
            Rear_Buff = 10,
            Foot_Equipment = 11,
            Foot_Buff = 12,
            Tail_Equipment = 13,
            Tail_Buff = 14,
            Avatar_Body = 15,
            Ride_Equipment = 16
        }

        public TaltadorAvatar PartTag = TaltadorAvatar.None;

        public string FileName = null;

        public byte EffectType = 0;

        public TaltadorAvatarInfo()
        {
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutS32((int)PartTag);
            output.PutUTF(FileName);
            output.PutU8(EffectType);
        }

        public void ReadExternal(IInputStream input)
        {
            // The cast keeps any int, so a number with no member here still loads as an unnamed
            // value.
            PartTag = (TaltadorAvatar)input.GetS32();
            FileName = input.GetUTF();
            EffectType = input.GetU8();
        }
    }
}

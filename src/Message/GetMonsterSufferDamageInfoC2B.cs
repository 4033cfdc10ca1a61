/*
 * Client request that names a monster by its uint id. After the base action fields, only MonsterID
 * goes on the wire, as a 32-bit value, and reading takes it back from the same position.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(0x00FFF006)]
    public class GetMonsterSufferDamageInfoC2B : ObjectAction
    {

        public string PlayerUUID;
        public uint MonsterID;
        /// <summary>
        /// The empty constructor leaves MonsterID at 0 for ReadExternal to fill.
        /// </summary>
        public GetMonsterSufferDamageInfoC2B()
        {
        }
        public GetMonsterSufferDamageInfoC2B(uint unit_id, uint monsterID) : base(unit_id)
        {
            MonsterID = monsterID;
        }
        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutU32(MonsterID);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);
            MonsterID = input.GetU32();
        }
    }
}

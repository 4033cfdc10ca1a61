/*
 * Carries a unit's new battle status as an object event. The base fields are written first, then
 * the status as one byte, and reading restores them in that same order.
 */
using CommonAI.Data;
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    [MessageType(0x09001001)]
    public class CombatStateChangeEvent : ObjectEvent
    {
        /// <summary>
        /// Stays Idle unless the two-argument constructor or ReadExternal sets it.
        /// </summary>
        private BattleStatus mCurState = BattleStatus.Idle;

        public BattleStatus CurState { get { return mCurState; } }

        public CombatStateChangeEvent() { }

        public CombatStateChangeEvent(uint unit_id, BattleStatus state) : base(unit_id)
        {
            mCurState = state;
        }

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);

            output.PutEnum8(mCurState);
        }

        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input);

            mCurState = input.GetEnum8<BattleStatus>();
        }
    }


}

using CommonAI.Data;
using CommonAI.Zone;
using CommonLang.IO.Attribute;

namespace SolleDex.Message
{
    /// <summary>
    /// New PK mode of one object, sent as one byte after the ObjectEvent fields. It defaults to
    /// Peace.
    /// </summary>
    [MessageType(251658267)]
    public class PlayerPKModeChangeEventB2C : ObjectEvent
    {
        public PKMode CurMode = PKMode.Peace;

        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutEnum8(CurMode);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);
            CurMode = input.GetEnum8<PKMode>();
        }
    }
}

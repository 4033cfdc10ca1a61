/*
 * A player event carrying a list of member name strings after the base event fields.
 */
using System.Collections.Generic;
using CommonAI.Zone;
using CommonLang.IO.Attribute;
using CommonLang.IO; 
namespace SolleDex.Message
{
    [MessageType(251658268)]
    public class PlayerTeamIntoEventB2C : PlayerEvent
    {
        public List<string> Members;

        public override void WriteExternal(IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutList<string>(Members, output.PutUTF); 
        }
        public override void ReadExternal(IInputStream input)
        {
            base.ReadExternal(input); 
            // GetUTFList is relied on to decode the same layout that PutList with PutUTF writes,
            // so the two calls must stay matched.
            Members = input.GetUTFList(); 
        }
    }
}

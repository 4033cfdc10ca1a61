/*
 * An empty extension for the common config. Clone returns a new instance and both stream methods
 * read and write nothing, so its wire form is zero bytes, and any copy or round trip gives an
 * equal object.
 */
using CommonAI.Zone;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(720904)]
    [Desc("公共配置")]
    [Expandable]
    public class TaltadorConfig : ICommonConfig
    {
        public override string ToString()
        {
            return "Taltador 公共配置";
        }

        public object Clone()
        {
            return new TaltadorConfig();
        }

        public void WriteExternal(IOutputStream output)
        {
        }

        public void ReadExternal(IInputStream input)
        {
        }
    }
}

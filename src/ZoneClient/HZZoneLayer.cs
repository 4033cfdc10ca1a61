using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;

namespace SolleDex.ZoneClient
{
    /// <summary>
    /// The game's client zone layer.
    /// </summary>
    public class HZZoneLayer : ZoneLayer
    {
        public HZZoneLayer(EditorTemplates templates, ILayerClient listener)
            : base(templates, listener)
        {
        }
    }
}

/*
 * Describes a decoration ability that sends a unit to a waypoint in another scene with a launch
 * effect, written to a stream as the base class data followed by its own three fields.
 */
using CommonAI.Zone.ZoneEditor;
using CommonAI.Zone;
using CommonAI.Zone.Attributes;
using CommonLang.Property;
using CommonLang.IO.Attribute;
using CommonLang.IO;
namespace SolleDex.EditorData
{
    public class TaltadorDecorationAbilities
    {
    }

    [MessageType(35073)]
    [DescAttribute("跨场景传送点功能")]
    public class TaltadorSceneTransportAbilityData : DecorationAbilityData
    {
        /// <summary>
        /// The TemplateID attribute ties this number to a SceneData template.
        /// </summary>
        [TemplateID(typeof(SceneData))]
        [Desc("下一个场景ID")]
        public int NextSceneID;

        [DescAttribute("下一个场景路点位置")]
        public string NextScenePosition;

        [DescAttribute("传送时的特效", "资源")]
        public LaunchEffect TransportEffect;

        public override string ToString()
        {
            return "传送到->场景1:" + NextSceneID.ToString() + "位置:" + NextScenePosition;
        }

        /// <summary>
        /// The read and write orders must match: base data, then a 32-bit scene ID, a UTF position
        /// string and the effect. Reordering or dropping one step misaligns every later read.
        /// </summary>
        public override void WriteExternal(CommonLang.IO.IOutputStream output)
        {
            base.WriteExternal(output);
            output.PutS32(NextSceneID);
            output.PutUTF(NextScenePosition);
            output.PutExt(TransportEffect);
        }

        public override void ReadExternal(CommonLang.IO.IInputStream input)
        {
            base.ReadExternal(input);

            NextSceneID = input.GetS32();
            NextScenePosition = input.GetUTF();
            TransportEffect = input.GetExt<LaunchEffect>();
        }
    }
}

/*
 * Pet display and identity data: name, level, quality colour, avatar and effect models with their
 * scales, template, icon, master id and state level. Clone copies the fields one by one. The two
 * serialization methods share one fixed field order, so a field added to one must be added to the
 * other at the same spot.
 */
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;
using System;

namespace SolleDex.Plugin
{
    [MessageType(0x09001012)]
    [Expandable]
    public class PetBaseInfo : ICloneable, IExternalizable
    {

        /// <summary>
        /// These defaults apply only to a fresh instance, and ReadExternal overwrites every one of
        /// them.
        /// </summary>
        public string name = "揍我啊";
        public int level = 1;
        public byte QColor = 1;
        public string AvatarModel = "23101_rabbit";
        public int AvatarModelScale = 70;

        public string EffectModel = "vfx_pet_illusion_lv5";
        public int EffectScale = 150;
        public int EffectSceneScale = 200;
        public int TemplateID=0;
        /// <summary>
        /// Null by default and written through PutUTF like the other strings.
        /// </summary>
        public string IconName = null;
        public uint MasterID = 0;
        public byte StateLv = 0;

        public object Clone()
        {
            var output = new PetBaseInfo();

            output.name = name;
            output.level = level;
            output.QColor = QColor;
            output.AvatarModel = AvatarModel;
            output.AvatarModelScale = AvatarModelScale;

            output.EffectModel = EffectModel;
            output.EffectScale = EffectScale;
            output.EffectSceneScale = EffectSceneScale;
            output.IconName = IconName;
            output.TemplateID = TemplateID;
            output.MasterID = MasterID;
            output.StateLv = StateLv;
            
            return output;
        }
        /// <summary>
        /// Read order differs from declaration order: IconName comes before TemplateID here,
        /// matching WriteExternal.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            name = input.GetUTF();
            level = input.GetS32();
            QColor = input.GetU8();
            AvatarModel = input.GetUTF();
            AvatarModelScale = input.GetS32();

            EffectModel = input.GetUTF();
            EffectScale = input.GetS32();
            EffectSceneScale = input.GetS32();
            IconName = input.GetUTF();
            TemplateID = input.GetS32();
            MasterID = input.GetU32();
            StateLv = input.GetU8();
        }
        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(name);
            output.PutS32(level);
            output.PutU8(QColor);
            output.PutUTF(AvatarModel);
            output.PutS32(AvatarModelScale);

            output.PutUTF(EffectModel);
            output.PutS32(EffectScale);
            output.PutS32(EffectSceneScale);
            output.PutUTF(IconName);
            output.PutS32(TemplateID);
            output.PutU32(MasterID);
            output.PutU8(StateLv);
        }
    }
}

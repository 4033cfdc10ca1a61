/*
 * Quest records passed between sides. A quest attribute is a key-value string pair. Quest data
 * holds a task id, a state and a list of such pairs. A quest flag is a name-value pair. Static
 * helpers read the known attribute keys from a QuestData's attribute table and turn them into ints
 * or strings, giving 0 when a value is missing or is not a number.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CommonAI.Zone.Helper;
using CommonLang;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang.Property;

namespace SolleDex.Plugin
{
    [MessageType(0x09001008)]
    [Expandable]
    public class QuestAttribute : ICloneable, IExternalizable
    {
        public string Key;
        public string Value;

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(Key);
            output.PutUTF(Value);
        }

        public void ReadExternal(IInputStream input)
        {
            Key = input.GetUTF();
            Value = input.GetUTF();
            
        }

        public object Clone()
        {
            var output = new QuestAttribute();
            output.Key = Key;
            output.Value = Value;
            return output;
        }
    }

    [MessageType(0x09001007)]
    [Expandable]
    public class TaltadorQuestData : ICloneable, IExternalizable
    {

        /// <summary>
        /// The values jump from 8 to 25, and the helpers below return plain ints, so compare them
        /// against casts of these values.
        /// </summary>
        public enum TaskType
        {
            Kill = 1,     // 杀指定怪物
            InterActiveUnit = 2,     // 采集
            InterActiveItem = 3,     // 使用道具
            Got = 4,     // 接任务的景获得道具
            Convoy = 5,     // 护送
            Guard = 6,     // 保护
            Area = 7,     // 指定区域
            KillPlayer = 8,     // 杀玩家
            Challenge = 25,    // 讨伐战
            ConqueringtheDemons = 26,    // 降魔,对战NPC
            Steal = 27,    // 偷窃
            RefineSoul = 28,    // 追魂
            CatchPet = 29,    // 捕捉宝宝
            Treasure = 30,    // 藏宝图
        }

        [Desc("任务ID")]
        public string TaskID = null;
        [Desc("任务状态")]
        public string TaskState = null;

        /// <summary>
        /// Null until AddAttribute creates it or ReadExternal fills it.
        /// </summary>
        public List<QuestAttribute> Attributes = null;



        /// <summary>
        /// Keys that the static helpers look up in a QuestData's attribute table.
        /// </summary>
        public static readonly string Attribute_SubState = "state";
        public static readonly string Attribute_TaskType = "type";
        public static readonly string Attribute_TargetId = "targetId";
        public static readonly string Attribute_AreaId = "areaId";
        public static readonly string Attribute_PointId = "pointId";
        public static readonly string Attribute_AddProgress = "add_progress";
        public static readonly string Attribute_InitOK = "INIT_OK";


        /// <summary>
        /// TryParse leaves 0 on failure, so null, empty or non-numeric text all yield 0. For
        /// example, "7" yields 7 (Area) and "x" yields 0.
        /// </summary>
        public static int GetTaskTypeByString(string typeValue)
        {
            int type = 0;
            int.TryParse(typeValue, out type);
            return type;
        }

        public static int GetTaskType(QuestData qData)
        {
            var type = qData.Attributes.Get(Attribute_TaskType);
            return GetTaskTypeByString(type);
        }

        public static int GetTargetSceneID(QuestData qData)
        {
            var value = qData.Attributes.Get(Attribute_AreaId);
            int sceneId = 0;
            // The empty check only skips the parse; TryParse alone would also give 0 here.
            if (!string.IsNullOrEmpty(value))
            {
                int.TryParse(value, out sceneId);
            }
            return sceneId;
        }

        public static string GetTargetScenePoint(QuestData qData)
        {
            return qData.Attributes.Get(Attribute_PointId);
        }

        public static string GetTarget(QuestData qData)
        {
            return qData.Attributes.Get(Attribute_TargetId);
        }

        public static int GetTargetID(QuestData qData)
        {
            // Same parse as GetTargetSceneID but on the target key, while GetTarget returns the
            // raw string.
            var value = qData.Attributes.Get(Attribute_TargetId);
            int npcId = 0;
            if (!string.IsNullOrEmpty(value))
            {
                int.TryParse(value, out npcId);
            }
            return npcId;
        }

        /// <summary>
        /// Complete only when the state attribute is exactly "1", so "01" or " 1" count as
        /// incomplete.
        /// </summary>
        public static bool IsTargetComplete(QuestData qData)
        {
            var value = qData.Attributes.Get(Attribute_SubState);
            return !string.IsNullOrEmpty(value) && value == "1";
        }



        /// <summary>
        /// Creates the list on first use and appends without checking for an existing key, so one
        /// key can appear several times.
        /// </summary>
        public void AddAttribute(string key, string value)
        {
            if (Attributes == null)
                Attributes = new List<QuestAttribute>();

            var att = new QuestAttribute();
            att.Key = key;
            att.Value = value;
            Attributes.Add(att);
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(TaskID);
            output.PutUTF(TaskState);
            // Writes the task id, the task state, then the attribute list with each entry as a
            // nested record, and ReadExternal reads them in the same order.
            output.PutList(Attributes, output.PutExt);
        }

        public void ReadExternal(IInputStream input)
        {
            TaskID = input.GetUTF();
            TaskState = input.GetUTF();
            Attributes = input.GetList(input.GetExt<QuestAttribute>);
        }

        /// <summary>
        /// The copy gets the id and state only, and Attributes stays null in it.
        /// </summary>
        public object Clone()
        {
            var obj = new TaltadorQuestData();
            obj.TaskID = TaskID;
            obj.TaskState = TaskState;
            return obj;
        }
    }

    [MessageType(0x09001009)]
    [Expandable]
    public class TaltadorQuestFlag : ICloneable, IExternalizable
    {
        public string FlagName = "flag_name";
        public string FlagValue = null;

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(FlagName);
            output.PutUTF(FlagValue);
        }

        public void ReadExternal(IInputStream input)
        {
            FlagName = input.GetUTF();
            FlagValue = input.GetUTF();

        }

        public object Clone()
        {
            var output = new TaltadorQuestFlag();
            output.FlagName = FlagName;
            output.FlagValue = FlagValue;

            return output;
        }

        /// <summary>
        /// Gives "name = value"; for example, FlagName "a" with FlagValue "b" gives "a = b".
        /// </summary>
        public override string ToString()
        {
            return FlagName + " = " + FlagValue;
        }
    }
}

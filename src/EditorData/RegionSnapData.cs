/*
 * Map snapshot records built from scene data. RegionSnapData holds a name, a position and string
 * attributes. UnitSnapData copies the scene objects marked MapShow into UnitSnapDataItem entries
 * and copies every point into PointFlagSnapDataItem entries. Each class writes its fields in a
 * fixed order and reads them back in that same order.
 */
using System;
using System.Collections.Generic;
using CommonLang.IO;
using CommonLang.IO.Attribute;
using CommonLang;
using CommonAI.Zone.ZoneEditor;

namespace SolleDex.EditorData {
    /// <summary>
    /// Stream layout: name, x, y, then a count of attributes followed by that many key and value
    /// strings.
    /// </summary>
    [MessageType(262144001)]
    public class RegionSnapData : IExternalizable 
    {
        public string full_name;
        public float x;
        public float y;
        public readonly Properties attributes = new Properties();

        public void ReadExternal(IInputStream input)
        {
            full_name = input.GetUTF();
            x = input.GetF32();
            y = input.GetF32();

            // If the count is zero or negative, the loop does not run and no attributes are read.
            // The collection is not cleared first, so entries already present remain.
            int size = input.GetS32();
            for (int i = 0; i < size; i++)
            {
                var k = input.GetUTF();
                var v = input.GetUTF();
                attributes[k] = v;
            }
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(full_name);
            output.PutF32(x);
            output.PutF32(y);

            // The count goes first so the reader knows how many pairs follow. For example, two
            // attributes are written as the number 2 followed by four UTF strings.
            output.PutS32(attributes.Count);
            foreach (var item in attributes)
            {
                output.PutUTF(item.Key);
                output.PutUTF(item.Value);
            }
        }
    }

    [MessageType(262144002)]
    public class UnitSnapData : IExternalizable
    {
        /// <summary>
        /// Filled only with objects whose MapShow is set, when built from a scene.
        /// </summary>
        public List<UnitSnapDataItem> units = new List<UnitSnapDataItem>();
        public List<PointFlagSnapDataItem> pointFlags = new List<PointFlagSnapDataItem>();

        public UnitSnapData()
        {
        }

        /// <summary>
        /// Objects are gathered in this order: points, regions, decorations, units, items, areas.
        /// The units list keeps that order. A point can appear in both lists: in units only if it
        /// is shown, and in pointFlags always.
        /// </summary>
        public UnitSnapData(SceneData src)
        {
            List<SceneObjectData> objects = new List<SceneObjectData>();
            objects.AddRange(src.Points);
            objects.AddRange(src.Regions);
            objects.AddRange(src.Decorations);
            objects.AddRange(src.Units);
            objects.AddRange(src.Items);
            objects.AddRange(src.Areas);

            foreach (SceneObjectData item in objects)
            {
                try
                {
                    // Hidden objects are skipped, so every entry built here has mapShow set to
                    // true.
                    if (!item.MapShow)
                        continue;

                    UnitSnapDataItem unit = new UnitSnapDataItem();
                    unit.unitName = item.Name;
                    unit.x = item.X;
                    unit.y = item.Y;
                    unit.mapShow = item.MapShow;
                    unit.unitMName = item.UnitName;
                    unit.unitMIcon = item.UnitIcon;
                    unit.offsetX = item.OffsetX;
                    unit.offsetY = item.OffsetY;
                    unit.lableOffsetX = item.LableOffsetX;
                    unit.lableOffsetY = item.LableOffsetY;
                    unit.lableColor = item.LableColor;
                    unit.lableSize = item.LableSize;
                    unit.lableOutLine = item.LableOutline;
                    units.Add(unit);
                }
                catch (Exception e)
                {
                    // The error is wrapped with the scene and the object name. The first failure
                    // stops the whole constructor, so no partial snapshot is returned.
                    throw new Exception(String.Format("parse snap unit data error : scene={0} region={1}", src, item.Name), e);
                }
            }

            // Points are not filtered by MapShow.
            foreach (PointData item in src.Points)
            {
                try
                {
                    PointFlagSnapDataItem unit = new PointFlagSnapDataItem();
                    unit.pointName = item.Name;
                    unit.x = item.X;
                    unit.y = item.Y;
                    pointFlags.Add(unit);
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("parse snap point flag data error : scene={0} region={1}", src, item.Name), e);
                }
            }
        }

        /// <summary>
        /// Both lists are replaced by newly read lists rather than appended to. Units must be read
        /// before point flags to match WriteExternal.
        /// </summary>
        public void ReadExternal(IInputStream input)
        {
            // units
            units = input.GetList(input.GetExt<UnitSnapDataItem>);

            // point flag
            pointFlags = input.GetList(input.GetExt<PointFlagSnapDataItem>);
        }

        public void WriteExternal(IOutputStream output)
        {
            // units
            output.PutList(units, output.PutExt);

            // point flag
            output.PutList(pointFlags, output.PutExt);
        }
    }

    /// <summary>
    /// One map marker with its position, display name, icon, offsets and label style. ReadExternal
    /// must follow the exact field order of WriteExternal, since the stream holds no field names.
    /// </summary>
    [MessageType(262144003)]
    public class UnitSnapDataItem : IExternalizable
    {
        public string unitName;
        public float x;
        public float y;
        public bool mapShow;
        public string unitMName;
        public string unitMIcon;
        public float offsetX;
        public float offsetY;
        public float lableOffsetX;
        public float lableOffsetY;
        public int lableColor;
        public int lableSize;
        public bool lableOutLine;

        public void ReadExternal(IInputStream input)
        {
            unitName = input.GetUTF();
            x = input.GetF32();
            y = input.GetF32();
            mapShow = input.GetBool();
            unitMName = input.GetUTF();
            unitMIcon = input.GetUTF();
            offsetX = input.GetF32();
            offsetY = input.GetF32();
            lableOffsetX = input.GetF32();
            lableOffsetY = input.GetF32();
            lableColor = input.GetS32();
            lableSize = input.GetS32();
            lableOutLine = input.GetBool();
         }

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(unitName);
            output.PutF32(x);
            output.PutF32(y);
            output.PutBool(mapShow);
            output.PutUTF(unitMName);
            output.PutUTF(unitMIcon);
            output.PutF32(offsetX);
            output.PutF32(offsetY);
            output.PutF32(lableOffsetX);
            output.PutF32(lableOffsetY);
            output.PutS32(lableColor);
            output.PutS32(lableSize);
            output.PutBool(lableOutLine);
        }
    }

    /// <summary>
    /// A point's name and position only, written and read as one string and two floats.
    /// </summary>
    [MessageType(262144004)]
    public class PointFlagSnapDataItem : IExternalizable
    {
        public string pointName;
        public float x;
        public float y;
        public void ReadExternal(IInputStream input)
        {
            pointName = input.GetUTF();
            x = input.GetF32();
            y = input.GetF32();
        }

        public void WriteExternal(IOutputStream output)
        {
            output.PutUTF(pointName);
            output.PutF32(x);
            output.PutF32(y);
        }
    }
}

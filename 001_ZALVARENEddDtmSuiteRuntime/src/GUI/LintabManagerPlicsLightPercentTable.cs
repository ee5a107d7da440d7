using System.Drawing;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// The lin-table editor's copy of the device table LinTabX/LinTabY (level in percent against
    /// linearised value in percent). The device array has a fixed number of slots; the table runs
    /// up to and including the first point with X = 100, and the slots after it hold 100/100. A
    /// valid table rises in X and keeps X within 0..100 % and Y within -110..110 % (the range the
    /// editor clamps to); WriteLintabArray marks points that break this as invalid.
    /// </summary>
    public class LintabManagerPlicsLightPercentTable
    {
        public const float MinXPercent = 0f;
        public const float MaxXPercent = 100f;
        public const float MinYPercent = -110f;
        public const float MaxYPercent = 110f;

        private LinTabPercentTable percentTable;

        public LintabManagerPlicsLightPercentTable()
        {
            percentTable = new LinTabPercentTable();
        }

        /// <summary>
        /// Index of the last point of the table (the end point); -1 for an empty table.
        /// </summary>
        public int LastValidPoint
        {
            get { return percentTable.Pts.Count - 1; }
        }

        public float GetXPercent(int index)
        {
            return percentTable.Pts[index].X;
        }

        public float GetYPercent(int index)
        {
            return percentTable.Pts[index].Y;
        }

        /// <summary>
        /// Changes X of point index; an index outside the table changes nothing.
        /// </summary>
        public void SetXPercent(int index, float x)
        {
            if (index >= 0 && index < percentTable.Pts.Count)
            {
                percentTable.Pts[index] = new PointF(x, percentTable.Pts[index].Y);
            }
        }

        public void SetYPercent(int index, float y)
        {
            if (index >= 0 && index < percentTable.Pts.Count)
            {
                percentTable.Pts[index] = new PointF(percentTable.Pts[index].X, y);
            }
        }

        /// <summary>
        /// Inserts a point in front of the first point with a greater X, so the table stays in
        /// X order and the end point stays last.
        /// </summary>
        public void AddPercentTablePoint(float x, float y)
        {
            int i = 0;
            while (i < percentTable.Pts.Count && percentTable.Pts[i].X <= x)
            {
                i++;
            }
            percentTable.Pts.Insert(i, new PointF(x, y));
        }

        /// <summary>
        /// Replaces the table by the given points, in the given order.
        /// </summary>
        public void SetPercentTablePoints(float[] x, float[] y)
        {
            percentTable.Pts.Clear();
            for (int i = 0; i < x.Length && i < y.Length; i++)
            {
                percentTable.Pts.Add(new PointF(x[i], y[i]));
            }
        }

        /// <summary>
        /// True when point index is in range and lies above the point before it.
        /// </summary>
        public bool IsValidPoint(int index)
        {
            PointF pt = percentTable.Pts[index];
            if (pt.X < MinXPercent || pt.X > MaxXPercent || pt.Y < MinYPercent || pt.Y > MaxYPercent)
            {
                return false;
            }
            return index == 0 || pt.X > percentTable.Pts[index - 1].X;
        }

        /// <summary>
        /// Reads the table from LinTabX/LinTabY of the data set.
        /// </summary>
        public void ReadLintabArray(DtmMethodArgument arg)
        {
            Read(arg.Variables.GetVariable("LinTabX") as InstanceVariableArray, arg.Variables.GetVariable("LinTabY") as InstanceVariableArray);
        }

        /// <summary>
        /// Reads the table from LinTabX/LinTabY of the LT block blockNo.
        /// </summary>
        public void ReadLintabArray(DtmMethodArgument arg, int blockNo)
        {
            Read(arg.Variables.GetVariable("LinTabX", "LT", blockNo) as InstanceVariableArray, arg.Variables.GetVariable("LinTabY", "LT", blockNo) as InstanceVariableArray);
        }

        /// <summary>
        /// Writes the table into LinTabX/LinTabY of the data set, see Write. False where a point
        /// is invalid or the table has more points than the array has slots.
        /// </summary>
        public bool WriteLintabArray(DtmMethodArgument arg, bool offline)
        {
            return Write(arg.Variables.GetVariable("LinTabX") as InstanceVariableArray, arg.Variables.GetVariable("LinTabY") as InstanceVariableArray, offline);
        }

        public bool WriteLintabArray(DtmMethodArgument arg, int blockNo, bool offline)
        {
            return Write(arg.Variables.GetVariable("LinTabX", "LT", blockNo) as InstanceVariableArray, arg.Variables.GetVariable("LinTabY", "LT", blockNo) as InstanceVariableArray, offline);
        }

        private void Read(InstanceVariableArray linTabX, InstanceVariableArray linTabY)
        {
            percentTable.Pts.Clear();
            if (linTabX == null || linTabY == null)
            {
                return;
            }
            for (int i = 0; i < linTabX.Variables.Count && i < linTabY.Variables.Count; i++)
            {
                float x = (float)linTabX.Variables["LinTabX" + i].ValueDbl;
                percentTable.Pts.Add(new PointF(x, (float)linTabY.Variables["LinTabY" + i].ValueDbl));
                if (x >= MaxXPercent)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the points into the first slots and 100/100 into the rest, as offline changes
        /// (offline) or as values read from the device. Points that break the rising order or the
        /// range get the status invalidModified, which the table shows as invalid. Points past
        /// the last slot are not written.
        /// </summary>
        private bool Write(InstanceVariableArray linTabX, InstanceVariableArray linTabY, bool offline)
        {
            if (linTabX == null || linTabY == null)
            {
                return false;
            }
            int slots = System.Math.Min(linTabX.Variables.Count, linTabY.Variables.Count);
            bool valid = percentTable.Pts.Count <= slots;
            for (int i = 0; i < slots; i++)
            {
                InstanceVariable x = linTabX.Variables["LinTabX" + i];
                InstanceVariable y = linTabY.Variables["LinTabY" + i];
                double xValue = i < percentTable.Pts.Count ? percentTable.Pts[i].X : MaxXPercent;
                double yValue = i < percentTable.Pts.Count ? percentTable.Pts[i].Y : 100.0;
                if (offline)
                {
                    x.SetOfflineValue(xValue);
                    y.SetOfflineValue(yValue);
                }
                else
                {
                    x.SetOnlineValue(xValue);
                    y.SetOnlineValue(yValue);
                }
                if (i < percentTable.Pts.Count && !IsValidPoint(i))
                {
                    x.Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                    y.Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                    valid = false;
                }
            }
            if (offline)
            {
                linTabX.SetOfflineChanged();
                linTabY.SetOfflineChanged();
            }
            return valid;
        }
    }
}

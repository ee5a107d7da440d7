/*
 * Holds one captured impedance curve and converts it to and from two text layouts. A shot carries
 * a date, status, application settings, three sets of switch adjustments, a single impedance
 * point, two switching states, a covered state and a list of curve points. SerializeXml and
 * DeSerializeXml use one semicolon-separated string that starts with a layout version. Serialize
 * and DeSerialize write and read a block of length-prefixed strings through BinaryWriter and
 * BinaryReader, and there the caller supplies the version. Float settings travel as integers in
 * hundredths, so two decimal places survive a round trip. Each writer and its reader must keep the
 * same field order, and PositinOfNextImpedanceCurveShot relies on the byte length that Serialize
 * patches into each block header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    [Serializable]
    public class ImpedanceCurveShot
    {
        #region Datentypen
        /// <summary>
        /// One point of a curve as X/Y floats; the serializers store each coordinate in hundredths,
        /// so only two decimal places are kept.
        /// </summary>
        public class ImpedanceCurvePoint
        {
            public float ValueX;
            public float ValueY;
            public ImpedanceCurvePoint()
            {
            }
            public ImpedanceCurvePoint(float X, float Y)
            {
                this.ValueX = X;
                this.ValueY = Y;
            }
        }
        /// <summary>
        /// List type for the curve points, exposed to XmlSerializer as an array through
        /// ImpedanceCurvePoints.
        /// </summary>
        [Serializable]
        public class ImpedanceCurvePointCollection : List<ImpedanceCurvePoint>
        {
            public ImpedanceCurvePointCollection()
            {
            }
        }

        /// <summary>
        /// Application and output modes; both serializers write each of them as a single byte.
        /// </summary>
        public class ImpedanceApplication
        {
            public int Application;
            public int OutputMode1;
            public int OutputMode2;
        }

        /// <summary>
        /// Two switch points with their left and right amplitude thresholds; both serializers write
        /// them in the order SwitchPoint1, AmplitudeThresholdLeft, SwitchPoint2,
        /// AmplitudeThresholdRight, which is not the field order here.
        /// </summary>
        public class ImpedanceAdjustment
        {
            public float SwitchPoint1;
            public float SwitchPoint2;
            public float AmplitudeThresholdLeft;
            public float AmplitudeThresholdRight;
        }

        /// <summary>
        /// State and status pair; a shot keeps two, written in the order state1, status1, state2,
        /// status2.
        /// </summary>
        public class ImpedanceSwitchingState
        {
            public int SwitchingState;
            public int SwitchingStatus;
        }

        public class ImpedanceCoveredState
        {
            public int CoveredState;
        }

        /// <summary>
        /// Chooses whether a stored curve carries X and Y for each point or only Y; for OnlyYValues
        /// the readers rebuild X by spreading the points evenly from 0 to 100.
        /// </summary>
        public enum EnumPointArrayType
        {
            XAndYValues = 0,
            OnlyYValues = 1,
        }

        /// <summary>
        /// Flag-style value, carried as an int through CurveSelectionForSerialize when written and
        /// read.
        /// </summary>
        public enum BitEnumImpedanceCurveSelection
        {
            NormalizedImpedanceCurve = 0x01,
        }
        #endregion Datentypen

        #region Private Attribute
        private double date;
        private bool error;
        /// <summary>
        /// Byte length of the last block written by Serialize, header included, or the length read
        /// from a block header by DeSerialize.
        /// </summary>
        private int shotDataLenght;

        private BitEnumImpedanceCurveSelection curveSelection;
        private int status;

        private ImpedanceApplication application = new ImpedanceApplication();
        private ImpedanceAdjustment emtpyAdjustment = new ImpedanceAdjustment();
        private ImpedanceAdjustment switch1Adjustment = new ImpedanceAdjustment();
        private ImpedanceAdjustment switch2Adjustment = new ImpedanceAdjustment();
        /// <summary>
        /// A single point kept apart from the curve list; it is stored in hundredths like the
        /// adjustments, as a signed 16-bit value.
        /// </summary>
        private ImpedanceCurvePoint impedancePoint = new ImpedanceCurvePoint();
        private ImpedanceSwitchingState switchingState1 = new ImpedanceSwitchingState();
        private ImpedanceSwitchingState switchingState2 = new ImpedanceSwitchingState();
        private ImpedanceCoveredState coveredState = new ImpedanceCoveredState();

        private ImpedanceCurvePointCollection impedanceCurvePoints = new ImpedanceCurvePointCollection();
        /// <summary>
        /// Defaults to OnlyYValues, so a new shot writes only Y per point unless the type is
        /// changed; readers of version-1 data set XAndYValues instead.
        /// </summary>
        private EnumPointArrayType impedanceCurvePointType = EnumPointArrayType.OnlyYValues;
        #endregion Private Attribute

        #region public methods
        /// <summary>
        /// The nested settings come from the field initializers, so a new shot has all settings at
        /// zero and an empty point list until filled.
        /// </summary>
        public ImpedanceCurveShot()
        {
        }
        #endregion public methods
        #region public Properties  

        /// <summary>
        /// Every scalar and settings property is hidden from XmlSerializer; only
        /// ImpedanceCurvePoints is left for it, so the full state travels only through the
        /// hand-written formats below.
        /// </summary>
        [XmlIgnore]
        public double DateValue { get => date; set => date = value; }
        [XmlIgnore]
        public String DateStr
        {
            get
            {
                String result;
                try
                {
                    DateTime dateTime = OsSpecificMethods.FromOADate(date);
                    dateTime = dateTime.ToLocalTime();
                    result = dateTime.ToString();
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }
                return result;
            }
        }


        [XmlIgnore]
        public int ShotDataLenght { get => shotDataLenght; set => shotDataLenght = value; }
        [XmlIgnore]
        public bool Error { get => error; set => error = value; }

        [XmlIgnore]
        public int Status { get => status; set => status = value; }
        [XmlIgnore]
        public BitEnumImpedanceCurveSelection CurveSelection { get => curveSelection; set => curveSelection = value; }
        [XmlIgnore]
        public int CurveSelectionForSerialize { get => (int)CurveSelection; set => CurveSelection = (BitEnumImpedanceCurveSelection)value; }

        [XmlIgnore]
        public ImpedanceApplication Application { get => application; set => application = value; }
        [XmlIgnore]
        public ImpedanceAdjustment EmtpyAdjustment { get => emtpyAdjustment; set => emtpyAdjustment = value; }
        [XmlIgnore]
        public ImpedanceAdjustment Switch1Adjustment { get => switch1Adjustment; set => switch1Adjustment = value; }
        [XmlIgnore]
        public ImpedanceAdjustment Switch2Adjustment { get => switch2Adjustment; set => switch2Adjustment = value; }
        [XmlIgnore]
        public ImpedanceCurvePoint ImpedancePoint { get => impedancePoint; set => impedancePoint = value; }
        [XmlIgnore]
        public ImpedanceSwitchingState SwitchingState1 { get => switchingState1; set => switchingState1 = value; }
        [XmlIgnore]
        public ImpedanceSwitchingState SwitchingState2 { get => switchingState2; set => switchingState2 = value; }
        [XmlIgnore]
        public ImpedanceCoveredState CoveredState { get => coveredState; set => coveredState = value; }
        [XmlIgnore]
        public EnumPointArrayType ImpedanceCurvePointType { get => impedanceCurvePointType; set => impedanceCurvePointType = value; }
        /// <summary>
        /// Integer view of the point type; setting it changes how many values per point are written
        /// and read.
        /// </summary>
        [XmlIgnore]
        public int ImpedanceCurvePointTypeForSerialize { get => (int)impedanceCurvePointType; set => impedanceCurvePointType = (EnumPointArrayType)value; }

        /// <summary>
        /// The only member XmlSerializer sees; if it is set to null, GetPointAtIndex returns null,
        /// GetPointCount returns 0 and AddCurvePoint adds nothing.
        /// </summary>
        [XmlArray]
        public ImpedanceCurvePointCollection ImpedanceCurvePoints { get => impedanceCurvePoints; set => impedanceCurvePoints = value; }

        /// <summary>
        /// Returns null when the list is null or index is not below Count; for example, index 3 of
        /// a 3-point list gives null.
        /// </summary>
        public ImpedanceCurvePoint GetPointAtIndex(int index)
        {
            if (ImpedanceCurvePoints != null && ImpedanceCurvePoints.Count > index)
            {
                return ImpedanceCurvePoints[index];
            }
            else
            {
                return null;
            }
        }
        public int GetPointCount()
        {
            if (ImpedanceCurvePoints != null)
            {
                return ImpedanceCurvePoints.Count;
            }
            else
            {
                return 0;
            }
        }
        public void AddCurvePoint(ImpedanceCurvePoint point)
        {
            if (ImpedanceCurvePoints != null)
            {
                ImpedanceCurvePoints.Add(point);
            }
        }
        /// <summary>
        /// Builds the point from x and y; both readers fill the list through this overload.
        /// </summary>
        public void AddCurvePoint(float x, float y)
        {
            if (ImpedanceCurvePoints != null)
            {
                ImpedanceCurvePoints.Add(new ImpedanceCurvePoint(x, y));
            }
        }
        #endregion public Properties

        #region Serialisierung
        /// <summary>
        /// Builds one semicolon-separated string in the version-3 layout, with every number in
        /// invariant culture and each value followed by ';', so the text ends with a separator. The
        /// 28 fixed values come first: version, date, selection, status, three application values,
        /// twelve adjustments, the impedance point, four switching values, covered state, point
        /// type and point count. One or two values per point follow, so 3 points of type
        /// OnlyYValues give 31 values.
        /// </summary>
        public string SerializeXml()
        {
            // The layout version written first; DeSerializeXml branches on it, so a change in
            // field order here needs a new number and a matching branch there.
            int version = 3;
            StringWriter sw = new StringWriter();
            sw.Write(version.ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(DateValue.ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(CurveSelectionForSerialize.ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            // The byte cast keeps only the low eight bits, so Status 300 is written as 44; the
            // application and state values below are cast the same way.
            sw.Write(((byte)Status).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)Application.Application).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)Application.OutputMode1).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)Application.OutputMode2).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            // Floats go out as hundredths: multiply by 100, add 0.5 and truncate to Int16; for
            // example, 1.236 gives 123.6 + 0.5 = 124.1, stored as 124 and read back as 1.24.
            sw.Write(((Int16)((EmtpyAdjustment.SwitchPoint1 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((EmtpyAdjustment.AmplitudeThresholdLeft * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((EmtpyAdjustment.SwitchPoint2 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((EmtpyAdjustment.AmplitudeThresholdRight * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');

            sw.Write(((Int16)((Switch1Adjustment.SwitchPoint1 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((Switch1Adjustment.AmplitudeThresholdLeft * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((Switch1Adjustment.SwitchPoint2 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((Switch1Adjustment.AmplitudeThresholdRight * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');

            sw.Write(((Int16)((Switch2Adjustment.SwitchPoint1 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((Switch2Adjustment.AmplitudeThresholdLeft * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((Switch2Adjustment.SwitchPoint2 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((Switch2Adjustment.AmplitudeThresholdRight * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');

            sw.Write(((Int16)((this.ImpedancePoint.ValueX * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((Int16)((this.ImpedancePoint.ValueY * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');

            sw.Write(((byte)SwitchingState1.SwitchingState).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)SwitchingState1.SwitchingStatus).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)SwitchingState2.SwitchingState).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)SwitchingState2.SwitchingStatus).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(((byte)CoveredState.CoveredState).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            sw.Write(ImpedanceCurvePointTypeForSerialize.ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            // The count comes before the points so the reader knows how many values to take.
            sw.Write(((uint)ImpedanceCurvePoints.Count).ToString(CultureInfo.InvariantCulture));
            sw.Write(';');
            foreach (ImpedanceCurveShot.ImpedanceCurvePoint point in ImpedanceCurvePoints)
            {
                // X is written only for XAndYValues, while the Y condition covers both defined
                // types, so OnlyYValues yields one value per point; curve values use UInt16, not
                // Int16.
                if (ImpedanceCurvePointType == EnumPointArrayType.XAndYValues)
                {
                    sw.Write(((UInt16)((point.ValueX * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
                    sw.Write(';');
                }
                if (ImpedanceCurvePointType == EnumPointArrayType.XAndYValues || ImpedanceCurvePointType == EnumPointArrayType.OnlyYValues)
                {
                    sw.Write(((UInt16)((point.ValueY * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
                    sw.Write(';');
                }
            }
            return sw.ToString();
        }
        /// <summary>
        /// Parses the output of SerializeXml by splitting on ';' and reading fields in order with a
        /// running index, branching on the leading version. Version 1 has no selection, status,
        /// covered state or point type and forces XAndYValues; versions 1 and 2 carry one output
        /// mode; version 3 matches SerializeXml. Text with no ';' gives one part and returns null,
        /// a version below 1 returns a shot with default values, and the empty part after the
        /// trailing separator is never read.
        /// </summary>
        public static ImpedanceCurveShot DeSerializeXml(String content)
        {
            ImpedanceCurveShot result = null;

            string[] files = content.Split(';');
            if (files.Length > 1)
            {
                result = new ImpedanceCurveShot();

                int parameterIndex = 0;

                // IntParse and DoubleParse come from DtmLibrary.DtmMethodsBase; each read advances
                // parameterIndex by one, so the reads must stay in the writer's order.
                int version = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                if (version >= 1)
                {
                    result.DateValue = DtmLibrary.DtmMethodsBase.DoubleParse(files[parameterIndex++]);

                    if (version >= 2)
                    {
                        result.CurveSelectionForSerialize = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                        result.Status = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    }

                    result.application.Application = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);

                    // Layouts before version 3 hold one output mode; version 3 adds OutputMode2
                    // right after it.
                    if (version < 3)
                    {
                        result.application.OutputMode1 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    }


                    if (version >= 3)
                    {
                        result.application.OutputMode1 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                        result.application.OutputMode2 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    }


                    // Dividing by 100.0f undoes the hundredths encoding, so a stored 124 becomes
                    // 1.24.
                    result.emtpyAdjustment.SwitchPoint1 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.emtpyAdjustment.AmplitudeThresholdLeft = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.emtpyAdjustment.SwitchPoint2 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.emtpyAdjustment.AmplitudeThresholdRight = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;


                    result.switch1Adjustment.SwitchPoint1 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.switch1Adjustment.AmplitudeThresholdLeft = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.switch1Adjustment.SwitchPoint2 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.switch1Adjustment.AmplitudeThresholdRight = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;

                    result.switch2Adjustment.SwitchPoint1 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.switch2Adjustment.AmplitudeThresholdLeft = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.switch2Adjustment.SwitchPoint2 = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.switch2Adjustment.AmplitudeThresholdRight = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;

                    result.impedancePoint.ValueX = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                    result.impedancePoint.ValueY = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;

                    result.switchingState1.SwitchingState = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    result.switchingState1.SwitchingStatus = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    result.switchingState2.SwitchingState = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    result.switchingState2.SwitchingStatus = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    if (version >= 2)
                    {
                        result.CoveredState.CoveredState = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                        result.ImpedanceCurvePointTypeForSerialize = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    }
                    else
                    {
                        // Version-1 data has no type field and always holds X and Y per point.
                        result.ImpedanceCurvePointType = EnumPointArrayType.XAndYValues;
                    }
                    int curvePointCount = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]);
                    for (int i = 0; i < curvePointCount; i++)
                    {
                        // For OnlyYValues, X is rebuilt from the index so the points span 0 to 100
                        // evenly; for example, 5 points give 0, 25, 50, 75 and 100. For
                        // XAndYValues this value is replaced by the stored X.
                        float positionX = (float)100f * i / (curvePointCount - 1);
                        if (result.ImpedanceCurvePointType == EnumPointArrayType.XAndYValues)
                        {
                            positionX = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;
                        }
                        float postionY = DtmLibrary.DtmMethodsBase.IntParse(files[parameterIndex++]) / 100.0f;

                        result.AddCurvePoint(positionX, postionY);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Writes the fields of SerializeXml except the version as separate length-prefixed strings
        /// through BinaryWriter, ending with a "\r\n" string. A five-digit length placeholder comes
        /// first; afterwards the method seeks back, writes the real byte count over it and returns
        /// to the block end, so the stream must support seeking. The writer is not disposed, so the
        /// stream stays open for the next block, and the method returns true.
        /// </summary>
        public bool Serialize(Stream stm)
        {
            BinaryWriter writer = new BinaryWriter(stm);
            long blockStart = stm.Position;
            uint length = 0;
            // "00000" has a fixed width, so its length prefix and five digits take the same bytes
            // as the real value written later, and overwriting it moves nothing that follows.
            writer.Write(length.ToString("00000", CultureInfo.InvariantCulture));
            writer.Write(DateValue.ToString(CultureInfo.InvariantCulture));
            writer.Write(CurveSelectionForSerialize.ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)Status).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)Application.Application).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)Application.OutputMode1).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)Application.OutputMode2).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((EmtpyAdjustment.SwitchPoint1 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((EmtpyAdjustment.AmplitudeThresholdLeft * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((EmtpyAdjustment.SwitchPoint2 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((EmtpyAdjustment.AmplitudeThresholdRight * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));

            writer.Write(((Int16)((Switch1Adjustment.SwitchPoint1 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((Switch1Adjustment.AmplitudeThresholdLeft * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((Switch1Adjustment.SwitchPoint2 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((Switch1Adjustment.AmplitudeThresholdRight * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));

            writer.Write(((Int16)((Switch2Adjustment.SwitchPoint1 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((Switch2Adjustment.AmplitudeThresholdLeft * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((Switch2Adjustment.SwitchPoint2 * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((Switch2Adjustment.AmplitudeThresholdRight * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));

            writer.Write(((Int16)((this.ImpedancePoint.ValueX * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
            writer.Write(((Int16)((this.ImpedancePoint.ValueY * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));

            writer.Write(((byte)SwitchingState1.SwitchingState).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)SwitchingState1.SwitchingStatus).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)SwitchingState2.SwitchingState).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)SwitchingState2.SwitchingStatus).ToString(CultureInfo.InvariantCulture));
            writer.Write(((byte)CoveredState.CoveredState).ToString(CultureInfo.InvariantCulture));
            writer.Write(ImpedanceCurvePointTypeForSerialize.ToString(CultureInfo.InvariantCulture));
            writer.Write(((uint)ImpedanceCurvePoints.Count).ToString(CultureInfo.InvariantCulture));

            foreach (ImpedanceCurveShot.ImpedanceCurvePoint point in ImpedanceCurvePoints)
            {
                if (ImpedanceCurvePointType == EnumPointArrayType.XAndYValues)
                {
                    writer.Write(((UInt16)((point.ValueX * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
                }
                if (ImpedanceCurvePointType == EnumPointArrayType.XAndYValues || ImpedanceCurvePointType == EnumPointArrayType.OnlyYValues)
                {
                    writer.Write(((UInt16)((point.ValueY * 100) + 0.5f)).ToString(CultureInfo.InvariantCulture));
                }
            }

            writer.Write("\r\n");

            long blockEnd = stm.Position;
            // The length runs from the header's start to past the line break, so it includes the
            // header; a block from position 100 to 460 stores 00360.
            ShotDataLenght = (int)(blockEnd - blockStart);
            // Blocklänge in den Header schreiben
            stm.Position = blockStart;
            // Writing at blockStart and then restoring blockEnd leaves the stream ready for the
            // next block.
            writer.Write(ShotDataLenght.ToString("00000", CultureInfo.InvariantCulture));
            stm.Position = blockEnd;
            stm.Flush();

            return true;
        }

        /// <summary>
        /// Reads one block written by Serialize, taking the layout from fileVersion rather than
        /// from the data; the version gates match DeSerializeXml. Returns null for fileVersion
        /// below 1. The trailing line-break string is not read, so afterwards the stream sits just
        /// before it, not at the block end.
        /// </summary>
        public static ImpedanceCurveShot DeSerialize(Stream stm, short fileVersion)
        {
            ImpedanceCurveShot shot = null;
            if (fileVersion >= 1)
            {
                shot = new ImpedanceCurveShot();
                // The reader is not disposed, so the caller's stream stays open and positioned
                // after the last value read.
                BinaryReader reader = new BinaryReader(stm);
                // The first string is the block length header that Serialize patched in.
                shot.ShotDataLenght = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                shot.DateValue = DtmLibrary.DtmMethodsBase.DoubleParse(reader.ReadString());
                if (fileVersion >= 2)
                {
                    shot.CurveSelectionForSerialize = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                    shot.Status = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());

                }
                shot.application.Application = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());

                if (fileVersion < 3)
                {
                    shot.application.OutputMode1 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                }

                if (fileVersion >= 3)
                {
                    shot.application.OutputMode1 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                    shot.application.OutputMode2 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                }

                shot.emtpyAdjustment.SwitchPoint1 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.emtpyAdjustment.AmplitudeThresholdLeft = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.emtpyAdjustment.SwitchPoint2 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.emtpyAdjustment.AmplitudeThresholdRight = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;


                shot.switch1Adjustment.SwitchPoint1 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.switch1Adjustment.AmplitudeThresholdLeft = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.switch1Adjustment.SwitchPoint2 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.switch1Adjustment.AmplitudeThresholdRight = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;

                shot.switch2Adjustment.SwitchPoint1 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.switch2Adjustment.AmplitudeThresholdLeft = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.switch2Adjustment.SwitchPoint2 = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.switch2Adjustment.AmplitudeThresholdRight = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;

                shot.impedancePoint.ValueX = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                shot.impedancePoint.ValueY = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;

                shot.switchingState1.SwitchingState = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                shot.switchingState1.SwitchingStatus = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                shot.switchingState2.SwitchingState = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                shot.switchingState2.SwitchingStatus = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());

                if (fileVersion >= 2)
                {
                    shot.CoveredState.CoveredState = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                    shot.ImpedanceCurvePointTypeForSerialize = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                }
                else
                {
                    shot.ImpedanceCurvePointType = EnumPointArrayType.XAndYValues;
                }

                // Points follow the same rule as in DeSerializeXml: X comes from the stream only
                // for XAndYValues; otherwise it is spread evenly from 0 to 100.
                int curvePointCount = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                for (int i = 0; i < curvePointCount; i++)
                {
                    float positionX = (float)100f * i / (curvePointCount - 1);
                    if (shot.ImpedanceCurvePointType == EnumPointArrayType.XAndYValues)
                    {
                        positionX = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;
                    }
                    float postionY = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString()) / 100.0f;

                    shot.AddCurvePoint(positionX, postionY);
                }
            }

            return shot;
        }
        /// <summary>
        /// Reads the block length string that Serialize writes (it counts the whole block) and
        /// skips to the end of the block, but only if the stream holds enough bytes. It returns
        /// false when the block would run past the end, or when fileVersion is below 1.
        /// </summary>
        public static bool PositinOfNextImpedanceCurveShot(FileStream stm, short fileVersion)
        {
            bool result = false;
            if (fileVersion >= 1)
            {
                BinaryReader reader = new BinaryReader(stm);
                long blockStart = stm.Position;
                // The header holds the whole block's byte count, header included, so blockStart
                // plus it lands just past the trailing line break; a header of 00360 read at
                // position 100 seeks to 460 if the file is at least 460 bytes long.
                int blockContentLength = DtmLibrary.DtmMethodsBase.IntParse(reader.ReadString());
                if (stm.Length >= blockStart + blockContentLength)
                {
                    stm.Seek(blockStart + blockContentLength, SeekOrigin.Begin);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        #endregion Serialisierung
    }
}

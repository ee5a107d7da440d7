/*
 * Models a spherical vessel: it turns an inner diameter and the two offsets abglHe_0 and
 * abglHe_100 into a level-to-volume curve, and converts the definition to and from a byte record.
 * Initialize validates and sets the outer size. Calculate then fills the 33-point percentage curve
 * xp/yp and the volumes vol_0, vol_100 and volTotal from spherical-cap volumes.
 * GetBytesForLinearizationDocu writes the record and ReadFromLinearizationDocu reads the same byte
 * layout back into LinAssist_* variables.
 */
using System;

using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    public class TankDefinitionSphere : TankDefinitionBase
    {
        double innerDia;
        public TankDefinitionSphere()
        {
            // Default is a 1000 mm sphere; abglHe_0 and abglHe_100 keep whatever the base class
            // gives them.
            innerDia = 1000;
            tankType = TankTypes.TankSphere;
        }
        /// <summary>
        /// Attribut innerDia
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double InnerDia
        {
            get { return innerDia; }
            set { innerDia = value; }
        }
        public override void Initialize()
        {
            // The result is not used here; Validate still fills validationResult and sets valid,
            // and the size below is set either way.
            Validate();

            hTotal = innerDia;
            wTotal = innerDia;
        }
        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            dto.innerDia = innerDia;
        }
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {
            innerDia = dto.innerDia;
        }
        public override bool Calculate()
        {
            // Every volume below uses the spherical-cap formula V = π·h²·(3R − h)/3, where h is a
            // cap height measured from the bottom.
            double radius = innerDia / 2.0;
            double volume = (4.0 / 3.0) * Math.PI * (Math.Pow(radius, 3));
            // Volume of the cap below abglHe_0, the region under the measurable range.
            double volZero = (1.0 / 3.0) * Math.PI * Math.Pow(abglHe_0, 2) * (3 * radius - abglHe_0);
            // A cap of height abglHe_100 has the same volume at the top as at the bottom, so this
            // is the volume above the measurable range.
            double vol100 = (1.0 / 3.0) * Math.PI * Math.Pow(abglHe_100, 2) * (3 * radius - abglHe_100);
            // Usable volume between the two offsets. With D = 1000 and both offsets 0, volTank
            // equals the whole sphere, about 5.236e8 mm³.
            double volTank = volume - volZero - vol100;
            double totHeight = innerDia - abglHe_100 - abglHe_0;
            volTotal = volume;
            vol_0 = volZero;
            // The volume up to the upper limit, which is the sphere minus the top cap and not a
            // percentage.
            vol_100 = (volume - vol100);

            // The loop below writes indices 0 to 32, which gives 33 points.
            np = 33;
            hTotal = innerDia;
            wTotal = innerDia;

            // When the offsets leave no volume, the loop is skipped and xp/yp are not written, but
            // np is still 33.
            if (volTank > 0.0)
            {
                for (int i = 0; i <= 32; i++)
                {
                    // The height is stepped in 32 equal parts across the measurable span. With D =
                    // 1000 and no offsets, i = 16 gives y = 500, the cap is half the sphere, and
                    // xp = yp = 50.
                    double y = abglHe_0 + totHeight * i / 32.0;
                    double volState = (1 / 3.0) * Math.PI * (Math.Pow(y, 2)) * (3 * radius - y);
                    yp[i] = ((volState - volZero) / volTank) * 100;
                    xp[i] = ((y - abglHe_0) / totHeight) * 100;
                }

                // At i = 32 both ratios are exactly 1 in theory; setting them makes sure
                // floating-point rounding cannot leave the end point just short of 100.
                xp[32] = 100.0;
                yp[32] = 100.0;
            }

            return true;
        }

        public override bool Validate()
        {
            bool bOk = true;
            validationResult.Clear();
            if (InnerDia <= 0)
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("InnerDia", "Welsalio_sId_151013_103202"));
            }
            // Both offset checks share the span test, so offsets that together reach the diameter
            // add an error for both AbglHe_100 and AbglHe_0.
            if ((abglHe_100 < 0.0) || ((innerDia - abglHe_100 - abglHe_0) <= 0))
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("AbglHe_100", "Welsalio_sId_151013_105158"));
            }
            if ((abglHe_0 < 0.0) || ((innerDia - abglHe_100 - abglHe_0) <= 0))
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("AbglHe_0", "Welsalio_sId_151013_105158"));
            }
            valid = bOk;
            return bOk;
        }

        /// <summary>
        /// Alle absoluten Größen der Definition mit dem Faktor multiplizieren.
        /// </summary>
        /// <param name="dFactor">Der Faktor</param>
        public override void ChangeValues(double dFactor)
        {
            // Only the diameter is scaled; abglHe_0 and abglHe_100 keep their values.
            innerDia = innerDia * dFactor;
        }

        public override System.Collections.Generic.List<byte> GetBytesForLinearizationDocu(DtmMethodArgument arg, float fadingOutH1, float fadingOutH2, int unitCode, float sensorPosition)
        {
            System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();

            // The record is a type byte (4), a byte 1 and the unit code. Four floats follow, which
            // the reader takes as 4 bytes each, so the record is 19 bytes long.
            bytes.Add(4);  // VesselType
            bytes.Add(1);
            bytes.Add((byte)unitCode);  // VesselTypeUnit

            ByteArray.FloatToBytesVVO3((float)InnerDia, bytes);
            ByteArray.FloatToBytesVVO3((float)(fadingOutH1), bytes);
            ByteArray.FloatToBytesVVO3((float)(fadingOutH2), bytes);
            ByteArray.FloatToBytesVVO3((float)(sensorPosition), bytes);

            return bytes;
        }

        public static void ReadFromLinearizationDocu(DtmMethodArgument arg, byte[] bytes)
        {
            // Bytes 0 and 1, the type and the 1 written by GetBytesForLinearizationDocu, are
            // skipped. The unit is at byte 2 and the diameter at byte 3.
            int pos = 2;
            // The variable is set to 3 even though the record carries type byte 4.
            arg.Variables.GetVariable("LinAssist_VesselType").ValueInt = 3;
            arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt = UnitList.GetUnitCodeFromHart(bytes[pos++], arg.Context.TypeData.UnitTableSelection);
            arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);

            pos += 4;
            arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);

            pos += 4;
            arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);

            pos += 4;
            // The float at byte 15 is the sensorPosition written last, and it is read here as the
            // empty distance.
            arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);

            pos += 4;
            // The socket correction gets a copy of the empty distance just read, because the
            // record stores no separate value for it.
            arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;
        }
    }
}

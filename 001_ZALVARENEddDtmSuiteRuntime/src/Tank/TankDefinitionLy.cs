using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Linq;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using static ZALVAREN.EddDtmSuite.Runtime.Tank.TankDefinitionBase;

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{

    /// <summary>
    /// tank definition for a ly tank 
    /// </summary>
    [XmlInclude(typeof(TankEndCone))]
    [XmlInclude(typeof(TankEndDin6608))]
    [XmlInclude(typeof(TankEndFlat))]
    [XmlInclude(typeof(TankEndKloepper))]
    [XmlInclude(typeof(TankEndKorbbogen))]
    [XmlInclude(typeof(TankEndRounded))]
    [XmlInclude(typeof(TankEndSlope))]
    [XmlInclude(typeof(TankEndSpheric))]
    public class TankDefinitionLy : TankDefinitionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TankDefinitionLy"/> class.
        /// </summary>
        public TankDefinitionLy()
            : base()
        {
            // Defaults give a 1000 x 1000 vessel with Kloepper ends on both sides. These are not
            // zero, so a fresh instance passes the InnerDia check in Validate.
            innerDia = 1000;
            centralHeight = 1000;
            tankType = TankDefinitionBase.TankTypes.TankCylLy;
            bottom = new TankEndKloepper();
            top = new TankEndKloepper();
            horizontalSensorPosition = 0;
        }

        /// <summary>
        /// Gets or sets the inner diameter of the tank.
        /// </summary>
        /// <value>The inner diameter.</value>
        [XmlAttribute]
        public double InnerDia
        {
            get { return innerDia; }
            set { innerDia = value; }
        }


        /// <summary>
        /// Gets or sets the thickness of the cylindric wall.
        /// </summary>
        /// <value>The wall thickness.</value>
        [XmlAttribute]
        public double WallThk
        {
            get { return wallThk; }
            set { wallThk = value; }
        }



        /// <summary>
        /// Gets or sets the height of the central part of the tank.
        /// </summary>
        /// <value>The height of the central.</value>
        [XmlAttribute]
        public double CentralHeight
        {
            get { return centralHeight; }
            set { centralHeight = value; }
        }

        /// <summary>
        /// Gets or sets the angle between the top and the bottom cap 
        /// </summary>
        /// <value>The angle.</value>
        [XmlAttribute]
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// Gets or sets the position of the horizontal sensor.
        /// </summary>
        /// <value>The position of the sensor.</value>
        [XmlAttribute]
        public double HorizontalSensorPosition
        {
            get { return horizontalSensorPosition; }
            set { horizontalSensorPosition = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the horizontal sensor position value was set by the user
        /// </summary>
        /// <value>True if position is valid.</value>
        [XmlAttribute]
        public bool HorizontalSensorPositionValid
        {
            get { return horizontalSensorPositionValid; }
            set { horizontalSensorPositionValid = value; }
        }

        /// <summary>
        /// ly tank: Physical height of socket
        /// </summary>
        /// <value>The physical socket height.</value>
        [XmlAttribute]
        public double PhysicalSocketHeight
        {
            get { return physicalSocketHeight; }
            set { physicalSocketHeight = value; }
        }

        /// <summary>
        /// Diameter of the tank.
        /// </summary>
        /// <value>The inner diameter.</value>
        private Double innerDia;

        /// <summary>
        /// The thickness of the cylindric wall.
        /// </summary>
        private Double wallThk;

        /// <summary>
        /// The height of the central part of the tank
        /// </summary>
        /// <value>The height of the central.</value>
        private Double centralHeight;

        /// <summary>
        /// The angle between the top and the bottom cap 
        /// </summary>
        /// <value>The angle.</value>
        private Double angle;

        /// <summary>
        /// The physical height of the socket
        /// </summary>
        /// <value>The socket height.</value>
        private Double physicalSocketHeight;

        /// <summary>
        /// The information about the definition of the sensor position can be taken from "Sensor Position" DD or transferred via profile
        /// </summary>
        /// <value>true if the <code> horizontalSensorPosition </code> value is valid.</value>
        private bool horizontalSensorPositionValid;

        /// <summary>
        /// The bottom shape
        /// </summary>
        /// <value>The bottom.</value>
        public TankEnd bottom;

        /// <summary>
        /// The top shape
        /// </summary>
        /// <value>The top.</value>
        public TankEnd top;


        /// <summary>
        /// Position of horizontal sensor mount
        /// </summary>
        /// <value>The horizontal sensor position.</value>
        private Double horizontalSensorPosition;

        /// <summary>
        /// Each end shape goes through GetTankEnd, because the DTO holds its own form of the end
        /// rather than the TankEnd object.
        /// </summary>
        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            dto.innerDia = innerDia;
            dto.wallThk = wallThk;
            dto.angle = angle;
            dto.centralHeight = centralHeight;
            dto.horizontalSensorPosition = horizontalSensorPosition;
            dto.physicalSocketHeight = physicalSocketHeight;
            dto.horizontalSensorPositionValid = horizontalSensorPositionValid;
            dto.bottom = GetTankEnd(bottom);
            dto.top = GetTankEnd(top);
        }

        /// <summary>
        /// The ends are rebuilt with SetTankEnd, which replaces the bottom and top objects instead
        /// of updating them in place.
        /// </summary>
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {  
            innerDia = dto.innerDia;
            wallThk = dto.wallThk;
            centralHeight = dto.centralHeight;
            angle = dto.angle;
            horizontalSensorPosition = dto.horizontalSensorPosition;
            physicalSocketHeight = dto.physicalSocketHeight;
            horizontalSensorPositionValid = dto.horizontalSensorPositionValid;
            bottom = SetTankEnd(dto.bottom);
            top = SetTankEnd(dto.top);
        }

        /// <summary>
        /// Recalc the values for the graphical visualization
        /// </summary>
        /// <returns></returns>
        public override void Initialize()
        {
            // Validate runs first. If it fails, the end heights and the hTotal and wTotal sizes
            // keep their earlier values.
            Validate();
            if (valid)
            {
                // Each end needs the cylinder diameter before it initializes, because its Height
                // is used just below and in the volume integration.
                bottom.InnerDia = innerDia;
                bottom.Initialize();
                top.InnerDia = innerDia;
                top.Initialize();
                // The vertical extent is the diameter plus the rise of the cylinder at the given
                // angle. For example, 1000 + 1000·sin 10° ≈ 1173.6.
                hTotal = innerDia + (centralHeight * Math.Sin(angle * Math.PI / 180));
                wTotal = top.Height + centralHeight + bottom.Height;
            }
        }

        /// <summary>
        /// Calculates this instance for linearization
        /// </summary>
        /// <returns><c>true</c> if this instance calculate; otherwise, <c>false</c>.</returns>
        public override bool Calculate()
        {
            // Refreshes the end heights that get_lt_vol depends on. If validation fails, no table
            // is built.
            Initialize();
            if (!valid)
            {
                return false;
            }
            double alpha = angle * Math.PI / 180;
            // This is the usable vertical span with both adjustment distances removed. For
            // example, with diameter 1000, central height 1000, angle 0 and distances of 50 at
            // each end, the span is 900.
            double dhe = (innerDia * Math.Cos(alpha) + centralHeight * Math.Sin(alpha) - AbglHe_100 - AbglHe_0);

            yp[0] = 0;
            xp[0] = 0;

            double volNew = 0;
            // Volumes are taken relative to the volume at abglHe_0, so the first table point is
            // always 0.
            double volBefore = get_lt_vol(abglHe_0);
            for (int i = 1; i <= 32; i++)
            {
                // Thirty-two equal height steps across the span give 33 points with point 0. For
                // example, a span of 900 gives steps of 28.125.
                double He = abglHe_0 + (dhe * i / 32);
                volNew = get_lt_vol(He);
                yp[i] = volNew - volBefore;
                xp[i] = He - abglHe_0;


            }
            double volTotal = volNew - volBefore;
            vol_0 = 0;
            vol_100 = volTotal;

            // Normalization to percent happens only when the volume is positive. Otherwise the
            // table keeps absolute values, with np still 33.
            if (volTotal > 0)
            {
                for (int i = 1; i <= 32; i++)
                {
                    yp[i] = yp[i] / volTotal * 100;
                    xp[i] = xp[i] / dhe * 100;
                }
                // The last point is pinned to exactly 100/100 so that floating-point rounding
                // cannot leave it slightly off.
                xp[32] = 100;
                yp[32] = 100;
            }
            np = 33;
            return true;
        }

        /// <summary>
        /// Get the volume for the given ullage
        /// </summary>
        /// <param name="He">The ullage.</param>
        /// <returns>the volume</returns>
        double get_lt_vol(double He)
        {
            double alpha = angle * Math.PI / 180;

            double gef = 0.0;

            const int N_SCHICHT = 5000;

            double dhe = top.Height + centralHeight + bottom.Height;
            double dyh = dhe / N_SCHICHT;

            for (int i = 1; i <= N_SCHICHT; i++)
            {
                double he = dhe * i / N_SCHICHT;

                // This is the rise of the vessel axis at this slice relative to where the cylinder
                // starts. Dividing by cos(alpha) turns the level into a depth measured across the
                // axis.
                double top_percent = ((he - bottom.Height) * Math.Sin(alpha));
                double r_act = (He - top_percent) / Math.Cos(alpha);
                // Slices that the level does not reach add nothing.
                if (r_act > 0)
                {
                    double gerad;
                    double dlsr;
                    // In the end regions the local radius shrinks with the distance from the
                    // cylinder. The top end is used only when its Height is greater than zero.
                    if (he < bottom.Height)
                    {
                        gerad = bottom.GetRadius(bottom.Height - he);
                        dlsr = bottom.GetArea(gerad, gerad - ((InnerDia / 2) - r_act));
                    }
                    else if ((he > (bottom.Height + centralHeight)) && (top.Height > 0))
                    {
                        gerad = top.GetRadius(he - (bottom.Height + centralHeight));
                        dlsr = top.GetArea(gerad, gerad - ((InnerDia / 2) - r_act));
                    }
                    else
                    {
                        gerad = innerDia / 2;
                        dlsr = TankDefinitionBase.GetCircleArea(gerad, gerad - ((InnerDia / 2) - r_act));
                    }
                    // Each slice adds its area multiplied by the slice thickness, which is a
                    // rectangle-rule integration.
                    gef = gef + (dlsr * dyh);
                }
            }
            return gef;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns><c>true</c> if this instance validates; otherwise, <c>false</c>.</returns>
        public override bool Validate()
        {
            bool validate = true;
            validationResult.Clear();

            //linearization parameter
            if(InnerDia <= 0)
            {
                validate = false;
                validationResult.Add(new ErrorMessage("InnerDia", "Dev_sId_151013_103202"));
            }
            // Both adjustment distances must be non-negative, and together they must be smaller
            // than the diameter. For example, with diameter 1000 and distances 600 and 400, both
            // fields are flagged.
            if (abglHe_100 < 0 || innerDia - abglHe_100 - abglHe_0 <= 0)
            {
                validate = false;
                validationResult.Add(new ErrorMessage("AbglHe_100", "Dev_sId_151013_105158"));
            }
            if (abglHe_0 < 0 || innerDia - abglHe_100 - abglHe_0 <= 0)
            {
                validate = false;
                validationResult.Add(new ErrorMessage("AbglHe_0", "Dev_sId_151013_105158"));
            }
            // Only inclinations from 0 to 20 degrees are accepted.
            if (angle < 0 || angle > 20)
            {
                validate = false;
                validationResult.Add(new ErrorMessage("Angle", "Dev_sId_151013_105314"));
            }

            // The end validations run even after an earlier failure, so every message is collected
            // in a single pass.
            validate &= top.Validate(validationResult);
            validate &= bottom.Validate(validationResult);

            valid = validate;
            return validate;
        }

        /// <summary>
        /// change the tank dimension by factor
        /// </summary>
        /// <param name="dFactor"></param>
        public override void ChangeValues(double dFactor)
        {
            // Only the diameter, wall thickness and central height are scaled. The angle, the ends
            // and the sensor values keep their values.
            innerDia = innerDia * dFactor;
            wallThk = wallThk * dFactor;
            centralHeight = centralHeight * dFactor;
        }

        /// <summary>
        /// Store the tank dimension to the DTM device
        /// </summary>
        /// <returns>list of byte for method Add linearisation document</returns>
        public override List<byte> GetBytesForLinearizationDocu(DtmMethodArgument arg, float fadingOutH1, float fadingOutH2, int unitCode, float sensorPosition)
        {

           // The byte order here must match what ReadFromLinearizationDocu expects. The layout is
           // a 4-byte header, floats of 4 bytes each, then each end's data from Store.
           List<byte> request = new List<byte>();

            request.Add((byte)3); //vessel form L
            request.Add((byte)1); //vessel type "set to 1 for documentation"
            request.Add((byte)unitCode); //unit code
            request.Add((byte) 0);

            ByteArray.FloatToBytesVVO3((float)InnerDia, request);
            ByteArray.FloatToBytesVVO3((float)Angle, request);
            ByteArray.FloatToBytesVVO3((float)CentralHeight, request);

            ByteArray.FloatToBytesVVO3((float)fadingOutH1, request);
            ByteArray.FloatToBytesVVO3((float)fadingOutH2, request);
            top.Store(request);
            bottom.Store(request);
            // Socket position and socket length come from the method variables rather than from
            // this object's fields.
            ByteArray.FloatToBytesVVO3((float)arg.Variables.GetVariable("LinAssist_SocketPosition").ValueDbl, request);
            ByteArray.FloatToBytesVVO3((float)arg.Variables.GetVariable("LinAssist_SocketLength").ValueDbl, request);
            ByteArray.FloatToBytesVVO3((float)sensorPosition, request);

            return request;
        }

        /// <summary>
        /// gets the vessel definition from bytes that were read using command 86
        /// </summary>
        /// <param name="arg">DTM method argument</param>
        /// <param name="bytes">the array of bytes (without the first 4 bytes that are shifted in w32 @ mm instead of r @ f)</param>
        public static void ReadFromLinearizationDocu(DtmMethodArgument arg, byte[] bytes)
        {

            // Reading starts after the 4-byte header. The unit code is taken from header byte 2.
            int offset = 4;

            arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt = UnitList.GetUnitCodeFromHart(bytes[2], arg.Context.TypeData.UnitTableSelection);
            // The vessel type is forced to 2 and is not taken from the bytes.
            arg.Variables.GetVariable("LinAssist_VesselType").ValueInt = 2; //just the existing vessels are allowed
            arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;

            // Each end block is read as one series byte followed by four floats. This has to stay
            // in step with what TankEnd.Store writes.
            arg.Variables.GetVariable("LinAssist_UpperEndSeries").ValueInt = bytes[offset]; offset++;
            arg.Variables.GetVariable("LinAssist_UpperSphereConeL").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_UpperEndWallThk").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_UpperConeD").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;

            arg.Variables.GetVariable("LinAssist_LowerEndSeries").ValueInt = bytes[offset]; offset++;
            arg.Variables.GetVariable("LinAssist_LowerSphereConeL").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_LowerFlangeHeightH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_LowerEndWallThk").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_LowerConeD").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;

            arg.Variables.GetVariable("LinAssist_SocketPosition").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_SocketLength").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;
            arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, offset); offset += 4;

            // The socket correction is set equal to the empty distance that was just read.
            arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;
           
        }
    }
}

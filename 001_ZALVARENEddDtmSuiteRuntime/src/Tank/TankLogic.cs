using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    [XmlInclude(typeof(TankDefinitionSt))]
    [XmlInclude(typeof(TankDefinitionLy))]
    [XmlInclude(typeof(TankDefinitionSphere))]
    [XmlInclude(typeof(TankDefinitionSegment))]
    [XmlInclude(typeof(TankDefinitionFormula))]
    [XmlInclude(typeof(TankDefinitionIsco))]
    [XmlInclude(typeof(TankDefinitionMcert))]
    public abstract class TankDefinitionBase : LinCurveDefinition
    {
        #region Variables and properties

        /// <summary>
        /// Axis of the linearization are relative lin curves (relative Abgleich)
        /// </summary>
        public bool IsAdjustmentRelativeLinCurve { get; set; } = true;

        #endregion Variables and properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TankDefinitionBase()
        {
            // TypeId takes the text of ToString() on the constructed instance, so a derived class
            // that overrides ToString controls it.
            TypeId = ToString();

            tankType = TankDefinitionBase.TankTypes.Undefined;

            // Initialisation data of base class
            valid = true;
            validationResult = new ArrayList();
            abglHe_0 = 0;
            abglHe_100 = 0;

            abglHeGrayed_0 = 0;
            abglHeGrayed_100 = 0;
            // Pass-point arrays have a fixed capacity of 33; np gives how many of them are used.
            xp = new double[33];
            yp = new double[33];
        }

        #endregion Constructors

        #region Type definitions
        /// <summary>
        /// Available tank types. The types can be stored as a linearization in the device tank library.
        /// </summary>
        public enum TankTypes
        {
            /// <summary>
            /// Undefined tank type. For initialisation.
            /// </summary>
            Undefined = 0,

            /// <summary>
            /// Standard tank (classic cyl standard tank).
            /// </summary>
            TankCylSt = 1,

            /// <summary>
            /// Non-standard tank (classic cyl liquefied gas tank).
            /// </summary>
            TankCylLy = 2,

            /// <summary>
            /// Sphere tank (classic sphere tank).
            /// </summary>
            TankSphere = 3,

            /// <summary>
            /// User defined tank (classic cone tank).
            /// </summary>
            TankUserDef = 4,

            /// <summary>
            /// Open channel vessel or pipe with formula.
            /// </summary>
            TankFormula = 5,

            /// <summary>
            /// Open channel mcFlume vessel.
            /// </summary>
            TankMcert = 6,

            /// <summary>
            /// Open channel Isco flume vessel.
            /// </summary>
            TankIsco = 7
        }
        #endregion Type definitions

        #region Variables

        /// <summary>
        /// Tanktype of the specific tank
        /// </summary>
        protected TankDefinitionBase.TankTypes tankType;

        /// <summary>
        /// Geometric data are valid
        /// </summary>
        protected bool valid;

        /// <summary>
        /// List of error identifications and messages
        /// </summary>
        protected ArrayList validationResult;

        /// <summary>
        /// Currently used unit of volume, depth and width in vessels
        /// </summary>
        protected string unit;

        /// <summary>
        /// Total tank height
        /// </summary>
        protected double hTotal;

        /// <summary>
        /// Total tank width
        /// </summary>
        protected double wTotal;

        /// <summary>
        /// He adjustment closed value [% or %Vol]
        /// </summary>
        protected double abglHe_0;

        /// <summary>
        /// He adjustment open value [% or %Vol]
        /// </summary>
        protected double abglHe_100;

        /// <summary>
        /// He adjustment closed value for lin curve greater 100% [% or %Vol]
        /// </summary>
        protected double abglHeGrayed_0;

        /// <summary>
        /// He adjustment open value for lin curve greater 100% [% or %Vol]
        /// </summary>
        protected double abglHeGrayed_100;

        /// <summary>
        /// Total tank volume
        /// </summary>
        protected double volTotal;

        /// <summary>
        /// Tank volume corresponding to 0% (closed) adjustment
        /// </summary>
        protected double vol_0;

        /// <summary>
        /// Tank volume corresponding to 100% (open) adjustment
        /// </summary>
        protected double vol_100;

        /// <summary>
        /// Calculated pass points of the linearization curve
        /// </summary>
        protected int np;

        /// <summary>
        /// Calculated pass points of the linearization curve
        /// </summary>
        protected double[] xp;

        /// <summary>
        /// Calculated pass points of the linearization curve
        /// </summary>
        protected double[] yp;
        #endregion Variables

        #region Abstract methodes
        /// <summary>
        /// Calculates the parameter of a specific tank
        /// </summary>
        /// <returns>flag true on success</returns>
        public abstract bool Calculate();

        /// <summary>
        /// Validates the parameter of a specific tank
        /// </summary>
        /// <returns>flag true on success</returns>
        public abstract bool Validate();

        /// <summary>
        /// Save tank with new std unit
        /// </summary>
        /// <param name="dFactor"></param>
        public abstract void ChangeValues(double dFactor);
        #endregion Abstract methodes

        #region public properties

        /// <summary>
        /// Determines whether if the tank geometric data are valid.
        /// </summary>
        [XmlAttribute]
        public bool Valid
        {
            get
            {
                return valid;
            }
        }

        /// <summary>
        /// Gets or sets the abgleichwert closed (distance in % between the zero and the begin of the linearization curve).
        /// </summary>
        /// <value>
        /// The abgl he 0.
        /// </value>
        [XmlAttribute]
        public double AbglHe_0
        {
            get
            {
                return abglHe_0;
            }
            set
            {
                abglHe_0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the abgleichwert closed (distance in % between the zero and the end of the linearization curve).
        /// </summary>
        /// <value>
        /// The abgl he 100.
        /// </value>
        [XmlAttribute]
        public double AbglHe_100
        {
            get
            {
                return abglHe_100;
            }
            set
            {
                abglHe_100 = value;
            }
        }

        /// <summary>
        /// Gets or sets the abgleichwert grayed closed (distance in % between the zero and the begin of the linearization curve greater than 100%).
        /// </summary>
        /// <value>
        /// The abgl he 0 grayed.
        /// </value>
        [XmlAttribute]
        public double AbglHeGrayed_0
        {
            get
            {
                return abglHeGrayed_0;
            }
            set
            {
                abglHeGrayed_0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the abgleichwert grayed closed (distance in % between the zero and the end of the linearization curve greater than 100%).
        /// </summary>
        /// <value>
        /// The abgl he 100 grayed.
        /// </value>
        [XmlAttribute]
        public double AbglHeGrayed_100
        {
            get
            {
                return abglHeGrayed_100;
            }
            set
            {
                abglHeGrayed_100 = value;
            }
        }

        /// <summary>
        /// Height of the complete tank.
        /// </summary>
        /// <value>
        /// The h total.
        /// </value>
        public double HTotal
        {
            get
            {
                return hTotal;
            }
        }

        /// <summary>
        /// Width of the complete tank.
        /// </summary>
        /// <value>
        /// The w total.
        /// </value>
        public double WTotal
        {
            get
            {
                return wTotal;
            }
        }

        /// <summary>
        /// Volume of the tank at level zero [%]
        /// </summary>
        public double Vol_0
        {
            get
            {
                return vol_0;
            }
        }

        /// <summary>
        /// Volume of the tank at level max [%]
        /// </summary>
        public double Vol_100
        {
            get
            {
                return vol_100;
            }
        }

        /// <summary>
        /// X values of the calculated pass points of the linearization curve.
        /// </summary>
        [XmlIgnore]
        public override double[] Xp
        {
            get
            {
                return xp;
            }
            set
            {
                xp = value;
            }
        }

        /// <summary>
        /// Y values of the calculated pass points of the linearization curve.
        /// </summary>
        [XmlIgnore]
        public override double[] Yp
        {
            get
            {
                return yp;
            }
            set
            {
                yp = value;
            }
        }

        /// <summary>
        /// Number of calculated pass points of the linearization curve.
        /// </summary>
        [XmlIgnore]
        public override int Np
        {
            get
            {
                return np;
            }
        }

        /// <summary>
        /// Gets or sets the unit of the tank dimensions. Changing the unit converts the tank values.
        /// </summary>
        [XmlAttribute]
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                // Values are only rescaled when the unit really changes. Assigning the same unit
                // again does nothing, so a repeated set cannot scale the values twice.
                if (unit != value)
                {
                    UnitList unitList = new UnitList("HART");
                    // With no unit set yet, the stored values are taken to be in millimeters (HART
                    // code 49). Setting "m" on a fresh tank therefore scales every dimension by
                    // the mm-to-m factor, for example 1000 becomes 1.
                    int oldUnitCode = 49;   // millimeter
                    if (unit != null && unit != "")
                        oldUnitCode = unitList.UnitNo(unit);
                    int newUnitCode = unitList.UnitNo(value);
                    // This is the factor for converting one old unit into the new one.
                    // ChangeValues multiplies the stored dimensions by it, and this must happen
                    // before unit is overwritten, because the old unit is what the factor is based
                    // on.
                    double factor = unitList.ConvertUnit(1, oldUnitCode, newUnitCode);
                    ChangeValues(factor);
                }
                // The unit is stored after the conversion, even when it did not change.
                unit = value;
            }
        }

        /// <summary>
        /// Determines whether the tank is a lying tank with an inclination angle.
        /// </summary>
        public bool IsHorizontalTankWithInclination
        {
            get
            {
                TankDefinitionLy lyingTank = this as TankDefinitionLy;
                return lyingTank != null && lyingTank.Angle > 0;
            }
        }

        /// <summary>
        /// Tank type of the specific tank.
        /// </summary>
        public TankDefinitionBase.TankTypes TankType
        {
            get
            {
                return tankType;
            }
        }

        /// <summary>
        /// List of error identifications and messages.
        /// </summary>
        public ArrayList ValidationResult
        {
            get
            {
                return validationResult;
            }
        }
        #endregion public properties

        #region Validation helper
        /// <summary>
        /// Gets the validation error for a value id.
        /// </summary>
        /// <param name="id">The value id.</param>
        /// <returns>The error message or null if there is none.</returns>
        public ErrorMessage GetError(string id)
        {
            // Returns the first entry matching the id; later duplicates are ignored.
            foreach (ErrorMessage error in validationResult)
            {
                if (error.ValueId == id)
                    return error;
            }
            return null;
        }
        #endregion Validation helper

        #region volume calculation helper
        /// <summary>
        /// Gets the area of surface part of a circle.
        /// </summary>
        /// <param name="r">Radius of the circle [m]</param>
        /// <param name="hx">Height of the surface part of the circle [m]</param>
        /// <returns> Area of the surface part of the circle [m²]</returns>
        public static double GetCircleArea(double r, double hx)
        {
            double phi, phi1, area, flag;

            area = 3.14159265358979323 * r * r;		// area of the full circle

            // A height of zero or less gives zero area, and a height of 2r or more gives the whole
            // circle, so out-of-range heights are clamped rather than rejected.
            if (hx <= 0)							// no area part
                return 0;
            else if (r == hx)						// area part only half circle
                phi = area / 2;
            else if (hx >= (2 * r))					// area part full circle
                phi = area;
            else
            {
                // Above the centre line, the area is taken as the full circle minus the segment
                // cut at the mirrored height 2r - hx, so the segment formula below only ever sees
                // hx <= r.
                if (hx > r)
                {
                    hx = 2 * r - hx;
                    flag = -1;
                }
                else
                    flag = 1;

                // phi1 is the chord length, 2*sqrt(2*hx*r - hx^2). Then 4*atan(2*hx/phi1) gives
                // the central angle of the segment in radians. Example: r = 1, hx = 0.5 gives
                // chord 1.732 and angle about 2.094 (120 degrees).
                phi1 = 2 * Math.Sqrt(2 * hx * r - hx * hx);
                phi = Math.Atan(2 * hx / phi1) * 4;

                // Area of part of circle
                phi = r * r * (phi - Math.Sin(phi)) / 2;

                if (flag == -1)
                    phi = area - phi;
            }

            return phi;
        }

        /// <summary>
        /// Pass points of a discharge formula Q = k * h^exponent over the level in %: 33 points,
        /// flow % = 100 * (level % / 100)^exponent (k drops out). False for an exponent not above 0.
        /// </summary>
        protected bool CalculatePowerCurve(double exponent)
        {
            valid = exponent > 0;
            np = valid ? 33 : 0;
            for (int i = 0; i < np; i++)
            {
                xp[i] = 100.0 * i / 32;
                yp[i] = 100.0 * Math.Pow(i / 32.0, exponent);
            }
            return valid;
        }
        #endregion volume calculation helper

        #region Serialize linearize VarDocu

        /// <summary>
        /// Fills an array of bytes that is used in the description of linearization documentation structure.
        /// Must be overridden in specific voume calculation classes that use this documentation structure.
        /// </summary>
        /// <param name="arg"></param>
        /// <param name="fadingOutH1"></param>
        /// <param name="fadingOutH2"></param>
        /// <param name="unitCode"></param>
        /// <param name="sensorPosition"></param>
        /// <returns></returns>
        public virtual List<byte> GetBytesForLinearizationDocu(DtmMethodArgument arg, float fadingOutH1, float fadingOutH2, int unitCode,
                                                                float sensorPosition)
        {
            return null;
        }
        #endregion Serialize linearize VarDocu

        #region DTO
        /// <summary>
        /// Copies the shared fields and then lets the derived class add its own through
        /// GetSpecificDtoValues. Xp, Yp and Np are not included.
        /// </summary>
        public TankDefinitionDto GetDto()
        {
            var dto = new TankDefinitionDto
            {
                tankType = tankType,
                unit = unit,
                hTotal = hTotal,
                wTotal = wTotal,
                abglHe_0 = abglHe_0,
                abglHe_100 = abglHe_100,
                abglHeGrayed_0 = abglHeGrayed_0,
                abglHeGrayed_100 = abglHeGrayed_100,
                volTotal = volTotal,
                vol_0 = vol_0,
                vol_100 = vol_100,
                isAdjustmentRelativeLinCurve = IsAdjustmentRelativeLinCurve,
            };
            GetSpecificDtoValues(dto);
            return dto;
        }

        internal virtual void GetSpecificDtoValues(TankDefinitionDto dto)
        {
        }

        /// <summary>
        /// A null DTO leaves the tank unchanged. The fields are written directly, so the Unit
        /// setter is bypassed and no unit conversion happens.
        /// </summary>
        public void SetDto(TankDefinitionDto dto)
        {
            if (dto == null) return;
            tankType = dto.tankType;
            unit = dto.unit;
            hTotal = dto.hTotal;
            wTotal = dto.wTotal;
            abglHe_0 = dto.abglHe_0;
            abglHe_100 = dto.abglHe_100;
            abglHeGrayed_0 = dto.abglHeGrayed_0;
            abglHeGrayed_100 = dto.abglHeGrayed_100;
            volTotal = dto.volTotal;
            vol_0 = dto.vol_0;
            vol_100 = dto.vol_100;
            IsAdjustmentRelativeLinCurve = dto.isAdjustmentRelativeLinCurve;
            SetSpecificDtoValues(dto);
        }

        internal virtual void SetSpecificDtoValues(TankDefinitionDto dto)
        {
        }
        #endregion DTO

        #region XML methods
        /// <summary>
        /// Returns 1 when the documentation was read and its hash matches, -1 when it was read but
        /// the hash differs, and 0 when there is no documentation variable, no bytes or an unknown
        /// type code. The readers called here act on the argument before the hash is compared, so a
        /// -1 result still leaves their effects in place.
        /// </summary>
        public static int ReadVariablesFromLinearizationDocu(DtmMethodArgument arg)
        {
            byte[] dTank = null;
            InstanceVariable tankDocu = arg.Variables.GetVariable("LinearizationDocu_" + arg.BlockNo.ToString("00"));
            if (tankDocu != null)
            {
                dTank = ByteArray.HexToBytes(tankDocu.ValueStr);
                // A null or empty byte array counts as "no documentation" and returns 0, not -1.
                if (dTank == null) return 0;
                if (dTank.Length == 0) return 0;

                /*
                 * Get volume calculation type from the tank document structure and create a new
                 * volume calculation instence.
                 */
                if (dTank[0] == 2)          // st tank
                {
                    TankDefinitionSt.ReadFromLinearizationDocu(arg, dTank);
                }
                else if (dTank[0] == 5)     // segment tank
                {
                    TankDefinitionSegment.ReadFromLinearizationDocu(arg, dTank);
                }
                else if (dTank[0] == 3)     // ly tank
                {
                    TankDefinitionLy.ReadFromLinearizationDocu(arg, dTank);
                }
                else if (dTank[0] == 4)     // cone tank
                {
                    TankDefinitionSphere.ReadFromLinearizationDocu(arg, dTank);
                }
                else
                {
                    return 0;
                }
                byte[] paramHash = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace).GetHashOfLinearizationRelevantParameters(arg);
                // The last 64 hex characters of the stored documentation must equal the hash of
                // the current linearization-relevant parameters; any mismatch returns -1 so
                // callers can tell stale documentation apart from missing documentation (0) and a
                // match (1).
                if (tankDocu.ValueStr.Substring(tankDocu.ValueStr.Length - 64, 64) != ByteArray.BytesToHex(paramHash))
                    return -1;
            }
            else
                return 0;

            return 1;
        }
        #endregion XML methods

        #region Tank GUI stuf
        /// <summary>
        /// Creates a tank end from its transportable dto.
        /// </summary>
        /// <returns></returns>
        internal static TankEnd SetTankEnd(TankEndDto dto)
        {
            switch (dto.capType)
            {
                case TankEnd.CapType.Dkloepper:
                    return new TankEndKloepper { H1 = dto.h1, Height = dto.height, InnerDia = dto.innerDia, WallThk = dto.wallThk };
                case TankEnd.CapType.D6608:
                case TankEnd.CapType.D6618:
                    return new TankEndDin6608(dto.capType) { H1 = dto.h1, Height = dto.height, InnerDia = dto.innerDia, WallThk = dto.wallThk };
                case TankEnd.CapType.Dkorb:
                    return new TankEndKorbbogen { H1 = dto.h1, Height = dto.height, InnerDia = dto.innerDia, WallThk = dto.wallThk };
                case TankEnd.CapType.Dflach:
                    return new TankEndFlat();
                case TankEnd.CapType.Dkegel:
                    return new TankEndCone { Height = dto.height, InnerDia = dto.innerDia, EndDia = dto.endDia };
                case TankEnd.CapType.DSchraeg:
                    return new TankEndSlope { Height = dto.height, InnerDia = dto.innerDia };
                case TankEnd.CapType.Dkugel:
                    return new TankEndSpheric();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Calculates the conversion factor for a length unit and a volume unit.
        /// </summary>
        /// <param name="lenghtUnit">The length unit.</param>
        /// <param name="volUnit">The volume unit.</param>
        /// <returns></returns>
        public static double VolumeFactor(string lenghtUnit, string volUnit)
        {
            // convert length unit to meter
            double f1 = 1.0;
            switch (lenghtUnit)
            {
                case "m":          // meter
                    f1 = 1.0;
                    break;
                case "cm":         // centimeter
                    f1 = Math.Pow(100, -3);
                    break;
                case "mm":         // millimeter
                    f1 = Math.Pow(1000, -3);
                    break;
                case "ft":         // foot
                    f1 = Math.Pow(3.28084, -3);
                    break;
                case "in":         // inch
                    f1 = Math.Pow(39.37008, -3);
                    break;
                case "yd":         // yard
                    f1 = Math.Pow(1.09361, -3);
                    break;
            }

            // convert volume unit to liter
            double f2 = 1.0;
            switch (volUnit)
            {
                case "m³":         // cubic meter
                    f2 = 1.0;
                    break;
                case "l":          // liter
                    // Despite the heading, the base here is cubic meters: 1 m^3 is 10^3 l.
                    f2 = Math.Pow(10, 3);
                    break;
                case "hl":         // hectoliter
                    // 1 m^3 is 10 hl.
                    f2 = Math.Pow(10, 1);
                    break;
                case "ft³":        // cubic foot
                    f2 = Math.Pow(3.28084, 3);
                    break;
                case "in³":        // inch
                    f2 = Math.Pow(39.37008, 3);
                    break;
                case "gal":        // gallon
                    f2 = 264.173;
                    break;
                case "yd³":        // yard
                    f2 = Math.Pow(1.09361, 3);
                    break;
                case "barrel":     // barrels
                    f2 = 6.28982;
                    break;
            }

            return f1 * f2;
        }

        /// <summary>
        /// Gets the data of a tank end structure from device variables.
        /// </summary>
        /// <param name="selection">The selection string: Upper or Lower</param>
        /// <param name="variables">The device variables.</param>
        /// <returns></returns>
        public static TankEnd GetTankEndFromVariables(string selection, InstanceVariables variables)
        {
            TankEnd tankEnd = null;

            // The end-series code chooses the cap type. A code outside 0 to 7 leaves tankEnd null,
            // and that null is returned.
            int optTankEnd = variables.GetVariable("LinAssist_" + selection + "EndSeries").ValueInt;
            if (optTankEnd == 0)    // cap type Kloepper
            {
                tankEnd = new TankEndKloepper();
            }
            // Codes 2 and 3 both map to the same DIN 6608 end class.
            if ((optTankEnd == 2) || (optTankEnd == 3))   // cap type DIN 6608
            {
                tankEnd = new TankEndDin6608((TankEnd.CapType)optTankEnd);
            }
            if (optTankEnd == 5)    // cap type flat bottom
            {
                tankEnd = new TankEndFlat();
            }
            if (optTankEnd == 7)    // cone shape end
            {
                tankEnd = new TankEndCone();
                ((TankEndCone)tankEnd).EndDia = variables.GetVariable("LinAssist_" + selection + "ConeD").ValueDbl;
                ((TankEndCone)tankEnd).Height = variables.GetVariable("LinAssist_" + selection + "SphereConeL").ValueDbl;
            }
            if (optTankEnd == 1)    // cap type Korbogen
            {
                tankEnd = new TankEndKorbbogen();
            }
            if (optTankEnd == 4)    // cap type sphere
            {
                tankEnd = new TankEndSpheric();
                ((TankEndSpheric)tankEnd).Height = variables.GetVariable("LinAssist_" + selection + "SphereConeL").ValueDbl;
                ((TankEndSpheric)tankEnd).InnerDia = variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl;
            }
            if (optTankEnd == 6)    // cap type slope end (sloped panel edge)
            {
                tankEnd = new TankEndSlope();
                ((TankEndSlope)tankEnd).Height = variables.GetVariable("LinAssist_" + selection + "SphereConeL").ValueDbl;
                ((TankEndSlope)tankEnd).InnerDia = variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl;
            }
            // This runs after the type-specific block, so any rounded end (Kloepper, DIN 6608,
            // Korbbogen) gets its wall thickness, flange height and shared inner diameter here.
            if (tankEnd is TankEndRounded)
            {
                ((TankEndRounded)tankEnd).WallThk = variables.GetVariable("LinAssist_" + selection + "EndWallThk").ValueDbl;
                ((TankEndRounded)tankEnd).H1 = variables.GetVariable("LinAssist_" + selection + "FlangeHeightH1").ValueDbl;
                ((TankEndRounded)tankEnd).InnerDia = variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl;
            }
            return tankEnd;
        }

        /// <summary>
        /// Gets the correct tank geometry data from the device variables.
        /// </summary>
        /// <param name="instData">The device variables.</param>
        /// <param name="withAdjustment">If set to <c>true</c> the adjustment data are read from the devices tank geometry variables.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public static TankDefinitionBase GetTankFromVariables(InstanceVariables instData, bool withAdjustment, DtmContext context)
        {
            TankDefinitionBase tank = null;

            int optVesselType = instData.GetVariable("LinAssist_VesselType").ValueInt;

            UnitList unit = new UnitList(context.TypeData.UnitTableSelection);

            String strUnit = unit.Unit(instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt);

            // standing cylindrical tank
            if (optVesselType == 1)     // CylSt
            {
                tank = new TankDefinitionSt
                {
                    Unit = strUnit,
                    OptionHeight = instData.GetVariable("LinAssist_OptVesselSize").ValueInt,
                    TotalHeight = instData.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl,
                    CentralHeight = instData.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl,
                    InnerDia = instData.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl,
                    bottom = TankDefinitionBase.GetTankEndFromVariables("Lower", instData),
                    top = TankDefinitionBase.GetTankEndFromVariables("Upper", instData),
                    AbglHe_0 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH2").ValueDbl) : 0,
                    AbglHe_100 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH1").ValueDbl) : 0,
                };
            }

            // lying cylindrical tank
            if (optVesselType == 2)     // CylLy
            {
                tank = new TankDefinitionLy
                {
                    Unit = strUnit,
                    CentralHeight = instData.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl,
                    InnerDia = instData.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl,
                    bottom = TankDefinitionBase.GetTankEndFromVariables("Lower", instData),
                    top = TankDefinitionBase.GetTankEndFromVariables("Upper", instData),
                    AbglHe_0 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH2").ValueDbl) : 0,
                    AbglHe_100 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH1").ValueDbl) : 0,
                    Angle = instData.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl,
                    HorizontalSensorPosition = instData.GetVariable("LinAssist_SocketPosition").ValueDbl,
                    PhysicalSocketHeight = instData.GetVariable("LinAssist_SocketLength").ValueDbl,
                    HorizontalSensorPositionValid = true
                };
            }

            // sphere tank
            if (optVesselType == 3)     // Sphere
            {
                tank = new TankDefinitionSphere
                {
                    Unit = strUnit,
                    InnerDia = instData.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl,
                    AbglHe_0 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH2").ValueDbl) : 0,
                    AbglHe_100 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH1").ValueDbl) : 0,
                };
                
            }

            if (optVesselType == 4)
            {
                TankDefinitionSegment t = new TankDefinitionSegment();

                t.Unit = strUnit;
                int defaultUnitCode = 49;   // millimeter
                int hartUnit = unit.GetHartUnit(instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt);
                // With the PB unit table, the device unit value is already the code that
                // ConvertUnit expects, and millimeter uses code 1013 instead of HART 49.
                if (context.TypeData.UnitTableSelection == "PB")
                {
                    defaultUnitCode = 1013; // millimeter
                    hartUnit = instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt;
                }
                string strSerializedTank = instData.GetVariable("LinAssist_Segments").ValueStr;
                // An empty segment string is replaced by a default box / pyramid / box stack,
                // given in millimeters and converted to the vessel unit. The default is written
                // back to the device variable so it persists.
                if (strSerializedTank == "")
                {
                    t.Items.Add(new TankSegmentBox(unit.ConvertUnit(300, defaultUnitCode, hartUnit), unit.ConvertUnit(1000, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit)));
                    t.Items.Add(new TankSegmentPyramid(unit.ConvertUnit(500, defaultUnitCode, hartUnit), unit.ConvertUnit(1000, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit)));
                    t.Items.Add(new TankSegmentBox(unit.ConvertUnit(300, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit)));
                    instData.GetVariable("LinAssist_Segments").ValueStr = GenericSerialization.SerializeObjectToString(t);
                }
                else
                {
                    TankDefinitionSegment vt = null;
                    try
                    {
                        // Deserialization is tried first as the base type and then as the segment
                        // type. Any exception is swallowed, so an unreadable string falls back to
                        // the default stack below and overwrites the stored string.
                        vt = GenericSerialization.DeSerializeObjectFromString(strSerializedTank, typeof(LinCurveDefinition)) as TankDefinitionSegment;
                        if (vt == null)
                            vt = GenericSerialization.DeSerializeObjectFromString(strSerializedTank, typeof(TankDefinitionSegment)) as TankDefinitionSegment;
                    }
                    catch
                    {
                    }
                    if (vt == null)
                    {
                        t.Items.Add(new TankSegmentBox(unit.ConvertUnit(300, defaultUnitCode, hartUnit), unit.ConvertUnit(1000, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit)));
                        t.Items.Add(new TankSegmentPyramid(unit.ConvertUnit(500, defaultUnitCode, hartUnit), unit.ConvertUnit(1000, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit)));
                        t.Items.Add(new TankSegmentBox(unit.ConvertUnit(300, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit), unit.ConvertUnit(400, defaultUnitCode, hartUnit)));
                        instData.GetVariable("LinAssist_Segments").ValueStr = GenericSerialization.SerializeObjectToString(t);
                    }
                    else
                    {
                        t.Items = vt.Items;
                    }
                }

                // The segments must be in place before Initialize, and the adjustment is set only
                // afterwards.
                t.Initialize();
                t.AbglHe_0 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH2").ValueDbl) : 0;
                t.AbglHe_100 = withAdjustment ? (instData.GetVariable("LinAssist_FadingOutH1").ValueDbl) : 0;
                tank = t;
            }
            

            return tank;
}

        /// <summary>
        /// Gets the tank end data from device.
        /// </summary>
        /// <param name="selection">The selection string Upper or Lower</param>
        /// <param name="variables">The variables.</param>
        /// <param name="tankEnd">The tank end.</param>
        public static void GetVariablesFromTankEnd(string selection, InstanceVariables variables, TankEnd tankEnd)
        {
            // The end-series codes are the CapType values (see GetTankEndFromVariables).
            variables.GetVariable("LinAssist_" + selection + "EndSeries").ValueInt = (int)tankEnd.Bodentyp;
            if (tankEnd.Bodentyp == TankEnd.CapType.Dkloepper || tankEnd.Bodentyp == TankEnd.CapType.D6608 ||
                tankEnd.Bodentyp == TankEnd.CapType.D6618 || tankEnd.Bodentyp == TankEnd.CapType.Dkorb)
            {
                variables.GetVariable("LinAssist_" + selection + "EndWallThk").ValueDbl = ((TankEndRounded)tankEnd).WallThk;
                variables.GetVariable("LinAssist_" + selection + "FlangeHeightH1").ValueDbl = ((TankEndRounded)tankEnd).H1;
            }

            if (tankEnd.Bodentyp == TankEnd.CapType.Dkegel)
            {
                variables.GetVariable("LinAssist_" + selection + "ConeD").ValueDbl = ((TankEndCone)tankEnd).EndDia;
                variables.GetVariable("LinAssist_" + selection + "SphereConeL").ValueDbl = ((TankEndCone)tankEnd).Height;
            }

            if (tankEnd.Bodentyp == TankEnd.CapType.Dkugel)
            {
                variables.GetVariable("LinAssist_" + selection + "SphereConeL").ValueDbl = ((TankEndSpheric)tankEnd).Height;
                // Spherical and slope ends also overwrite the shared vessel inner diameter.
                variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = ((TankEndSpheric)tankEnd).InnerDia;
            }
            if (tankEnd.Bodentyp == TankEnd.CapType.DSchraeg)
            {

                variables.GetVariable("LinAssist_" + selection + "SphereConeL").ValueDbl = ((TankEndSlope)tankEnd).Height;
                variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = ((TankEndSlope)tankEnd).InnerDia;
            }
        }

        /// <summary>
        /// Gets the tank geometry from the device.
        /// </summary>
        /// <param name="instData">The device variables.</param>
        /// <param name="context">The context.</param>
        /// <param name="blockNo">The block no of the sensor block (instance id).</param>
        /// <param name="tankData">The tank geometry data.</param>
        public static void GetVariablesFromTank(InstanceVariables instData, DtmContext context, int blockNo, TankDefinitionBase tankData)
        {
            UnitList unit = new UnitList(context.TypeData.UnitTableSelection);
            if (tankData != null)
            {
                if (tankData.TankType == TankDefinitionBase.TankTypes.TankCylSt)
                {
                    TankDefinitionSt tank = (TankDefinitionSt)tankData;
                    instData.GetVariable("LinAssist_VesselType").ValueInt = 1;
                    instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt = unit.UnitNo(tank.Unit);
                    instData.GetVariable("LinAssist_OptVesselSize").ValueInt = tank.OptionHeight;
                    instData.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl = tank.TotalHeight;
                    instData.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl = tank.CentralHeight;
                    instData.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = tank.InnerDia;
                    TankDefinitionBase.GetVariablesFromTankEnd("Lower", instData, tank.bottom);
                    TankDefinitionBase.GetVariablesFromTankEnd("Upper", instData, tank.top);
                }
                if (tankData.TankType == TankDefinitionBase.TankTypes.TankCylLy)
                {
                    TankDefinitionLy tank = (TankDefinitionLy)tankData;
                    instData.GetVariable("LinAssist_VesselType").ValueInt = 2;
                    instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt = unit.UnitNo(tank.Unit);
                    instData.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl = tank.CentralHeight;
                    instData.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = tank.InnerDia;
                    instData.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl = tank.Angle;
                    instData.GetVariable("LinAssist_SocketPosition").ValueDbl = tank.HorizontalSensorPosition;
                    instData.GetVariable("LinAssist_SocketLength").ValueDbl = tank.PhysicalSocketHeight;
                    TankDefinitionBase.GetVariablesFromTankEnd("Lower", instData, tank.bottom);
                    TankDefinitionBase.GetVariablesFromTankEnd("Upper", instData, tank.top);
                }
                if (tankData.TankType == TankDefinitionBase.TankTypes.TankSphere)
                {
                    TankDefinitionSphere tank = (TankDefinitionSphere)tankData;
                    instData.GetVariable("LinAssist_VesselType").ValueInt = 3;
                    instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt = unit.UnitNo(tank.Unit);
                    instData.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = tank.InnerDia;
                }
                if (tankData.TankType == TankDefinitionBase.TankTypes.TankUserDef)
                {
                    TankDefinitionSegment t = (TankDefinitionSegment)tankData;
                    instData.GetVariable("LinAssist_VesselType").ValueInt = 4;
                    // Initialize runs before serializing so that the stored segment string
                    // reflects the current state.
                    t.Initialize();
                    instData.GetVariable("LinAssist_VesselTypeUnit").ValueInt = unit.UnitNo(t.Unit);
                    instData.GetVariable("LinAssist_Segments").ValueStr = t.Serialize();
                }
            }
        }

        /// <summary>
        /// Gets the tank end dto.
        /// </summary>
        /// <param name="te">The tank end.</param>
        /// <returns></returns>
        public static TankEndDto GetTankEnd(TankEnd te)
        {
            if (te is TankEndRounded)
                return new TankEndDto
                {
                    capType = te.Bodentyp,
                    height = ((TankEndRounded)te).Height,
                    wallThk = ((TankEndRounded)te).WallThk,
                    innerDia = ((TankEndRounded)te).InnerDia,
                    h1 = ((TankEndRounded)te).H1,
                };

            if (te is TankEndCone)
                return new TankEndDto
                {
                    capType = te.Bodentyp,
                    height = ((TankEndCone)te).Height,
                    endDia = ((TankEndCone)te).EndDia,
                    innerDia = ((TankEndCone)te).InnerDia,
                };

            if (te is TankEndFlat)
                return new TankEndDto { capType = te.Bodentyp };

            if (te is TankEndSlope)
                return new TankEndDto
                {
                    capType = te.Bodentyp,
                    height = ((TankEndSlope)te).Height,
                    innerDia = ((TankEndSlope)te).InnerDia,
                };

            if (te is TankEndSpheric)
                return new TankEndDto
                {
                    capType = te.Bodentyp,
                    height = ((TankEndSpheric)te).Height,
                    r = ((TankEndSpheric)te).R,
                    innerDia = ((TankEndSpheric)te).InnerDia,
                };
            return null;
        }
        #endregion Tank GUI stuf
    }

    /// <summary>
    /// Helper class for validation error representation.
    /// </summary>
    public class ErrorMessage
    {
        #region Variables and Properties
        private string valueId;
        private string messageText;

        /// <summary>
        /// Identification for which value the error message is meant
        /// </summary>
        public string ValueId
        {
            get { return valueId; }
            set { valueId = value; }
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string MessageText
        {
            get { return messageText; }
            set { messageText = value; }
        }
        #endregion Variables and Properties

        #region Constructors
        /// <summary>
        /// Empty constructor
        /// </summary>
        public ErrorMessage()
        {
            valueId = string.Empty;
            messageText = string.Empty;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="valueId"></param>
        /// <param name="messageText"></param>
        public ErrorMessage(string valueId, string messageText)
        {
            this.valueId = valueId;
            this.messageText = messageText;
        }
        #endregion Constructors

    }

    /// <summary>
    /// Flat transport form of every tank kind. Each subclass reads and writes only its own fields,
    /// and the rest stay at their defaults.
    /// </summary>
    public class TankDefinitionDto
    {
        public TankDefinitionBase.TankTypes tankType;
        public string unit = "";
        public double hTotal;
        public double wTotal;
        public double abglHe_0;
        public double abglHe_100;
        public double abglHeGrayed_0;
        public double abglHeGrayed_100;
        public double volTotal;
        public double vol_0;
        public double vol_100;
        public bool isAdjustmentRelativeLinCurve;
        public double innerDia;
        public double wallThk;
        public double centralHeight;
        public double totalHeight;
        public int optionHeight;
        public double angle;
        public double horizontalSensorPosition;
        public bool horizontalSensorPositionValid;
        public double physicalSocketHeight;
        public double flowLinFormulaFactorK;
        public double flowLinFormulaExponentExp;
        public double flowLinFormulaMinFlowHeight;
        public int flowLinFormulaFlowUnit;
        public int flowIscoFlumeTypeList;
        public string flowIscoFormula = "";
        public int flowIscoFlowUnit;
        public double flowIscoMinHeight;
        public double flowMcertSlope;
        public double flowMcertApproachWidth;
        public double flowMcertThroatWidth;
        public double flowMcertHumpHeight;
        public double flowMcertThroatLength;
        public double flowMcertNotchAngle;
        public double flowMcertCrestWidth;
        public double flowMcertCrestHeight;
        public double flowMcertCrestLength;
        public int flowMcertFlumeType;
        public double flowMcertMinHeight;
        public TankEndDto bottom = new TankEndDto();
        public TankEndDto top = new TankEndDto();
        public TankDefinitionSegmentDto[] segments = new TankDefinitionSegmentDto[0];
    }

    public class TankDefinitionSegmentDto
    {
        public enum TankSegmentType
        {
            box,
            pyramid,
            cylinder,
            cone
        }

        public TankDefinitionSegmentDto.TankSegmentType shape;
        public string name = "";
        public double height;
        public double xWidth;
        public double yWidth;
        public double xWidthTop;
        public double yWidthTop;
        public double xWidthBottom;
        public double yWidthBottom;
        public double diameter;
        public double diameterTop;
        public double diameterBottom;
    }

    public class TankEndDto
    {
        public TankEnd.CapType capType;
        public double height;
        public double innerDia;
        public double h1;
        public double wallThk;
        public double endDia;
        public double r;
    }

    /// <summary>
    /// Tank definition for using a free open channel formula or a dischraege formula.
    /// </summary>
    public class TankDefinitionFormula : TankDefinitionBase
    {
        #region Variables
        /// <summary>
        /// The m3 per d to m3 per h stream factor for formula based flow measurements
        /// </summary>
        private double flowLinFormulaFactorK;

        /// <summary>
        /// The exponent for dischrage formulas based flow measurements.
        /// </summary>
        private double flowLinFormulaExponentExp;

        /// <summary>
        /// The minimum filling height where flow measurement could operate.
        /// </summary>
        private double flowLinFormulaMinFlowHeight;

        /// <summary>
        /// The unit code of the free open channel flow diagram.
        /// </summary>
        private int flowLinFormulaFlowUnit;
        #endregion Variables


        /// <summary>
        /// Constructor
        /// </summary>
        public TankDefinitionFormula()
            : base()
        {
            tankType = TankDefinitionBase.TankTypes.TankFormula;
        }

        #region public properties

        /// <summary>
        /// Gets or sets the flow formula, stream factor flow lin factor.
        /// </summary>
        /// <value>
        /// The flow lin formula factor k.
        /// </value>
        [XmlAttribute]
        public double FlowLinFormulaFactorK
        {
            get { return flowLinFormulaFactorK; }
            set { flowLinFormulaFactorK = value; }
        }

        /// <summary>
        /// Gets or sets the exponent which is used for dischrage formulas.
        /// </summary>
        /// <value>
        /// The flow lin formula exponent exp.
        /// </value>
        [XmlAttribute]
        public double FlowLinFormulaExponentExp
        {
            get { return flowLinFormulaExponentExp; }
            set { flowLinFormulaExponentExp = value; }
        }

        /// <summary>
        /// Gets or sets the minimum height where a flow measurement can be performed successfuly.
        /// </summary>
        /// <value>
        /// The minimum height of the flow.
        /// </value>
        [XmlAttribute]
        public double FlowLinFormulaMinFlowHeight
        {
            get { return flowLinFormulaMinFlowHeight; }
            set { flowLinFormulaMinFlowHeight = value; }
        }

        /// <summary>
        /// Gets the flow flume linearization table unit code.
        /// </summary>
        /// <value>
        /// The flow lin formula flow unit.
        /// </value>
        [XmlAttribute]
        public int FlowLinFormulaFlowUnit
        {
            get
            {
                return flowLinFormulaFlowUnit;
            }
            set
            {
                flowLinFormulaFlowUnit = value;
            }
        }
        #endregion public properties

        #region Dto methods

        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            dto.flowLinFormulaFactorK = flowLinFormulaFactorK;
            dto.flowLinFormulaExponentExp = flowLinFormulaExponentExp;
            dto.flowLinFormulaMinFlowHeight = flowLinFormulaMinFlowHeight;
            dto.flowLinFormulaFlowUnit = flowLinFormulaFlowUnit;
        }

        /// <summary>
        /// Add the HART flume flow specific data from the transportable dto.
        /// </summary>
        /// <param name="dto"></param>
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {
            flowLinFormulaFactorK = dto.flowLinFormulaFactorK;
            flowLinFormulaExponentExp = dto.flowLinFormulaExponentExp;
            flowLinFormulaMinFlowHeight = dto.flowLinFormulaMinFlowHeight;
            flowLinFormulaFlowUnit = dto.flowLinFormulaFlowUnit;
        }
        #endregion Dto methods

        /// <summary>
        /// Initializes tank.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Calculates the tank part for this class: the pass points of Q = K * h^Exp.
        /// </summary>
        /// <returns> flag true on success</returns>
        public override bool Calculate()
        {
            return CalculatePowerCurve(flowLinFormulaExponentExp);
        }

        /// <summary>
        /// Validates the parameter of a specific tank: factor and exponent above 0.
        /// </summary>
        /// <returns> flag true on success</returns>
        public override bool Validate()
        {
            valid = flowLinFormulaFactorK > 0 && flowLinFormulaExponentExp > 0;
            return valid;
        }

        /// <summary>
        /// Save tank with new std unit.
        /// </summary>
        /// <param name="dFactor"></param>
        public override void ChangeValues(double dFactor)
        {
        }
    }
}

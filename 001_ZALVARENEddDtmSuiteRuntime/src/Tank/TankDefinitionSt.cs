/*
 * Models a standing cylinder with a bottom and a top TankEnd and produces its level-to-volume
 * curve. Initialize passes the diameter to both ends, lets them work out their heights, and then
 * derives either the central height from the total height or the total height from the central
 * height, depending on optionHeight. Calculate runs Initialize again and integrates the end
 * volumes numerically in 6000 slices each. It adds the cylindrical middle in between and scales
 * the collected points into percentages in xp/yp. The byte-record methods write the cylinder
 * fields followed by each end's own record, and they read that layout back.
 */
using System;

using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    /// <summary>
    /// Beschreibt einen stehenden zylindrischen Behälter mit seiner Geometrie in Höhe/Breite
    /// sowie Boden und Deckel.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(TankEndCone))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndDin6608))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndFlat))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndKloepper))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndKorbbogen))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndRounded))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndSlope))]
    [System.Xml.Serialization.XmlInclude(typeof(TankEndSpheric))]
    public class TankDefinitionSt : TankDefinitionBase
    {
        double innerDia;
        double wallThk;

        // Options for the height of the cylinder.
        // 0 : use totalheight for the calculation.
        // 1 : use the central height part for the calculation.
        int optionHeight;

        /// <summary>
        /// This flag makes Validate skip its height checks while it is false. Initialize keeps it
        /// false for the first Validate call, because the end heights those checks depend on are
        /// only set when the ends are initialized afterwards.
        /// </summary>
        bool validationTotalHeight;

        /// <summary>
        /// These heights are kept consistent by Initialize, which is driven by optionHeight: the
        /// derived one is overwritten on every call.
        /// </summary>
        double totalHeight;
        /// <summary>
        /// The height of the central part (without bottom and top).
        /// </summary>
        double centralHeight;

        /// <summary>
        /// End definition for the bottom
        /// </summary>
        public TankEnd bottom;

        /// <summary>
        /// End definition for the top
        /// </summary>
        public TankEnd top;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankDefinitionSt()
        {
            // The defaults use optionHeight 0, so the central height of 1000 is replaced on the
            // first Initialize by 1100 minus the heights of the two Klöpper ends.
            innerDia = 1000;
            centralHeight = 1000;
            tankType = TankTypes.TankCylSt; 
            bottom = new TankEndKloepper();
            top = new TankEndKloepper();

            totalHeight = 1100.0;
            optionHeight = 0;
        }

        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            dto.innerDia = innerDia;
            dto.wallThk = wallThk;
            dto.centralHeight = centralHeight;
            dto.totalHeight = totalHeight;
            dto.optionHeight = optionHeight;

            // The ends go through GetTankEnd and SetTankEnd, so SetSpecificDtoValues puts new end
            // objects in place of the current ones.
            dto.bottom = GetTankEnd(bottom);
            dto.top = GetTankEnd(top);
        }
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {
            innerDia = dto.innerDia;

            wallThk = dto.wallThk;
            centralHeight = dto.centralHeight;
            totalHeight = dto.totalHeight;
            optionHeight = dto.optionHeight;

            bottom = SetTankEnd(dto.bottom);
            top = SetTankEnd(dto.top);
        }

        /// <summary>
        /// Innendurchmesser in mm. Dürfen nicht 0 sein !
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double InnerDia
        {
            get { return innerDia; }
            set { innerDia = value; }
        }

        /// <summary>
        /// Wandstärke in mm.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double WallThk
        {
            get { return wallThk; }
            set { wallThk = value; }
        }

        /// <summary>
        /// Die Höhe des Zylindermittelteils in mm. 
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double CentralHeight
        {
            get { return centralHeight; }
            set { centralHeight = value; }
        }

        /// <summary>
        /// Gesamthöhe des Zylinders (incl. Boden und Deckel) in mm.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double TotalHeight
        {
            get { return totalHeight; }
            set { totalHeight = value; }
        }

        /// <summary>
        /// 0 = Nutze Gesamthohe,
        /// 1 = Nutze Mittelteil für die Berechnung
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int OptionHeight
        {
            get { return optionHeight; }
            set { optionHeight = value; }
        }

        public override void Initialize()
        {
            // First pass: only the basic fields are checked, because the ends are not initialized
            // yet.
            validationTotalHeight = false;
            if (Validate())
            {
                valid = true;
                // Each end needs the diameter before its Initialize runs, because rounded ends
                // work out their radii and height from it.
                bottom.InnerDia = innerDia;
                bottom.Initialize();
                top.InnerDia = innerDia;
                top.Initialize();
                if (optionHeight == 0)
                {
                    // Height optimazation
                    hTotal = totalHeight;
                    // Example with D = 1000, wall thickness 0 and H1 0 for both Klöpper ends. Then
                    // r1 = 1000, r2 = 100, m2 = 400 and m1 = √650000 ≈ 806.2, so each end is about
                    // 193.8 mm high and the central height is 1100 − 387.6 ≈ 712.4.
                    centralHeight = totalHeight - top.Height - bottom.Height;
                }
                else
                {
                    // Volume Optimization
                    hTotal = top.Height + centralHeight + bottom.Height;
                    totalHeight = hTotal;
                }

                wTotal = innerDia;
            }
            else
            {
                valid = false;
            }
            // Second pass, now with the height checks. Its result replaces valid, so valid as seen
            // afterwards comes from this call.
            validationTotalHeight = true;
            Validate();
        }

        /// <summary>
        /// Berechnung der Volumen.
        /// </summary>
        /// <returns>true wenn ok</returns>
        public override bool Calculate()
        {
            // Calling Initialize first makes sure the end heights and centralHeight match the
            // current fields before any integration.
            Initialize();
            // NP is the number of slices per end. With 15 curve points per end, a point is
            // recorded every 6000 / 15 = 400 slices.
            int NP = 6000;
            int nsteps_bottom, nsteps_top;
            double volbottom = 0.0;
            double voltop = 0.0;
            double volmiddle = 0.0;
            double j, x, dx;
            int ipoints = 0;

            // An end adds curve points only when it is not flat and reaches past its offset.
            // Otherwise the measuring range starts or ends inside the cylinder, and that end gets
            // 0 steps.
            if (bottom.Bodentyp != TankEnd.CapType.Dflach && bottom.Height > abglHe_0)
            {
                if (top.Bodentyp != TankEnd.CapType.Dflach && top.Height - abglHe_100 > 0.0)
                {
                    nsteps_bottom = 15;
                    nsteps_top = 15;
                }
                else
                {
                    nsteps_bottom = 15;
                    nsteps_top = 0;
                }
            }
            else if (top.Bodentyp != TankEnd.CapType.Dflach && top.Height - abglHe_100 > 0.0)
            {
                nsteps_bottom = 0;
                nsteps_top = 15;
            }
            else
            {
                nsteps_bottom = 0;
                nsteps_top = 0;
            }

            // totHeight is the measurable span between the offsets, and hges is the full inner
            // height.
            double totHeight = bottom.Height + centralHeight + top.Height - abglHe_0 - abglHe_100;
            double hges = bottom.Height + centralHeight + top.Height;

            // Punkt 0
            xp[0] = 0.0;
            yp[0] = 0.0;
            // Point 0 stays at (0, 0) and is left out of the percentage scaling further down.
            ipoints = 1;
            volmiddle = 0.0;

            // Boden und Deckel sind Dichtflächen, leerer Tank
            if (nsteps_bottom == 0 && nsteps_top == 0)
            {
                yp[1] = 100.0;
                xp[1] = 100.0;
                vol_0 = 0.0;
                vol_100 = innerDia * innerDia / 4 * Math.PI * totHeight;

                np = 2;
                return (vol_100 > 0.0);
            }

            if (nsteps_bottom != 0)
            {
                double nsteps_bottomDouble = NP / (double) nsteps_bottom;

                // Bodenvolumen + Stützstellen
                if (totHeight < bottom.Height - abglHe_0)
                    dx = totHeight / NP;
                else
                    dx = (bottom.Height - abglHe_0) / NP;
                // x is the upper edge of each slice, and the radius is taken at the slice midpoint
                // x − dx/2, which makes each step a midpoint-rule slice of area·dx.
                x = abglHe_0 + dx;
                for (int k = 1; k <= NP; k++)
                {
                    double area;
                    // For a sloped bottom, GetRadius always returns 0, so the slice area comes
                    // from GetArea of the height x itself.
                    if (bottom.Bodentyp == TankEnd.CapType.DSchraeg && (x < bottom.Height))
                    {
                        area = bottom.GetArea(0.0, x);
                    }
                    else
                    {
                        // End radii are measured from the joint with the cylinder outward, so the
                        // distance from the cylinder is bottom.Height − midpoint.
                        double r = bottom.GetRadius(bottom.Height - (x - dx / 2.0));
                        area = bottom.GetArea(r, 2 * r + 1);
                    }
                    volbottom += (area * dx);
                    // With 15 steps this is k % 400, which records points at k = 400, 800, … 6000.
                    // Each point stores the height above abglHe_0 and the volume collected so far,
                    // not yet as percentages.
                    if (k % nsteps_bottomDouble == 0)
                    {
                        xp[ipoints] = x - abglHe_0;
                        yp[ipoints] = volbottom;
                        ipoints++;
                    }

                    x = x + dx;
                }
            }


            // Mittelteil
            if (centralHeight > 0.0 && (hges - abglHe_100) > bottom.Height && (hges - abglHe_0) > top.Height)
            {
                double X = centralHeight;

                if (nsteps_bottom == 0)
                {
                    // When the bottom adds no points, abglHe_0 lies above the bottom end, so the
                    // part of the cylinder below the offset is removed. X is then also the height
                    // above abglHe_0.
                    X -= (abglHe_0 - bottom.Height);
                    xp[ipoints] = X;
                }

                if (nsteps_top == 0)
                {
                    // When the top adds no points, the part of the cylinder above the upper offset
                    // is removed, and the point sits at the top of the bottom end plus X, measured
                    // from abglHe_0.
                    X -= (abglHe_100 - top.Height);
                    xp[ipoints] = bottom.Height + X - abglHe_0;
                }

                if (nsteps_bottom > 0 && nsteps_top > 0)
                {
                    // When both ends add points, the whole central part counts. In the example
                    // above with abglHe_0 = 0, the point lies at 193.8 + 712.4 = 906.2.
                    X = centralHeight;
                    xp[ipoints] = bottom.Height + X - abglHe_0;
                }

                // Cylinder volume π·D²/4·X, added to the bottom volume so that the curve is
                // cumulative.
                volmiddle = innerDia * innerDia / 4 * Math.PI * X;

                yp[ipoints] = volbottom + volmiddle;

                ipoints++;
            }
            else
                volmiddle = 0;

            // Deckelvolumen, Stützstellen, wenn der Deckel nicht gleich 0 ist.	
            voltop = 0.0;
            if (nsteps_top != 0)
            {
                double nsteps_topDouble = NP / (double) nsteps_top;

                // When the top end's part is taller than the measurable span, the integration
                // starts at abglHe_0. Otherwise it starts at the joint between the cylinder and
                // the top.
                if (top.Height - abglHe_100 > totHeight)
                {
                    dx = totHeight / NP;
                    x = abglHe_0 + dx;
                }
                else
                {
                    dx = (top.Height - abglHe_100) / NP;
                    x = bottom.Height + centralHeight + dx;
                }

                for (int k = 1; k <= NP; k++)
                {
                    double area;
                    // For the top, the distance from the joint is the slice midpoint minus the
                    // height of the bottom end and the cylinder.
                    double r = top.GetRadius(x - dx / 2.0 - (bottom.Height + centralHeight));
                    area = top.GetArea(r, 2 * r + 1);

                    voltop = voltop + area * dx;
                    if (k % nsteps_topDouble == 0)
                    {
                        xp[ipoints] = x - abglHe_0;
                        yp[ipoints] = voltop + volmiddle + volbottom;
                        ipoints++;
                    }

                    x = x + dx;
                }
            }


            // vol_0 is 0 because each volume above is counted from abglHe_0, and vol_100 is the
            // total over the range.
            j = volbottom + volmiddle + voltop;
            vol_0 = 0.0;
            vol_100 = j;

            // At most 1 + 15 + 1 + 15 = 32 points are written.
            np = ipoints;

            if (j > 0)
            {
                // Each point after the first is changed into percentages of the total volume and
                // of totHeight.
                for (int i = 1; i <= (ipoints - 1); i++)
                {
                    yp[i] = yp[i] / j * 100;
                    xp[i] = xp[i] / totHeight * 100;
                }

                // The last point is set to exactly 100/100 so that rounding in the sums cannot
                // leave it short.
                xp[ipoints - 1] = 100.0;
                yp[ipoints - 1] = 100.0;
            }

            return true;
        }

        /// <summary>
        /// Ob die Definition gültig ist.
        /// </summary>
        /// <returns>true wenn gültig</returns>
        public override bool Validate()
        {
            bool bOk = true;
            // Each call starts a fresh list, so the result lists only the errors of this call.
            validationResult.Clear();
            if (InnerDia <= 0)
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("InnerDia", "Welsalio_sId_151013_103202"));
            }
            if (abglHe_100 < 0.0)
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("AbglHe_100", "Welsalio_sId_151013_105158"));
            }
            if (abglHe_0 < 0.0)
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("AbglHe_0", "Welsalio_sId_151013_105158"));
            }
            if (optionHeight == 0)
            {
                if (totalHeight <= 0)
                {
                    bOk = false;
                    validationResult.Add(new ErrorMessage("TotalHeight", "Welsalio_sId_151013_154942"));
                }
                if (validationTotalHeight)
                {
                    // In this case we need to calculate the central height first.
                    centralHeight = totalHeight - top.Height - bottom.Height;
                    if ((totalHeight - top.Height - bottom.Height) <= 0)
                    {
                        bOk = false;
                        validationResult.Add(new ErrorMessage("TotalHeight", "Welsalio_sId_151013_154942"));
                    }
                    // Both offset checks use the same test, so too large an offset adds an error
                    // for AbglHe_100 and one for AbglHe_0.
                    if (((centralHeight - abglHe_100 - abglHe_0) <= 0))
                    {
                        bOk = false;
                        validationResult.Add(new ErrorMessage("AbglHe_100", "Welsalio_sId_151013_105158"));
                    }
                    if (((centralHeight - abglHe_100 - abglHe_0) <= 0))
                    {
                        bOk = false;
                        validationResult.Add(new ErrorMessage("AbglHe_0", "Welsalio_sId_151013_105158"));
                    }
                }
            }
            else
            {
                // A non-positive central height is reported under the TotalHeight field.
                if (centralHeight <= 0)
                {
                    bOk = false;
                    validationResult.Add(new ErrorMessage("TotalHeight", "FentaTia_sId_180918_095835"));
                }
                if (((centralHeight - abglHe_100 - abglHe_0) <= 0))
                {
                    bOk = false;
                    validationResult.Add(new ErrorMessage("AbglHe_100", "Welsalio_sId_151013_105158"));
                }
                if (((centralHeight - abglHe_100 - abglHe_0) <= 0))
                {
                    bOk = false;
                    validationResult.Add(new ErrorMessage("AbglHe_0", "Welsalio_sId_151013_105158"));
                }
            }

            // &= evaluates both calls, so both ends always add their own errors, even after an
            // earlier failure.
            bOk &= top.Validate(validationResult);
            bOk &= bottom.Validate(validationResult);

            valid = bOk;
            return bOk;
        }

        /// <summary>
        /// Alle absoluten Größen der Definition mit dem Faktor multiplizieren.
        /// </summary>
        /// <param name="dFactor">Der Faktor</param>
        public override void ChangeValues(double dFactor)
        {
            // Only the cylinder's own dimensions are scaled. The end objects and the offsets are
            // left unchanged.
            innerDia = innerDia * dFactor;
            wallThk = wallThk * dFactor;
            centralHeight = centralHeight * dFactor;
            totalHeight = totalHeight * dFactor;
        }

        public override System.Collections.Generic.List<byte> GetBytesForLinearizationDocu(DtmMethodArgument arg, float fadingOutH1, float fadingOutH2, int unitCode, float sensorPosition)
        {
            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);

            System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();

            // Layout: a type byte (2), a byte 1, the unit, the height option, and 5 floats. Then
            // come the top end and the bottom end, each written by TankEnd.StoreEnd as a type byte
            // and 4 floats. The sensor position comes last, which makes 62 bytes in all if each
            // float takes 4 bytes.
            bytes.Add(2);  // VesselType
            bytes.Add(1);
            bytes.Add((byte)unitCode);  // Unit

            bytes.Add((byte)(this.OptionHeight));  // VesselSize
            ByteArray.FloatToBytesVVO3((float)(InnerDia), bytes);
            ByteArray.FloatToBytesVVO3((float)(TotalHeight), bytes);
            ByteArray.FloatToBytesVVO3((float)(CentralHeight), bytes);
            ByteArray.FloatToBytesVVO3((float)(fadingOutH1), bytes);
            ByteArray.FloatToBytesVVO3((float)(fadingOutH2), bytes);

            // The top goes before the bottom, and the reader relies on that order when it fills
            // the Upper variables before the Lower ones.
            this.top.Store(bytes);
            this.bottom.Store(bytes);

            ByteArray.FloatToBytesVVO3((float)(sensorPosition), bytes);

            return bytes;
        }

        public static void ReadFromLinearizationDocu(DtmMethodArgument arg, byte[] bytes)
        {
            // Offset 2 means ignore type and version, those values are checked in advance
            int pos = 2;
            // Unit table

            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);

            // The variable is set to 1 even though the record carries type byte 2.
            arg.Variables.GetVariable("LinAssist_VesselType").ValueInt = 1;
            // Unit used for the data sent
            arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt = UnitList.GetUnitCodeFromHart(bytes[pos++], arg.Context.TypeData.UnitTableSelection);
            arg.Variables.GetVariable("LinAssist_OptVesselSize").ValueInt = bytes[pos++];

            arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            // The end type byte is at offset 24. The end's height, H1, wall thickness and cone
            // diameter follow in StoreEnd order, and the lower end starts at offset 41.
            arg.Variables.GetVariable("LinAssist_UpperEndSeries").ValueInt = bytes[pos];
            pos++;
            arg.Variables.GetVariable("LinAssist_UpperSphereConeL").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_UpperEndWallThk").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_UpperConeD").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_LowerEndSeries").ValueInt = bytes[pos];
            pos++;
            arg.Variables.GetVariable("LinAssist_LowerSphereConeL").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_LowerFlangeHeightH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_LowerEndWallThk").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            arg.Variables.GetVariable("LinAssist_LowerConeD").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);
            pos += 4;
            // The float at offset 58 is the sensor position written last.
            arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, pos);

            pos += 4;
            // The socket correction gets the same value as the empty distance, because the record
            // has no separate field for it.
            arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;
        }
    }
}

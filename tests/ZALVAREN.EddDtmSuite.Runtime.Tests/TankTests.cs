/*
 * Tests the tank and channel geometry classes, each of which computes a linearisation curve of Np
 * points: Xp is the level in percent of height, Yp the volume or flow in percent, and Vol_100 the
 * full volume. They also cover unit changes that convert stored sizes, and round trips through the
 * LinAssist_* variables and through a byte documentation record guarded by a hash. McERT channels
 * are compared with the FlowLinearisation reference tables. Invalid geometry must fail validation
 * and report an error under the property that caused it.
 */
using System;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class TankTests
    {
        // The LinAssist_* variables of a device data set, all empty.
        static InstanceVariables LinAssistVariables()
        {
            var set = new InstanceVariables(true);
            // 14 base names plus five per end for Upper and Lower give 24 variables. Only Segments
            // is text; it is left empty because it carries XML.
            string names = "VesselType VesselTypeUnit OptVesselSize VesselSizeInnerHeight VesselSizeCylindricalPart VesselSizeInnerDiameter "
                + "VesselSizeInclinationAngle SocketPosition SocketLength FadingOutH1 FadingOutH2 Segments EmptyDistance SocketCorrection";
            foreach (string end in new[] { "Upper", "Lower" })
                names += " " + end + "EndSeries " + end + "EndWallThk " + end + "FlangeHeightH1 " + end + "ConeD " + end + "SphereConeL";
            foreach (string name in names.Split(' '))
                set.Variables.Add(new InstanceVariable("LinAssist_" + name, name == "Segments" ? DT.Ascii : DT.Real) { ValueStr = name == "Segments" ? "" : "0" });
            return set;
        }

        /// <summary>
        /// The unit table selection decides which unit code the round trip writes: HART gives 45
        /// for metres and PB gives 1010.
        /// </summary>
        static DtmContext Context(string unitTable)
        {
            var context = new DtmContext();
            context.TypeData.UnitTableSelection = unitTable;
            return context;
        }

        [Fact]
        public void SphereIsHalfFullAtHalfHeight()
        {
            var tank = new TankDefinitionSphere { InnerDia = 2000 };
            // The && stops early, so Calculate runs only if Validate passes.
            Assert.True(tank.Validate() && tank.Calculate());
            // With 33 points, index 16 is the middle point, and a sphere is half full at half
            // height by symmetry.
            Assert.Equal(33, tank.Np);
            Assert.Equal((50.0, 50.0), (tank.Xp[16], Math.Round(tank.Yp[16], 9)));
            // Radius 1000 mm gives 4/3·π·1000³ = 4.19e9 mm³.
            Assert.Equal(4.0 / 3 * Math.PI * 1e9, tank.Vol_100, 0);
        }

        [Fact]
        public void LyingCylinderHolds19_55PercentAtAQuarterOfItsHeight()
        {
            var tank = new TankDefinitionLy { InnerDia = 1000, CentralHeight = 3000, bottom = new TankEndFlat(), top = new TankEndFlat() };
            // Calculate runs before Valid is read; Valid is the state that Calculate leaves
            // behind.
            Assert.True(tank.Calculate() && tank.Valid);
            // 33 points over 0..100 step by 100/32 = 3.125, so index 8 sits at 25%.
            Assert.Equal(25.0, tank.Xp[8], 9);
            // At a quarter of the diameter the segment angle is θ = 2·acos(0.5) = 2π/3, and (θ −
            // sin θ)/2π = (2.094 − 0.866)/6.283 = 0.1955.
            Assert.Equal(19.55, tank.Yp[8], 2);
            // Flat ends add no volume, so the full volume is the cylinder alone, checked to a
            // relative 1e-6.
            Assert.Equal(Math.PI / 4 * 1e6 * 3000, tank.Vol_100, 1e-6 * tank.Vol_100);
        }

        [Fact]
        public void StandingCylinderWithDishedEnds()
        {
            // Klöpper ends (crown radius D, knuckle 0.1 D): 193.8 mm high, 0.099 D³ each.
            var tank = new TankDefinitionSt { InnerDia = 1000, CentralHeight = 1000, OptionHeight = 1 };
            Assert.True(tank.Calculate() && tank.Valid);
            // 0.09897e9 is about 0.099·D³ for D = 1000; the cylinder adds π/4·1e6·1000 = 785.4e6,
            // so total ≈ 983.3e6.
            double head = 0.09897e9, total = Math.PI / 4 * 1e6 * 1000 + 2 * head;
            Assert.Equal(1000 + 2 * 193.774, tank.HTotal, 2);
            Assert.Equal(total, tank.Vol_100, total * 0.002);
            Assert.Equal((32, 100.0), (tank.Np, tank.Yp[31]));                     // 1 + 15 + 1 + 15 points
            // 193.774 / 1387.548 ≈ 13.97%: index 15 is the top of the bottom end.
            Assert.Equal(193.774 / tank.HTotal * 100, tank.Xp[15], 2);          // bottom end full
            // 98.97e6 / 983.3e6 ≈ 10.06% at the bottom end's top, and ≈ 89.94% once the cylinder
            // is full at index 16.
            Assert.Equal(head / total * 100, tank.Yp[15], 1);
            Assert.Equal((head + Math.PI / 4 * 1e9) / total * 100, tank.Yp[16], 1); // cylinder full
        }

        [Fact]
        public void SegmentStackOfConeUnderCylinder()
        {
            var tank = new TankDefinitionSegment();
            // The two constructors take different arguments; their order follows the classes and
            // is not shown here.
            tank.Items.Add(new TankSegmentCylinder(1000, 1000));   // top first
            tank.Items.Add(new TankSegmentCone(500, 1000, 0));
            tank.Initialize();
            // Initialize is called after the segments are added and before Calculate.
            Assert.True(tank.Calculate());
            Assert.Equal(33, tank.Np);
            // The cone holds 500/3 of the 1000 + 500/3 height units of cylinder volume.
            Assert.Equal(100.0 / 3, tank.Xp[31], 9);
            Assert.Equal(100 * (500.0 / 3) / (1000 + 500.0 / 3), tank.Yp[31], 9);
            Assert.Equal(Math.Pow(10 / 31.0, 3) * tank.Yp[31], tank.Yp[10], 9);  // cone volume grows with height³
            // π·500² times the equivalent height of 1000 + 500/3.
            Assert.Equal(Math.PI * 0.25e6 * (1000 + 500.0 / 3), tank.Vol_100, 0);
        }

        [Fact]
        public void UnitChangeScalesTheGeometry()
        {
            // A new definition counts in mm; "m" then "ft" convert the sizes.
            var sphere = new TankDefinitionSphere { InnerDia = 1000 };
            sphere.Unit = "m";
            // Setting Unit converts the stored sizes: 1000 mm becomes 1 m.
            Assert.Equal(1.0, sphere.InnerDia, 12);
            sphere.Unit = "ft";
            // The second change converts from the current unit: 1 m / 0.3048 = 3.2808 ft.
            Assert.Equal(3.280839895, sphere.InnerDia, 6);

            var stack = new TankDefinitionSegment();
            stack.Items.Add(new TankSegmentBox(300, 1000, 400));
            stack.Unit = "cm";
            var box = (TankSegmentBox)stack.Items[0];
            // Segments in a stack are converted too, dividing by 10 for mm to cm; rounding to 9
            // places absorbs floating error.
            Assert.Equal((30.0, 100.0, 40.0), (Math.Round(box.Height, 9), Math.Round(box.XWidth, 9), Math.Round(box.YWidth, 9)));
        }

        [Theory]
        [InlineData("HART", 45)]
        [InlineData("PB", 1010)]
        public void VariablesRoundTripKeepsTheUnitCodeOfTheDevice(string unitTable, int meterCode)
        {
            var context = Context(unitTable);
            var vars = LinAssistVariables();
            var tank = new TankDefinitionSt { Unit = "m", InnerDia = 2, TotalHeight = 3, bottom = new TankEndDin6608(TankEnd.CapType.D6618), top = new TankEndCone { Height = 0.5, EndDia = 0.2 } };

            // The same variable set takes both tanks in turn; the segment stack below overwrites
            // the standing tank's values.
            TankDefinitionBase.GetVariablesFromTank(vars, context, 0, tank);
            Assert.Equal(meterCode, vars.GetVariable("LinAssist_VesselTypeUnit").ValueInt);
            // false is passed here and true in the hash test; the flag's effect is not asserted.
            var back = (TankDefinitionSt)TankDefinitionBase.GetTankFromVariables(vars, false, context);
            Assert.Equal(("m", 2.0, 3.0), (back.Unit, back.InnerDia, back.TotalHeight));
            // The cone end reads back as CapType.Dkegel, and its Height and EndDia survive the
            // trip.
            Assert.Equal((TankEnd.CapType.D6618, TankEnd.CapType.Dkegel), (back.bottom.Bodentyp, back.top.Bodentyp));
            Assert.Equal((0.5, 0.2), (back.top.Height, ((TankEndCone)back.top).EndDia));

            // A segment stack travels as XML in LinAssist_Segments.
            var stack = new TankDefinitionSegment { Unit = "m" };
            stack.Items.Add(new TankSegmentPyramid(0.5, 1, 0.4, 0.4, 0.4));
            TankDefinitionBase.GetVariablesFromTank(vars, context, 0, stack);
            var stackBack = (TankDefinitionSegment)TankDefinitionBase.GetTankFromVariables(vars, false, context);
            Assert.Equal(("m", 1), (stackBack.Unit, stackBack.Items.Count));
            // A pyramid property survives the trip through the XML.
            Assert.Equal(0.4, ((TankSegmentPyramid)stackBack.Items[0]).YWidthTop);
        }

        [Fact]
        public void DocumentationRecordKeepsTheEndTypes()
        {
            var vars = LinAssistVariables();
            // No text provider is needed to write or read the record.
            var arg = new DtmMethodArgument(vars, Context("HART"), null);
            var tank = new TankDefinitionSt { InnerDia = 2000, TotalHeight = 3000, bottom = new TankEndDin6608(TankEnd.CapType.D6618), top = new TankEndKorbbogen { WallThk = 5, H1 = 40 } };

            // The assertions show that the first argument returns as AbglHe_100, the second as
            // AbglHe_0 and the fourth as EmptyDistance; the third is not checked.
            byte[] record = tank.GetBytesForLinearizationDocu(arg, 100, 50, 49, 3200).ToArray();
            TankDefinitionSt.ReadFromLinearizationDocu(arg, record);

            // Every variable started at 0, so these values can only come from the record. The DIN
            // end reads back as series 3 and the Korbbogen end as series 1.
            Assert.Equal((3, 1), (vars.GetVariable("LinAssist_LowerEndSeries").ValueInt, vars.GetVariable("LinAssist_UpperEndSeries").ValueInt));
            Assert.Equal((5.0, 40.0), (vars.GetVariable("LinAssist_UpperEndWallThk").ValueDbl, vars.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl));
            Assert.Equal((2000.0, 3000.0, 3200.0), (vars.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl,
                vars.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl, vars.GetVariable("LinAssist_EmptyDistance").ValueDbl));
        }

        [Fact]
        public void DocumentationRecordRoundTripWithHash()
        {
            // A lying tank's record as a P3 device keeps it: the record's bytes, then the SHA-256 of
            // the device's linearisation (adjustment and table) in hex.
            var vars = LinAssistVariables();
            // The adjustment maximum and the 33-value LinTabY array feed the hash.
            vars.Variables.Add(new InstanceVariable("Level_AdjustmentData_MaxPhysicalValue", DT.Real) { ValueStr = "0.5" });
            vars.Variables.Add(new InstanceVariableArray("LinTabY", DT.Real, 33) { ValueStr = "0" });
            var context = Context("HART");
            context.FunctionNameSpace = "P3";
            var arg = new DtmMethodArgument(vars, context, null);
            var tank = new TankDefinitionLy { InnerDia = 2000, CentralHeight = 5000, Angle = 2, bottom = new TankEndDin6608(TankEnd.CapType.D6618), top = new TankEndFlat() };
            // The hash is computed from the data set before the record is stored, so the stored
            // copy matches it.
            byte[] hash = DtmMethodsBase.GetFunctionsByNamespace("P3").GetHashOfLinearizationRelevantParameters(arg);
            Assert.NotEqual(new byte[32], hash);
            // Record hex followed by hash hex, all in one ASCII variable.
            vars.Variables.Add(new InstanceVariable("LinearizationDocu_00", DT.Ascii) { ValueStr = ByteArray.BytesToHex(tank.GetBytesForLinearizationDocu(arg, 90, 10, 45, 5400).ToArray()) + ByteArray.BytesToHex(hash) });

            // 1 means the record was read and its hash matched the current parameters.
            Assert.Equal(1, TankDefinitionBase.ReadVariablesFromLinearizationDocu(arg));
            var back = (TankDefinitionLy)TankDefinitionBase.GetTankFromVariables(vars, true, context);
            // Unit reads back as "m", while the sizes keep the numbers written (2000, 5000).
            Assert.Equal(("m", 2000.0, 5000.0, 2.0), (back.Unit, back.InnerDia, back.CentralHeight, back.Angle));
            Assert.Equal((TankEnd.CapType.D6618, TankEnd.CapType.Dflach, 10.0, 90.0), (back.bottom.Bodentyp, back.top.Bodentyp, back.AbglHe_0, back.AbglHe_100));
            Assert.Equal(5400.0, vars.GetVariable("LinAssist_EmptyDistance").ValueDbl);

            // The adjustment changed after the record was written: the record is stale.
            vars.GetVariable("Level_AdjustmentData_MaxPhysicalValue").ValueDbl = 0.6;
            // With the maximum moved from 0.5 to 0.6, the recomputed hash differs from the stored
            // one and the read returns -1.
            Assert.Equal(-1, TankDefinitionBase.ReadVariablesFromLinearizationDocu(arg));
        }

        [Theory]
        [InlineData(242, true)]
        [InlineData(245, true)]
        [InlineData(243, false)]
        public void McertChannelCalculatedThrough002(int type, bool valid)
        {
            // Trapezoidal flume (m), thin-plate rectangular weir (mm) and a U-flume whose approach is
            // narrower than its throat.
            var channel = type == 245
                ? new TankDefinitionMcert { Unit = "mm", FlowMcertFlumeType = 245, FlowMcertApproachWidth = 1000, FlowMcertCrestWidth = 1000, FlowMcertCrestHeight = 300, FlowMcertMaxHeight = 600 }
                : new TankDefinitionMcert { Unit = "m", FlowMcertFlumeType = type, FlowMcertSlope = 1, FlowMcertApproachWidth = type == 243 ? 0.3 : 2, FlowMcertThroatWidth = 0.5, FlowMcertHumpHeight = 0.1, FlowMcertThroatLength = 1.5, FlowMcertMinHeight = 0.05, FlowMcertMaxHeight = 0.6 };
            // Validate and Calculate must agree: both pass or both fail.
            Assert.Equal(valid, channel.Validate());
            Assert.Equal(valid, channel.Calculate());
            if (!valid)
            {
                // The error is filed under FlowMcertFlumeType with a message key, not a translated
                // text.
                Assert.Equal("approachDiameterHigherThanThroatDiameter", channel.GetError("FlowMcertFlumeType").MessageText);
                return;
            }
            // The reference works in metres: the weir's mm values 1000/1000/300/600 become
            // 1/1/0.3/0.6. The flume takes the channel's slope, widths, hump, length and heights
            // in the same order.
            var reference = type == 245 ? (FlowLinearisation.FlowLinearisationInterface)new FlowLinearisation.Weir.RectangularThinPlateWeir(1, 1, 0.3, 0, 0.6)
                : new FlowLinearisation.Flume.TrapezoidalFlume(1, 2, 0.5, 0.1, 1.5, 0.05, 0.6);
            reference.Init();
            float[,] table = reference.CalcLinearisationTable();
            Assert.Equal(33, channel.Np);
            // Both curves end at 100/100, and the middle point equals the reference table's second
            // column at row 16.
            Assert.Equal((100.0, 100.0, (double)table[16, 1]), (channel.Xp[32], channel.Yp[32], channel.Yp[16]));
            // A range check at the middle point so that a curve rising in a straight line or stuck
            // at the ends would fail.
            Assert.InRange(channel.Yp[16], 10, 50);
            // The frame's XML form (LinCurveDefinition root) gives the same table.
            var fromXml = (TankDefinitionMcert)EddDtmSuite.GenericSerialization.DeSerializeObjectFromString(channel.Serialize(), typeof(LinCurveDefinition));
            // An exact comparison: the read-back definition must compute the same number.
            Assert.True(fromXml.Calculate() && fromXml.Yp[16] == channel.Yp[16]);
        }

        [Fact]
        public void RejectsImpossibleGeometry()
        {
            // A lying tank tilted by 30°, a cone end wider than the tank (ends higher than the tank:
            // AssistantRejectsEndsHigherThanTheTank).
            var ly = new TankDefinitionLy { Angle = 30 };
            Assert.False(ly.Validate());
            // The error is looked up by property name, so a caller can mark the field at fault.
            Assert.NotNull(ly.GetError("Angle"));

            var cone = new TankDefinitionSt { bottom = new TankEndCone { EndDia = 1200 } };
            Assert.False(cone.Validate());
            Assert.NotNull(cone.GetError("EndDia"));

            // A segment height that is not a number is refused and leaves the height as it was.
            var segment = new TankSegmentCylinder(1000, 1000);
            // SetProperty returns false for text that is not a number.
            Assert.False(segment.SetProperty(TankSegment.Properties.h, "abc"));
            Assert.Equal(1000, segment.Height);
        }

        [Fact]
        public void AssistantRejectsEndsHigherThanTheTank()
        {
            // Standing cylinder 0.3 m high and 1 m wide with two Klöpper ends (0.19 m each).
            var vars = LinAssistVariables();
            // Each "name=value" pair is written into the matching LinAssist_ variable. 0.3 m of
            // height is less than two 0.19 m ends.
            foreach (string nv in "VesselType=1 VesselTypeUnit=45 VesselSizeInnerDiameter=1 VesselSizeInnerHeight=0.3 EmptyDistance=1".Split(' '))
                vars.GetVariable("LinAssist_" + nv.Split('=')[0]).ValueStr = nv.Split('=')[1];
            var arg = new DtmMethodArgument(vars, Context("HART"), null);
            // Every ref value needs a start value; only the return value, ltm and the tank's error
            // are checked afterwards.
            TankDefinitionBase tank = null; GUI.LinTabManagerPlicsLightBase ltm = null; double empty = 0; float scale = 0, max = 0, min = 0; int unit = 0, sUnit = 41, format = 1, aUnit = 45;
            // On failure the tank is still returned through ref, carrying the error under
            // TotalHeight, while no table manager is created.
            Assert.False(DtmMethodsBase.InitTankCalcDataV2(arg, ref tank, ref empty, ref unit, ref ltm, ref scale, ref max, ref min, ref sUnit, ref format, ref aUnit));
            Assert.Null(ltm);
            Assert.Equal("Welsalio_sId_151013_154942", tank.GetError("TotalHeight").MessageText);
        }
    }
}

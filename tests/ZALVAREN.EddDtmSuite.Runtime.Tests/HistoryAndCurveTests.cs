/*
 * Decodes device event histories, impedance curve files and FMCW echo data from hand-built bytes,
 * and checks that each reads back in full. Event records are built with Le as little-endian
 * value/length pairs and evaluated into EventHistory objects. These are combined with Add,
 * serialized and deserialized, then merged with a later read-out. Impedance shots are written to a
 * temporary file after their header and read back by stream position, which the skipping checks
 * rely on. Echo blocks are read in sequence from one buffer through a shared ref index, so each
 * reader starts where the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.EchoP3;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.VDS.Runtime;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class HistoryAndCurveTests
    {
        // Fields as a device sends them, least significant byte first: value, byte count, ...
        static byte[] Le(params long[] valueAndLength)
        {
            var b = new List<byte>();
            // Example: Le(2, 2, 1, 1) gives 02 00 01, a 2-byte 2 followed by a 1-byte 1.
            for (int i = 0; i < valueAndLength.Length; i += 2)
                for (int k = 0; k < valueAndLength[i + 1]; k++)
                    b.Add((byte)(valueAndLength[i] >> (8 * k)));
            return b.ToArray();
        }

        // Big-endian (VVO3) floats.
        static IEnumerable<byte> F(params float[] values)
        {
            // BitConverter uses the host's byte order, and reversing it yields big-endian bytes on
            // a little-endian host.
            return values.SelectMany(v => BitConverter.GetBytes(v).Reverse());
        }

        [Fact]
        public void EventHistoryFromDeviceBytesSavesLoadsAndMerges()
        {
            var vars = new InstanceVariables(true);
            var diff = new InstanceVariable("ActualTimeDifference", InstanceVariables.InstanceDataTypes.Int) { ValueLong = 60 };
            vars.Variables.Add(diff);
            var arg = new DtmMethodArgument(vars, new DtmContext(), null);

            // Count (2 bytes), format version 1, then the records.
            byte[] status = Le(2, 2, 1, 1, 7, 4, 1000, 4, 0x21, 2, 1, 1, 8, 4, 2000, 4, 0x21, 2, 0, 1);
            // In status, each record after count and version is id (4), device date (4), type (2)
            // and state (1); the second record is id 8, date 2000, type 0x21, state 0. Here,
            // 0xCDAB written low byte first gives the bytes AB CD, which are read back below as
            // the value hex "ABCD".
            byte[] param = Le(1, 2, 1, 1, 3, 4, 1500, 4, 2, 1, 0x0102, 2, 4, 1, 2, 1, 0xCDAB, 2);
            byte[] security = Le(1, 2, 1, 1, 5, 4, 1800, 4, 0x10, 2, 1, 1, 3, 1);
            var read = new EventHistory().Add(EventHistory.EvalEvents(status, arg))
                .Add(EventHistory.EvalParameter(param, arg, new Transactions()))
                .Add(EventHistory.EvalSecurityEvents(security, arg));
            read.DeviceTypeNo = "0815";
            read.SerialNumberAscii = "SN-1";

            // Saved in the format the class writes (version 3) and read back with every item.
            var back = new EventHistory();
            Assert.True(back.Deserialize(read.Serialize()));
            // Count is 4: two status records, one parameter record and one security record.
            Assert.Equal(((byte)3, 4, "SN-1"), (back.Version, back.Count, back.SerialNumberAscii));
            var s = Assert.IsType<EventHistoryStatusItem>(back[1]);
            // EventDate is the device date shifted by ActualTimeDifference: 2000 + 60 = 2060 here,
            // and 1500 + 60 = 1560 for the parameter event.
            Assert.Equal((8u, 2060u, 2000u, 0x21u, 0u), (s.EventId, s.EventDate, s.EventDateDevice, s.EventType, s.EventState));
            var p = Assert.IsType<EventHistoryParameterItem>(back[2]);
            Assert.Equal((0x0102u, 4u, "ABCD", 1560u), (p.ParameterIndex, p.ParameterSubIndex, ByteArray.BytesToHex(p.Value), p.EventDate));
            var sec = Assert.IsType<EventHistorySecurityItem>(back[3]);
            Assert.Equal((0x10u, 1u, 3u), (sec.EventType, sec.EventState, sec.Source));

            // Merged with a later read-out: device identity stays, the last ids come from both.
            var merged = back.Add(EventHistory.EvalEvents(Le(1, 2, 1, 1, 9, 4, 3000, 4, 0x22, 2, 1, 1), arg));
            // The merged history holds 5 records. The last status id 9 comes from the new
            // read-out, while the parameter id 3 and security id 5 come from the earlier one.
            Assert.Equal((5, "0815", 9u, 3u, 5u), (merged.Count, merged.DeviceTypeNo, merged.GetLastStatusEventId(), merged.GetLastParameterEventId(), merged.GetLastSecurityEventId()));

            // A record cut short ends the list: the slot stays empty.
            var cut = EventHistory.EvalEvents(status.Take(status.Length - 3).ToArray(), arg);
            // Dropping 3 bytes removes the second record's type and state. The count header still
            // says 2, so Count stays 2 while the second slot is left null.
            Assert.Equal(2, cut.Count);
            Assert.NotNull(cut[0]);
            Assert.Null(cut[1]);
        }

        static ImpedanceCurveShot Shot(double date, float switchPoint, params float[] y)
        {
            var shot = new ImpedanceCurveShot { DateValue = date };
            shot.Switch1Adjustment.SwitchPoint1 = switchPoint;
            foreach (float v in y)
                shot.AddCurvePoint(0, v);
            return shot;
        }

        [Fact]
        public void ImpedanceFileAndFmcwEchoDataAreRead()
        {
            string path = Path.GetTempFileName();
            try
            {
                using (var fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
                {
                    var header = new ImpedanceHeader { Tag = "LS1", SerialNumber = 4711, SerialNumberAscii = "A4711", DeviceName = "Switch",
                        DeviceTypeNo = "0x5A", VersionDtm = "1.0", VersionDevice = "2.1" };
                    Assert.True(header.Serialize(fs));
                    Assert.True(Shot(45000.5, 12.5f, 10, 20, 30).Serialize(fs));
                    Assert.True(Shot(45001.25, 40, 15, 25).Serialize(fs));

                    fs.Position = 0;
                    var h = ImpedanceHeader.DeSerialize(fs);
                    // Although it was written before any shot, the header read back reports 2
                    // shots and the first and last shot dates.
                    Assert.Equal((3, 2, "LS1", "A4711", "2.1"), (h.Version, h.Shots, h.Tag, h.SerialNumberAscii, h.VersionDevice));
                    Assert.Equal((DateTime.FromOADate(45000.5), DateTime.FromOADate(45001.25)), (h.StartDate, h.EndDate));
                    long first = fs.Position;
                    var s1 = ImpedanceCurveShot.DeSerialize(fs, 3);
                    Assert.Equal((45000.5, 12.5f, 3), (s1.DateValue, s1.Switch1Adjustment.SwitchPoint1, s1.GetPointCount()));
                    // Points were added with X 0, yet point 1 reads back with X 50, so the stored
                    // X is not the value passed to AddCurvePoint.
                    Assert.Equal((50f, 20f), (s1.GetPointAtIndex(1).ValueX, s1.GetPointAtIndex(1).ValueY));

                    // Skipping a block by the length it was written with lands on the next one.
                    fs.Position = first;
                    // Skipping uses the block length stored in the stream. Two skips from the
                    // first shot reach the end of the stream.
                    Assert.True(ImpedanceCurveShot.PositinOfNextImpedanceCurveShot(fs, 3));
                    var s2 = ImpedanceCurveShot.DeSerialize(fs, 3);
                    Assert.Equal((45001.25, 40f, 25f), (s2.DateValue, s2.Switch1Adjustment.SwitchPoint1, s2.GetPointAtIndex(1).ValueY));
                    fs.Position = first;
                    Assert.True(ImpedanceCurveShot.PositinOfNextImpedanceCurveShot(fs, 3));
                    Assert.True(ImpedanceCurveShot.PositinOfNextImpedanceCurveShot(fs, 3));
                    Assert.Equal(fs.Length, fs.Position);
                }
            }
            finally
            {
                File.Delete(path);
            }

            // FMCW echo list (version, 2-byte count, echoes: id, distance, amplitude), then the
            // additional information block (version, length, fields, range).
            var data = new List<byte> { 1, 0, 2, 0, 1 };
            data.AddRange(F(2.5f, 40f));
            data.AddRange(new byte[] { 0, 2 }.Concat(F(7.25f, 55.5f)));
            // The second block has version 3 and length 32, which counts the 12 + 3 + 12 + 1 + 4
            // bytes after those two, so the buffer ends at byte 57.
            data.AddRange(new byte[] { 3, 32 }.Concat(F(0.5f, 9.5f, 10f)).Concat(new byte[] { 0, 2, 1 })
                .Concat(F(1f, 9f, 7.25f)).Concat(new byte[] { 0 }).Concat(F(2f)));
            byte[] bytes = data.ToArray();
            int idx = 0;
            var echoes = new EchoDataFmcw(EchoDataItem.CurveTypes.EchoCurve);
            var info = new AdditionalInformationEchoCurveFmcw(EchoDataItem.CurveTypes.EchoCurve);
            Assert.True(echoes.Read(bytes, ref idx) && info.Read(bytes, ref idx));
            Assert.Equal(bytes.Length, idx);
            Assert.Equal((2, (ushort)2, 7.25f, 55.5f), (echoes.Items.Length, echoes.Items[1].Id, echoes.Items[1].Distance, echoes.Items[1].Amplitude));
            Assert.Equal(((ushort)2, 10f, 9f, 7.25f, 2f), (info.LevelEchoId, info.VesselHeight, info.FocusRangeEnd, info.Distance, info.AddRange));

            // A block shorter than its fixed fields (FMCW 30, pulse 22 bytes) is refused without
            // moving the index; an echo list that ends inside an echo is refused.
            int at = 23;
            // Starting at 23 within the first 52 bytes leaves 29 bytes, one short of the 30 fixed
            // FMCW bytes.
            Assert.False(new AdditionalInformationEchoCurveFmcw(EchoDataItem.CurveTypes.EchoCurve).Read(bytes.Take(52).ToArray(), ref at));
            Assert.Equal(23, at);
            at = 0;
            Assert.False(new AdditionalInformationEchoCurvePuls(EchoDataItem.CurveTypes.EchoCurve).Read(new byte[21], ref at));
            // Taking 22 bytes stops one byte inside the second echo.
            Assert.False(new EchoDataFmcw(EchoDataItem.CurveTypes.EchoCurve).Read(bytes.Take(22).ToArray(), ref at));
            at = 0;
            Assert.False(new EchoDataPuls(EchoDataItem.CurveTypes.EchoCurve).Read(new byte[] { 1, 1, 0, 1 }, ref at));
        }
    }
}

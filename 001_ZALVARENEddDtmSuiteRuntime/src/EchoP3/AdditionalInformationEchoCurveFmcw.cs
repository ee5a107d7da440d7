/*
 * Parses the FMCW form of an echo curve's additional-information block from a byte buffer and
 * moves the caller's index past it. A version byte and a length byte come first. The length sets
 * where the block ends, so bytes after the known fields are skipped, and an older, shorter block
 * without AddRange gets 1 instead.
 */
using System;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.EchoP3
{
    public class AdditionalInformationEchoCurveFmcw : AdditionalInformationEchoCurvePuls
    {
        public AdditionalInformationEchoCurveFmcw(EchoDataItem.CurveTypes curveType) : base(curveType) { }

        public override bool Read(byte[] data, ref int idx)
        {


            // Needs the 30 fixed bytes of version, length and fields, else nothing is read and
            // false is returned.
            if (idx + 30 > data.Length)
            {
                return false;
            }

            Version = data[idx++];

            int lengthEnd;

            byte length = data[idx++];

            // lengthEnd is taken from the declared length, not from the fields read: an index of
            // 10 after the length byte with length 32 gives 42.
            lengthEnd = idx + length;

            MinAdjustment = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;

            MaxAdjustment = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;

            VesselHeight = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;

            LevelEchoId = (UInt16)ByteArray.BytesToLongVVO3(data, idx, 2, false);
            idx += 2;

            LevelEchoStatus = data[idx];
            idx += 1;

            FocusRangeStart = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;

            FocusRangeEnd = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;

            Distance = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;

            DistanceStatus = data[idx];
            idx += 1;

            // The fixed fields take 28 bytes. With length 32, four bytes remain before lengthEnd,
            // so AddRange is read; with length 28 it falls back to 1.
            if (idx + 4 <= lengthEnd)
            {
                AddRange = ByteArray.BytesToFloatVVO3(data, idx);
                idx += 4;
            }
            else
            {
                AddRange = 1;
            }


            // Setting idx to lengthEnd skips any declared bytes beyond the known fields.
            idx = lengthEnd;


            return true;

        }

    }
}

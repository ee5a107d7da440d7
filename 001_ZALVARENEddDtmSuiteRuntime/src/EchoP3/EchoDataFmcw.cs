/*
 * Reads an FMCW echo list: a version byte, a two-byte echo count, then that many echoes, each read
 * by Echo.Read from the shared index.
 */
using System;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.EchoP3
{
    public class EchoDataFmcw : EchoDataPuls
    {

        public EchoDataFmcw(EchoDataItem.CurveTypes curveType) : base(curveType) 
        {
            Items = new Echo[0];  
        }

        public override bool Read(byte[] data, ref int idx)
        {
            Version = data[idx++];
            EchoCount = (UInt16)ByteArray.BytesToLongVVO3(data, idx, 2, false);
            idx += 2;
            Items = new Echo[EchoCount];

            for (int c = 0; c < Items.Length; c++)
            {
                Echo echo = new Echo();
                // On the first echo that fails, Read returns false at once, leaving the later
                // slots of Items null.
                if (!echo.Read(data, ref idx))
                {
                    return false;
                }
                Items[c] = echo;
            }

            return true;
        }
    }
    
}

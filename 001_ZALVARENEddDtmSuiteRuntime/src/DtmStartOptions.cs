/*
 * Carries start flags; ComtestAvailable can only be set inside this assembly.
 */
namespace ZALVAREN.EddDtmSuite.Runtime
{
    public class DtmStartOptions
    {

        public bool SynchronizedMode { get; set; }
        public bool ComtestAvailable { get; internal set; }

    }
}

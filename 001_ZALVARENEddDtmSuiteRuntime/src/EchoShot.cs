namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// One echo curve shot of an echo curve file (EchoFileBase).
    /// </summary>
    public class EchoShot
    {
        /// <summary>
        /// The parts of a shot that a file may load.
        /// </summary>
        public enum EchoShotItems
        {
        }
    }
}

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Generische Klasse zum wegbekommen der Casting-Logic
    /// </summary>
    public class EbList : CollectionBase<BlockConfiguration> { }
    /// <summary>
    /// Separate types over the same element type keep the three block lists distinguishable to
    /// callers.
    /// </summary>
    public class FbList : CollectionBase<BlockConfiguration> { }
    public class AbList : CollectionBase<BlockConfiguration> { }
}

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
/// <summary>
/// simulation item with name, text id and Vvo3 indices
/// </summary>
public class SimulationItem
{
    /// <summary>
    /// Name, text id and the two Vvo3 indices are plain public fields and can be changed after
    /// construction.
    /// </summary>
    public string Name;
    public string TextId;
    public int Vvo3Index;
    public int RangeVvo3Index;

    /// <summary>
    /// The constructor copies its arguments unchecked; a null name or text id is stored as given.
    /// </summary>
    public SimulationItem(string name, string TextId, int Vvo3Index, int RangeVvo3Index)
    {
        this.Name = name;
        this.TextId = TextId;
        this.Vvo3Index = Vvo3Index;
        this.RangeVvo3Index = RangeVvo3Index;
    }
}
}

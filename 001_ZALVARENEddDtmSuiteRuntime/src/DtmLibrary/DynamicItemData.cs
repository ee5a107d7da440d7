namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary; 

/// <summary>
/// Provides storage for dynamic data in popup dialog
/// </summary>
public abstract class DynamicItemData
{
    /// <summary>
    /// Constructor
    /// </summary>
    protected DynamicItemData()
    {
    }
}

/// <summary>
/// Provides storage for dynamic data in popup dialog
/// </summary>
public class DiagnosisItemDataDiagParameter : DynamicItemData
{
    /// <summary>
    /// Displayed text
    /// </summary>
    public string Text = "---";

    /// <summary>
    /// Constructor
    /// </summary>
    public DiagnosisItemDataDiagParameter()
    {
    }
}

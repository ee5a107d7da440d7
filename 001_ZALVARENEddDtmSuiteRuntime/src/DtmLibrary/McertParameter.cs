namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

/// <summary>
/// Represents a MCert parameter
/// </summary>
public class McertParameter
{
    /// <summary>
    /// Name
    /// </summary>
    public string Name;

    /// <summary>
    /// Label ID
    /// </summary>
    public string? LabelId;

    /// <summary>
    /// Unit text
    /// </summary>
    public string Unit;

    /// <summary>
    /// Short name/ sign
    /// </summary>
    public string ShortSign;

    /// <summary>
    /// Min
    /// </summary>
    public object? RangeMin;

    /// <summary>
    /// Max
    /// </summary>
    public object? RangeMax;

    /// <summary>
    /// Length unit
    /// </summary>
    public bool IsLenghtUnit = true;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="name">Name</param>
    /// <param name="labelId">Label ID</param>
    /// <param name="unit">Unit text</param>
    /// <param name="shortSign">Short name/ sign</param>
    /// <param name="min">Min</param>
    /// <param name="max">Max</param>
    public McertParameter(string name, string? labelId, string unit, string shortSign, object? min, object? max)
    {
        // Min and max are held as objects so that null can mean no bound. GetParameterList passes
        // boxed floats here.
        ShortSign = shortSign;
        Name = name;
        LabelId = labelId;
        Unit = unit;
        this.RangeMin = min;
        this.RangeMax = max;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="name">Name</param>
    /// <param name="labelId">Label ID</param>
    /// <param name="unit">Unit text</param>
    /// <param name="shortSign">Short name/ sign</param>
    public McertParameter(string name, string? labelId, string unit, string shortSign)
    {
        // RangeMin and RangeMax stay null, meaning no limits. IsLenghtUnit keeps its initial value
        // of true.
        ShortSign = shortSign;
        Name = name;
        LabelId = labelId;
        Unit = unit;
    }
}

/*
 * Declares shared contracts used across the runtime: interfaces for supplying data, naming an item
 * and invoking a function by name, delegate signatures for variable-edit callbacks and per-item
 * evaluation, and enums for units, resolution, recording elements, test outcomes and item kinds.
 * None of these types holds state or logic; each fixes a shape that other code implements or
 * calls.
 */
using System.Timers;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    public interface IDataResourceProvider
    {
        object GetData();
    }

    public interface IFunctionCall
    {
        object InvokeFunction(string name, object dtmMethodArgument, object defaultReturn);
    }

    public delegate bool EditVariableEventDelegate(object sender, string variableName, string newValue, bool setModified);

    /// <summary>
    /// The ref parameters let a handler report back whether editing may start and why, through the
    /// caller's own variables.
    /// </summary>
    public delegate void StartVariableEditEventDelegate(object sender, ref bool success, ref string message);

    public delegate void EndVariableEditEventDelegate(object sender, bool variableChanged);
}

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public interface INamedItem
    {
        string Name { get; }
    }
}

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    /// <summary>
    /// Members carry explicit, non-sequential integer codes, so any cast between these enums and
    /// integers depends on these exact numbers; reordering members is harmless, changing a value is
    /// not.
    /// </summary>
    public enum FlowUnit
    {
        LpS = 24,
        CMpH = 19,
        CFpS = 26,
        GpM = 16,
        MGpD = 23
    }
    public enum HeightUnit
    {
            m = 45,
            ft = 44,
    }
}

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public interface IAdjustLinearizationUnit
    {
        void AdjustValues(int adjustmentUnitCode);
    }

    public delegate DynamicItemData GetMvItemData(System.Xml.XmlElement dynInfo, string itemName, DtmMethodArgument arg);

    public enum EnumImpedanceCurveXResolution
    {
        fine = 0,
        coarse = 1
    }

    public enum ServiceRecordingElement
    {
        None,
        ParameterBackup,
        Events,
        EchoCurves,
        ImpedanceCurve,
        Trend,
        PeakIndicators
    }

    public delegate bool BoolFunction(DtmMethodArgument arg);

    public enum TestResult
    {
        Success,
        Fail,
        NotTested
    }
}

namespace ZALVAREN.EddDtmSuite.WebAPP
{
    public enum ItemKind
    {
        Page,
        Parameter
    }
}

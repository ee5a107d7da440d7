/*
 * Maps an integer flume or weir type ID (241 to 246) to what a setup view needs for it: the list
 * of McertParameter entries to edit, an image file name and a header text ID. The three static
 * methods switch on the same six IDs independently, share no state and can be called in any order.
 * An ID outside 241 to 246 yields an empty parameter array from GetParameterList and null from the
 * other two methods.
 */
using System.Collections;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary; 

/// <summary>
/// MCert constants and definitions
/// </summary>
public class McertDefinitions
{
    /// <summary>
    /// Creates a parameter list
    /// </summary>
    /// <param name="flumeType">flume type ID</param>
    /// <param name="lengthUnit">unit for length</param>
    public static McertParameter[] GetParameterList(int flumeType, string lengthUnit)
    {
        // Entries are collected untyped here and converted to a typed array on return, so the
        // order of the Add calls is the order the caller receives.
        var parameters = new ArrayList();

        // No default case: any other ID leaves the list empty rather than throwing.
        switch (flumeType)
        {
            case 241:
                parameters.Add(new McertParameter(nameof(McertRectangularFlumeParam.ApproachWidth), "EditorA_sId_160301_164851", lengthUnit, "B"));
                // Throat width is the only length parameter with a range, a lower bound of 0.1 and
                // no upper bound (null); the four-argument constructor used elsewhere leaves both
                // RangeMin and RangeMax null.
                parameters.Add(new McertParameter(nameof(McertRectangularFlumeParam.ThroatWidth), "EditorA_sId_160301_164927", lengthUnit, "b", 0.1f, null));
                parameters.Add(new McertParameter(nameof(McertRectangularFlumeParam.HumpHeight), "EditorA_sId_160301_165002", lengthUnit, "p"));
                parameters.Add(new McertParameter(nameof(McertRectangularFlumeParam.ThroatLength), "EditorA_sId_160301_165032", lengthUnit, "L"));
                break;
            case 242:
                // The trapezoidal case adds Slope first, then the same four parameters as case 241
                // with the same label IDs and signs. Slope is built with lengthUnit, so
                // IsLenghtUnit stays true for it.
                parameters.Add(new McertParameter(nameof(McertTrapezoidalFlumeParam.Slope), "EditorA_sId_160301_165122", lengthUnit, "m"));
                parameters.Add(new McertParameter(nameof(McertTrapezoidalFlumeParam.ApproachWidth), "EditorA_sId_160301_164851", lengthUnit, "B"));
                parameters.Add(new McertParameter(nameof(McertTrapezoidalFlumeParam.ThroatWidth), "EditorA_sId_160301_164927", lengthUnit, "b", 0.1f, null));
                parameters.Add(new McertParameter(nameof(McertTrapezoidalFlumeParam.HumpHeight), "EditorA_sId_160301_165002", lengthUnit, "p"));
                parameters.Add(new McertParameter(nameof(McertTrapezoidalFlumeParam.ThroatLength), "EditorA_sId_160301_165032", lengthUnit, "L"));
                break;
            case 243:
                // The U flume uses its own label IDs and the signs "Da" and "D" for the widths,
                // but shares the hump height and throat length labels with cases 241 and 242.
                parameters.Add(new McertParameter(nameof(McertUFlumeParam.ApproachWidth), "EditorA_sId_160301_165257", lengthUnit, "Da"));
                parameters.Add(new McertParameter(nameof(McertUFlumeParam.ThroatWidth), "EditorA_sId_160301_165313", lengthUnit, "D", 0.1f, null));
                parameters.Add(new McertParameter(nameof(McertUFlumeParam.HumpHeight), "EditorA_sId_160301_165002", lengthUnit, "p"));
                parameters.Add(new McertParameter(nameof(McertUFlumeParam.ThroatLength), "EditorA_sId_160301_165032", lengthUnit, "L"));
                break;
            case 244:
                // The V-notch weir has a single parameter, measured in degrees with the range 20
                // to 100, so lengthUnit is not used for this ID.
                var mcertParameter = new McertParameter(nameof(McertVNotchWeirParam.NotchAngle), "EditorA_sId_160301_165454", "°", "a", 20f, 100f);
                // Set to false because the unit is degrees; every other parameter keeps the
                // default true.
                mcertParameter.IsLenghtUnit = false;
                parameters.Add(mcertParameter);
                break;
            case 245:
                parameters.Add(new McertParameter(nameof(McertRectangularWeirParam.ApproachWidth), "EditorA_sId_160301_164851", lengthUnit, "B"));
                parameters.Add(new McertParameter(nameof(McertRectangularWeirParam.CrestWidth), "EditorA_sId_160301_165330", lengthUnit, "b"));
                parameters.Add(new McertParameter(nameof(McertRectangularWeirParam.CrestHeight), "EditorA_sId_160301_165347", lengthUnit, "p"));
                break;
            case 246:
                parameters.Add(new McertParameter(nameof(McertRectangularBroadCrestedWeirParam.CrestWidth), "EditorA_sId_160301_165408", lengthUnit, "b"));
                parameters.Add(new McertParameter(nameof(McertRectangularBroadCrestedWeirParam.CrestHeight), "EditorA_sId_160301_165421", lengthUnit, "p"));
                parameters.Add(new McertParameter(nameof(McertRectangularBroadCrestedWeirParam.CrestLength), "EditorA_sId_160301_165434", lengthUnit, "L"));
                break;
        }

        // For example, ID 241 yields four entries with signs B, b, p, L in that order, and ID 244
        // yields one.
        return (McertParameter[])parameters.ToArray(typeof(McertParameter));
    }

    /// <summary>
    /// Returns the image name
    /// </summary>
    /// <param name="flumeType">flume type ID</param>
    public static string? GetPictureName(int flumeType)
    {
        // Stays null for any ID without a case below.
        string? textId = null;

        switch (flumeType)
        {
            case 241:
                textId = "PgXX_LIN_RectangularFlume.png";
                break;
            case 242:
                textId = "PgXX_LIN_TrapezoidalFlume.png";
                break;
            case 243:
                textId = "PgXX_LIN_UFlume.png";
                break;
            case 244:
                textId = "PgXX_LIN_ThinPlateVNotchWeir.png";
                break;
            case 245:
                textId = "PgXX_LIN_ThinPlateRectangularWeir.png";
                break;
            case 246:
                textId = "PgXX_LIN_RectangularBroadCrestedWeir.png";
                break;
        }

        return textId;
    }

    /// <summary>
    /// Returns the header text ID
    /// </summary>
    /// <param name="flumeType">flume type ID</param>
    public static string? GetHeaderTextId(int flumeType)
    {
        // Stays null for any ID without a case below; IDs 241 to 243 use EditorB text IDs and 244
        // to 246 use EditorA ones.
        string? textId = null;

        switch (flumeType)
        {
            case 241:
                textId = "EditorB_sId_160427_135352";
                break;
            case 242:
                textId = "EditorB_sId_160427_135324";
                break;
            case 243:
                textId = "EditorB_sId_160427_135257";
                break;
            case 244:
                textId = "EditorA_sId_160301_165616";
                break;
            case 245:
                textId = "EditorA_sId_160301_165634";
                break;
            case 246:
                textId = "EditorA_sId_160301_165651";
                break;
        }

        return textId;
    }
}

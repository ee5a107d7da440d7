/*
 * Turns device variable values into display text for generated documentation. The three
 * FormattedVariableValue overloads form a chain. The DtmMethodArgument overload looks up the
 * parameter definition by name, the next one resolves the block type and fetches the instance
 * variable, and the last chooses a format from the definition's list function or data type.
 * EvaluateDynamicVariableValue either runs a named value function or formats through that chain.
 * It then overrides the text from status variables under the "P2" and "P3" platforms and resolves
 * the unit text. FormattedValue and FormatTimeSpan are standalone number and duration helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Provides common functions of the DTM Library that can be used externally
    /// for documentation generation
    /// </summary>
    public class DocumentationUtil
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentationUtil()
        {
        }
        /// <summary>
        /// Format a double value to text
        /// </summary>
        /// <param name="v"></param>
        /// <param name="dp"></param>
        /// <returns></returns>
        public static string FormattedValue(double v, int dp)
        {
            // Infinities are checked before any format string is built, so they show as arrow
            // markers instead of the framework's infinity symbol.
            if (Double.IsPositiveInfinity(v))
            {
                return ">>>";
            }
            if (Double.IsNegativeInfinity(v))
            {
                return "<<<";
            }
            // A negative decimal count is clamped to zero, so new string('0', dp) never receives a
            // negative length.
            if (dp < 0)
            {
                dp = 0;
            }
            // Builds a custom format with exactly dp fractional digits, e.g. dp 2 gives "0.00" and
            // 3.14159 becomes "3.14" in the current culture.
            string str = "0." + new string('0', dp);
            // Only magnitudes strictly above one billion switch to scientific notation, e.g.
            // 1.5e10 gives "1.5E+10", while exactly 1000000000 stays fixed-point.
            if (Math.Abs(v) > 1000000000)
            {
                str = "0.######E+00";
            }
            return v.ToString(str);
        }
        /// <summary>
        /// Format an integer value to text
        /// </summary>
        /// <param name="i"></param>
        /// <param name="digits"></param>
        /// <returns></returns>
        public static string FormattedValue(int i, string digits)
        {
            // digits is passed straight through as a .NET numeric format string, e.g. "0" gives a
            // plain integer and "000" pads 7 to "007".
            return i.ToString(digits);
        }
        /// <summary>
        /// Returns a formatted text representing the value of the given variable
        /// </summary>
        /// <param name="varId"></param>
        /// <param name="arg"></param>
        /// <returns></returns>
        public static string FormattedVariableValue(string varId, DtmMethodArgument arg)
        {
            // Pulls context, variables, dictionary and block number from the argument and looks up
            // the definition by varId in its parameter list; if that gives null, the next overload
            // returns "---".
            return FormattedVariableValue(varId, arg.Context, arg.Variables, arg.ParameterList.Items.GetItemByName(varId), arg.Dictionary, arg.BlockNo);
        }
        /// <summary>
        /// Returns a formatted text representing the value of the given variable
        /// </summary>
        /// <param name="varId"></param>
        /// <param name="context"></param>
        /// <param name="devData"></param>
        /// <param name="parameterDef"></param>
        /// <param name="dictionary"></param>
        /// <param name="blockNo"></param>
        /// <returns></returns>
        public static string FormattedVariableValue(string varId, DtmContext context, InstanceVariables devData, Parameter parameterDef, TextProvider dictionary, int blockNo)
        {
            // Without a definition neither the block type nor the data type is known, so a
            // placeholder is returned instead of a value.
            if (parameterDef == null)
            {
                return "---";
            }
            // A definition without a BlockType property yields the default "none"; the enum's text
            // form then serves both to fetch the variable and as the block type for the property
            // evaluations below.
            InstanceVariables.BlockTypes blTp = InstanceVariables.StringToBlockTypes((string)parameterDef.GetPropertyValue("BlockType", null, null, null, "", 0, "none"));
            return DocumentationUtil.FormattedVariableValue(devData.GetVariable(varId, blTp.ToString(), blockNo), context, devData, parameterDef, dictionary, blockNo, blTp.ToString());
        }
        /// <summary>
        /// Returns a formatted text representing the value of the given variable
        /// </summary>
        /// <param name="var"></param>
        /// <param name="context"></param>
        /// <param name="devData"></param>
        /// <param name="parameterDef"></param>
        /// <param name="dictionary"></param>
        /// <param name="blockNo"></param>
        /// <param name="blockType"></param>
        /// <returns></returns>
        public static string FormattedVariableValue(InstanceVariable var, DtmContext context, InstanceVariables devData, Parameter parameterDef, TextProvider dictionary, int blockNo, string blockType)
        {
            string result = "";
            ElementProperty pRef;
            // A ListFunction property takes priority over the data type: the value is shown as a
            // selection-list label rather than a number or string.
            if ((pRef = parameterDef.PropertyList.GetItemByName("ListFunction")) != null)
            {
                // The list is built from the current context and device data, so labels can depend
                // on other variable values; a result of another type becomes null and leaves the
                // text empty.
                SelectionList list = pRef.GetValue(context, devData, dictionary, blockType, blockNo, null) as SelectionList;
                if (var != null)
                {
                    string valueStr = var.ValueStr;
                    if (list != null)
                    {
                        // Matching is by the variable's string value against item names; when
                        // nothing matches, result stays "" rather than falling back to the raw
                        // value.
                        SelctionListItem item = list.Items.GetItemByName(valueStr);
                        if (item != null)
                        {
                            result = item.Label;
                        }
                    }
                }
            }
            else
            {
                ElementPropertyConst pScaleFactor;
                // Stays 0 unless the Int or Real branch reads FormatInfo; the default differs per
                // type (0 decimals for Int, 3 for Real).
                int fmtInfo = 0;
                if (var != null)
                {
                    // Data types not listed here, and a null variable, leave result as the empty
                    // string.
                    switch (parameterDef.DtmDataType)
                    {
                        case InstanceVariables.InstanceDataTypes.Ascii:
                        case InstanceVariables.InstanceDataTypes.IpAddress:
                        case InstanceVariables.InstanceDataTypes.BinHex:
                        case InstanceVariables.InstanceDataTypes.Special:
                            result = var.ValueStr;
                            break;
                        case InstanceVariables.InstanceDataTypes.Int:
                            {
                                // Format values 6, 7, 11 and 15 are handled specially and leave
                                // the switch by break; any other value drops out of this block
                                // into the scaled numeric formatting below.
                                int intFormat = (int)parameterDef.GetPropertyValue("Format", context, devData, dictionary, blockType, blockNo, 0);
                                if (intFormat == 6)
                                {
                                    result = String.Format("{0:0000}", var.ValueInt);
                                    break;
                                }
                                else if (intFormat == 7)
                                {
                                    result = "****";
                                    break;
                                }
                                else if (intFormat == 11)
                                {
                                    if (var.ValueInt > 0)
                                    {
                                        // Treats the integer as seconds since the Unix epoch, then
                                        // shows it in local time; zero or negative values give
                                        // "---".
                                        DateTime dt = new DateTime(1970, 1, 1);
                                        dt = dt.AddSeconds(var.ValueInt);
                                        result = OsSpecificMethods.ToShortDateTimeString(dt.ToLocalTime());
                                    }
                                    else
                                    {
                                        result = "---";
                                    }
                                    break;
                                }
                                else if (intFormat == 15)
                                {
                                    // All seven low bits set (0x7f) shows a single dictionary text
                                    // instead of the seven separate entries.
                                    int val = var.ValueInt;
                                    if (val == 0x7f)
                                    {
                                        result = dictionary.Text("6327", "#");

                                    }
                                    else
                                    {
                                        // m walks bits 1, 2, 4 … 64. For val 5, the texts for m 1
                                        // and m 4 are appended, each followed by a comma, so the
                                        // result keeps a trailing comma.
                                        int m = 1;
                                        for (int i = 1; i <= 7; i++)
                                        {
                                            if ((val & m) == m)
                                            {
                                                result += DtmMethodsBase.GetWeekdayText(m, true, dictionary) + ",";
                                            }
                                            m = m << 1;
                                        }
                                    }
                                    break;
                                }
                            }
                            // Reached for Int formats other than 6, 7, 11 and 15. FormatInfo is
                            // the number of decimals passed to FormattedValue.
                            fmtInfo = (int)parameterDef.GetPropertyValue("FormatInfo", context, devData, dictionary, blockType, blockNo, 0);
                            // A constant ScalingFactor turns the raw value into a real one. For
                            // ValueDbl 1234, factor "0.1" and FormatInfo 1, the result is "123.4".
                            // Without the factor the integer is printed unscaled.
                            pScaleFactor = parameterDef.PropertyList.GetItemByName("ScalingFactor") as ElementPropertyConst;
                            if (pScaleFactor != null)
                            {
                                result = FormattedValue(var.ValueDbl * DtmMethodsBase.DoubleParse(pScaleFactor.ConstValue), fmtInfo);
                            }
                            else
                            {
                                result = FormattedValue(var.ValueInt, "0");
                            }
                            break;
                        case InstanceVariables.InstanceDataTypes.Real:
                            // Real values default to 3 decimals when FormatInfo is absent.
                            fmtInfo = (int)parameterDef.GetPropertyValue("FormatInfo", context, devData, dictionary, blockType, blockNo, 3);
                            pScaleFactor = parameterDef.PropertyList.GetItemByName("ScalingFactor") as ElementPropertyConst;
                            if (pScaleFactor != null)
                            {
                                result = FormattedValue(var.ValueDbl * DtmMethodsBase.DoubleParse(pScaleFactor.ConstValue), fmtInfo);
                            }
                            else
                            {
                                // FormatInfo -1 asks for the float's default text, which drops the
                                // fixed decimal count; it is only honoured when no scaling factor
                                // is present.
                                if (fmtInfo == -1)
                                {
                                    result = ((float)var.ValueDbl).ToString();
                                }
                                else
                                {
                                result = FormattedValue(var.ValueDbl, fmtInfo);
                            }
                            }
                            break;
                        case InstanceVariables.InstanceDataTypes.Version:
                            // The version integer is decoded by DeviceVersionInfo, with a flag
                            // that is true only for the "P3" platform.
                            result = new DeviceVersionInfo(var.ValueInt, context.Plattform == "P3").ToString();
                            break;
                        case InstanceVariables.InstanceDataTypes.DateTime:
                            {
                                // The value is an OLE automation date; 0 stands for no date and
                                // shows "---" before any conversion is tried.
                                double dv = var.ValueDbl;
                                if (dv == 0)
                                {
                                    result = "---";
                                    break;
                                }
                                DateTime dt = OsSpecificMethods.FromOADate(dv);
                                // Only values marked UTC-Time are shifted to local time; others
                                // are shown as stored.
                                if ((bool)parameterDef.GetPropertyValue("UTC-Time", context, devData, dictionary, blockType, blockNo, false))
                                {
                                    dt = dt.ToLocalTime();
                                }
                                int intFormat = (int)parameterDef.GetPropertyValue("Format", context, devData, dictionary, blockType, blockNo, 11);
                                // Format 11, which is also the default, and format 4 show date and
                                // time; every other format shows the date only.
                                if (intFormat == 11 || intFormat == 4)
                                {
                                    result = OsSpecificMethods.ToShortDateTimeString(dt);
                                }
                                else
                                {
                                    result = OsSpecificMethods.ToShortDateString(dt);
                                }
                            }
                            break;
                        case InstanceVariables.InstanceDataTypes.Bool:
                            // Zero maps to one dictionary text and any non-zero value to the
                            // other, so values such as 2 or -1 read the same as 1.
                            if (var.ValueInt == 0)
                            {
                                result = dictionary.Text("31164");
                            }
                            else
                            {
                                result = dictionary.Text("31310");
                            }
                            break;
                    }
                }
                
            }
            return result;
        }
        /// <summary>
        /// Formats a TimeSpan
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        public static string FormatTimeSpan(TimeSpan ts, TextProvider dictionary)
        {
            // Days, hours and minutes are each followed by a dictionary unit text; seconds are
            // dropped. For 1 day 2 hours 30 minutes the numbers are 1, 2 and 30.
            string s = (ts.Days) + " " + dictionary.Text("dev_sId_13");
            s += " " + ts.Hours + " " + dictionary.Text("6434");
            s += " " + ts.Minutes + " " + dictionary.Text("30116");
            return s;
        }
        /// <summary>
        /// Calculate the value function for a dynamic variable
        /// </summary>
        /// <param name="arg"></param>
        /// <param name="id"></param>
        /// <param name="variable"></param>
        /// <param name="parameterDef"></param>
        /// <param name="valueText"></param>
        /// <param name="unitText"></param>
        /// <param name="valueFunction"></param>
        public static void EvaluateDynamicVariableValue(DtmMethodArgument arg, string id, InstanceVariable variable, Parameter parameterDef, ref string valueText, ref string unitText, string valueFunction)
        {
            // An empty valueFunction selects the built-in formatting path; otherwise the named
            // function alone decides the text and unitText is left untouched.
            if (String.IsNullOrEmpty(valueFunction))
            {
                if ((variable == null) || (parameterDef == null))
                {
                    valueText = "?";
                    return;
                }
                // Values that are not fully loaded show a placeholder instead of a possibly stale
                // number.
                if (variable.Status != InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
                {
                    valueText = "---";
                    return;
                }
                // The base text comes from the formatting chain; the platform blocks below may
                // replace it.
                string formattedValue = FormattedVariableValue(id, arg);
                ElementPropertyReference pStatusRef = parameterDef.PropertyList.GetItemByName("StatusReference") as ElementPropertyReference;
                // On "P2", variables whose id ends in "_Status" are rendered as codes, and other
                // variables are masked through their status reference.
                if (arg.Context.Plattform == "P2")
                {
                    if (id.EndsWith("_Status"))
                    {
                        if (variable.ValueInt == 0)
                        {
                            formattedValue = "OK";
                        }
                        else
                        {
                            if (variable.ValueInt < 128)
                            {
                                // Codes 1 to 127 become "E" plus three digits, e.g. 5 gives
                                // "E005"; 0 gives "OK" and 128 or more gives "---".
                                formattedValue = "E" + (variable.ValueInt).ToString("000");
                            }
                            else
                            {
                                formattedValue = "---";
                            }
                        }
                    }
                    else
                    {
                        if (pStatusRef != null)
                        {
                            InstanceVariable varStatus = arg.Variables.GetVariable(pStatusRef.VariableReference);
                            if (varStatus != null)
                            {
                                // In the "protrac" namespace the status is a bit field. PA and FF
                                // output ids convert their status text first, then the shared bit
                                // test below decides.
                                if (arg.Context.FunctionNameSpace == "protrac")
                                {

                                    DtmMethodsBase fctst = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace);

                                    string devValStatusText = varStatus.ValueStr;
                                    if (id == "PaOut1" ||
                                        id == "PaOut2" ||
                                        id == "PaOut3")
                                    {
                                        devValStatusText = fctst.PaOutStatusToVvoStatus(devValStatusText);
                                    }
                                    if (id == "FfOut1" ||
                                        id == "FfOut2" ||
                                        id == "FfOut3")
                                    {
                                        devValStatusText = fctst.FfOutStatusToVvoStatus(devValStatusText);
                                    }

                                    // The value is hidden when bit 0 (value 1) is set and bit 4
                                    // (value 16) is clear, e.g. status 1 hides it and 17 keeps it.
                                    int devValStatus = DtmMethodsBase.IntParse(devValStatusText);
                                    if (((devValStatus & (1)) == (1))
                                        && ((devValStatus & (16)) != (16)))
                                    {
                                        formattedValue = "---";
                                    }
                                }
                                else
                                {
                                    int sVal = varStatus.ValueInt;
                                    // Status values 0, 27, 28 and 29 keep the value, and so does
                                    // the id "Current", which is then masked only from 128 upward.
                                    // Any other status shows "---".
                                    if ((sVal != 0) && (sVal != 29) && (sVal != 28) && (sVal != 27) && (id != "Current"))
                                    {
                                        formattedValue = "---";
                                    }
                                    else
                                    {
                                        if (sVal >= 128)
                                        {
                                            formattedValue = "---";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The "P3" platform builds its own functions object and may override the text even
                // after status masking.
                if (arg.Context.Plattform == "P3")
                {
                    bool MvalStatus = false;
                    ElementPropertyMethod pListFunction = parameterDef.PropertyList.GetItemByName("ListFunction") as ElementPropertyMethod;
                    if (pListFunction != null)
                    {
                        // A list function named "EnumMeasuredValuesStatus" makes the raw string
                        // value be shown as a measured-value status text.
                        MvalStatus = pListFunction.Function == "EnumMeasuredValuesStatus";
                    }
                    P3Functions fct = new P3Functions();
                    int varFormat = (int)parameterDef.GetPropertyValue("Format", 0);
                    if (MvalStatus)
                    {
                        formattedValue = fct.GetMvalStatusText(arg, variable.ValueStr);
                    }
                    else if (varFormat == 11) // Date/time
                    {
                        // Format 11 on "P3" holds epoch seconds in ValueDbl, with 0 meaning no
                        // timestamp; other formats keep the text from the formatting chain.
                        if (variable.ValueDbl == 0)
                        {
                            formattedValue = "---";
                        }
                        else
                        {
                            DateTime dt = new DateTime(1970, 1, 1).AddSeconds(variable.ValueDbl);
                            if ((bool)parameterDef.GetPropertyValue("UTC-Time", false, "", arg))
                            {
                                dt = dt.ToLocalTime();
                            }
                            formattedValue = OsSpecificMethods.ToShortDateTimeString(dt);
                        }
                    }
                    if (pStatusRef != null)
                    {
                        InstanceVariable varStatus = arg.Variables.GetVariable(pStatusRef.VariableReference);
                        if (varStatus != null)
                        {
                            // Each support flag defaults to true and later flags override earlier
                            // ones. HART clears the selection, so with all defaults no status
                            // conversion is applied.
                            bool pa = false;
                            bool ff = false;
                            bool hart = false;
                            pa = (bool)parameterDef.GetPropertyValue("PAdeviceSupport", true);
                            ff = (bool)parameterDef.GetPropertyValue("FFdeviceSupport", true);
                            hart = (bool)parameterDef.GetPropertyValue("HARTdeviceSupport", true);
                            string profibusFoundation = "";
                            if (pa)
                            {
                                profibusFoundation = "PA";
                            }
                            if (ff)
                            {
                                profibusFoundation = "FF";
                            }
                            if (hart)
                            {
                                profibusFoundation = "";
                            }

                            string devValStatusText = varStatus.ValueStr;
                            if (profibusFoundation == "PA")
                            {
                                devValStatusText = fct.PaOutStatusToVvoStatus(devValStatusText);
                            }
                            if (profibusFoundation == "PN")
                            {
                                devValStatusText = fct.PnOutStatusToVvoStatus(devValStatusText);
                            }
                            if (profibusFoundation == "FF")
                            {
                                devValStatusText = fct.FfOutStatusToVvoStatus(devValStatusText);
                            }
                            // Uses the same bit rule as the "P2" protrac path: bit 0 set with bit
                            // 4 clear masks the value.
                            int devValStatus = DtmMethodsBase.IntParse(devValStatusText);
                            if (((devValStatus & (1)) == (1))
                                && ((devValStatus & (16)) != (16)))
                            {
                                formattedValue = "---";
                            }
                        }
                    }
                }
                valueText = formattedValue;
                unitText = "";
                if (parameterDef != null)
                    {
                    // A positive UnitCode is looked up in the namespace's unit list; otherwise the
                    // Unit property is used, and a non-string value gives a null unitText.
                    int unitCode = (int)parameterDef.GetPropertyValue("UnitCode", 0, "", arg);
                    if (unitCode > 0)
                    {
                        UnitList list = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace).GetUnitList(arg);
                        unitText = list.Unit(unitCode);
                    }
                    else
                    {
                        unitText = parameterDef.GetPropertyValue("Unit", null, "", arg) as string;
                    }
                }
            }
            else
            {
                // "---" is the value passed with the call for when the function gives no result; a
                // result that is neither a string nor a List of strings leaves valueText
                // unchanged.
                object v = arg.Context.FunctionCall.InvokeFunction(valueFunction, arg, "---");
                string ret = v as string;
                if (ret != null)
                {
                    valueText = ret;
                }
                else
                {
                    List<string> l = v as List<string>;
                    if (l != null)
                    {
                        StringBuilder result = new StringBuilder();
                        foreach (string item in l)
                        {
                            // Each list item is tried as a text id; items without a text are shown
                            // literally.
                            string info = arg.Dictionary.GetTextCollection.GetText(item);
                            if (info == null)
                            {
                                 result.AppendLine(item);
                            }
                            else
                            {
                                result.AppendLine(info);
                            }
                        }
                        // Items are joined one per line, and trimming removes the final line
                        // break.
                        valueText = result.ToString().Trim();
                    }
                }
            }
        }
    }
}

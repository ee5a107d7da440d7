/*
 * Validates a new value against a parameter's RangeMin and RangeMax properties and produces range
 * text for display. It keeps the context, dictionary, device data and parameter list passed to the
 * constructor. Block type and block number stay at "" and 0 for the range lookups. CheckRanges
 * clears ErrorMessage and tests the minimum, then the maximum; the first failure stores a
 * dictionary text and stops. Both the check and the text rely on GetRangeValue. That method parses
 * the limit, converts it between unit codes when the limit and the parameter use different units,
 * and uses a density value when one is available.
 */
using System;

using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Provides methods to check range
    /// </summary>
    public class RangeChecker
    {

        private DtmContext context = null;
        private TextProvider dictionary = null;
        private InstanceVariables deviceData = null;
        /// <summary>
        /// Holds the text of the last failed check; CheckRanges resets it to "" on every call.
        /// </summary>
        private string errorMessage;

        string blockType;
        int blockNo;

        Parameters parList;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dictionary"></param>
        /// <param name="deviceData"></param>
        /// <param name="parList"></param>
        public RangeChecker(DtmContext context, TextProvider dictionary, InstanceVariables deviceData, Parameters parList)
        {
            this.context = context;
            this.deviceData = deviceData;
            this.dictionary = dictionary;

            this.parList = parList;

            errorMessage = "";
            blockNo = 0;
            blockType = "";
        }

        /// <summary>
        /// Error message , getting
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }

        /// <summary>
        /// Check the ranges for variables if defined . 
        /// </summary>
        /// <param name="parameter">Variable definition.</param>
        /// <param name="newValue">New value to test.</param>
        /// <returns></returns>
        public bool CheckRanges(Parameter parameter, string newValue)
        {
            // Cleared first so that a successful call never reports a stale message from an
            // earlier value.
            errorMessage = "";

            if (!checkRange("RangeMin", parameter, newValue))
            {
                return false;
            }
            if (!checkRange("RangeMax", parameter, newValue))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// check names both the property to look up and the comparison direction. A parameter
        /// without that property, or with a data type other than Int or Real, passes without
        /// parsing newValue.
        /// </summary>
        private bool checkRange(string check, Parameter parameter, string newValue)
        {
            if (parameter.PropertyList.GetItemByName(check) != null)
            {
                if (parameter.DtmDataType == InstanceVariables.InstanceDataTypes.Int)
                {
                    // The limit is computed as a double and truncated to Int64. The local named
                    // min holds the maximum when check is "RangeMax".
                    Int64 min = (Int64)GetRangeValue(check, parameter);
                    Int64 val = 0;

                    try
                    {
                        // A value that is not an integer, e.g. "12.5", fails here with its own
                        // message before any comparison.
                        val = Int64.Parse(newValue);
                    }
                    catch
                    {
                        errorMessage = dictionary.Text("8057");
                        return false;
                    }
                    // Limits are inclusive: with RangeMin 0, "0" passes and "-1" fails.
                    if ((check == "RangeMin") && (val < min))
                    {
                        errorMessage = dictionary.Text("22");
                        return false;
                    }
                   
                    // With RangeMax 100, "150" is rejected and "100" accepted.
                    if ((check == "RangeMax") && (val > min))
                    {
                        errorMessage = dictionary.Text("22");
                        return false;

                    }
                }
                if (parameter.DtmDataType == InstanceVariables.InstanceDataTypes.Real)
                {
                    double min = GetRangeValue(check, parameter);
                    double val = 0;

                    try
                    {
                        // Real values are parsed with the library's DoubleParse; an exception from
                        // it is reported as invalid input.
                        val = DtmMethodsBase.DoubleParse(newValue);
                    }
                    catch
                    {
                        errorMessage = dictionary.Text("8057");
                        return false;
                    }
                    if ((check == "RangeMin") && (val < min))
                    {
                        if ((check == "RangeMin") && (val < min))
                        {
                            errorMessage = dictionary.Text("22");
                            return false;
                        }
                    }

                    if ((check == "RangeMax") && (val > min))
                    {
                        errorMessage = dictionary.Text("22");
                        return false;
                    }
                }
            }

            return true;
        }
       
        /// <summary>
        /// Get the range value as double .
        /// </summary>
        /// <param name="check">Range to check ( "RangeMin" or "RangeMax" ) .</param>
        /// <param name="parameter">variable description.</param>
        /// <returns>Range value as double</returns>
        public double GetRangeValue(string check, Parameter parameter)
        {
            // Without the property the limit defaults to the Int32 range, e.g. RangeMax becomes
            // 2147483647.
            double range = 0;
            if (check == "RangeMin")
            {
                range = Int32.MinValue;
            }
            if (check == "RangeMax")
            {
                range = Int32.MaxValue;
            }

            if (parameter.PropertyList.GetItemByName(check) != null)
            {
                ElementProperty limit = parameter.PropertyList.GetItemByName(check);

                // The property value is expected as a string, whether it is a constant or read
                // from another variable.
                range = DtmMethodsBase.DoubleParse((string)limit.GetValue(context, deviceData, dictionary, blockType, blockNo, null));

                // A limit that references another variable is converted from that variable's unit
                // into the parameter's unit, but only when both unit codes differ and the
                // referenced one is set (not -1).
                if (limit is ElementPropertyReference)
                {
                    int unitCode = (int)parList.Items.GetItemByName(((ElementPropertyReference)limit).VariableReference).GetPropertyValue("UnitCode", context, deviceData, dictionary, blockType, blockNo, -1);
                    if (unitCode != -1)
                    {
                        int parameterUnitCode = (int)parameter.GetPropertyValue("UnitCode", context, deviceData, dictionary, blockType, blockNo, -1);

                        if (unitCode != parameterUnitCode)
                        {
                            InstanceVariable varDensity = deviceData.GetVariable("Density");
                            if (varDensity != null)
                            {
                                // The density is converted to unit code 96 first; only a positive
                                // density takes part in the conversion, and otherwise the
                                // conversion without density is used.
                                double density = UnitConversionTable.ConvertUnit(varDensity.ValueDbl, deviceData.GetVariable("DensityUnitSel").ValueInt, 96);
                                if (density > 0)
                                {
                                    range = UnitConversionTable.ConvertUnit(range, unitCode, parameterUnitCode, density);
                                }
                                else
                                {
                                    range = UnitConversionTable.ConvertUnit(range, unitCode, parameterUnitCode);
                                }
                            }
                            else
                            {
                                range = UnitConversionTable.ConvertUnit(range, unitCode, parameterUnitCode);
                            }
                        }
                    }
                }
                else
                {
                    // For constant limits, the parameter's unit code is mapped through the
                    // context's unit table; only results 44, 47, 48 and 49 convert the limit,
                    // always from code 45.
                    UnitList list = new UnitList(this.context.TypeData.UnitTableSelection);
                    int unitCode = list.GetHartUnit((int)parameter.GetPropertyValue("UnitCode", context, deviceData, dictionary, blockType, blockNo, -1));

                    switch(unitCode)
                    {
                        case 44:
                        case 47:
                        case 48:
                        case 49:
                            range = UnitConversionTable.ConvertUnit(range, 45, unitCode);
                            break;
                    }
                }
            }
            return range;
        }

        /// <summary>
        /// Get the range value as text .
        /// </summary>
        /// <param name="parameter">variable description.</param>
        /// <param name="blockNo">block number</param>
        /// <returns>range description as text</returns>
        public string GetRangeValueText(Parameter parameter, int blockNo)
        {
            string s = "";

            // A ValidationFunction replaces the numeric range text: it receives the current value
            // as ValueToCheck and returns its text through OutParameter.
            ElementPropertyMethod pValidationFunction = parameter.PropertyList.GetItemByName("ValidationFunction") as ElementPropertyMethod;
            if (pValidationFunction != null)
            {
                DtmMethodArgument arg = new DtmMethodArgument(deviceData, context, dictionary, blockNo, parList);
                ElementPropertyConst pBlockType = parameter.PropertyList.GetItemByName("BlockType") as ElementPropertyConst;
                if (pBlockType == null)
                {
                    // Parameters without a constant BlockType are looked up by name alone;
                    // otherwise by name, block type and the given block number.
                    arg.ValueToCheck = deviceData.GetVariable(parameter.Name).ValueStr;
                }
                else
                {
                    arg.ValueToCheck = deviceData.GetVariable(parameter.Name, pBlockType.ConstValue, blockNo).ValueStr;
                }
                pValidationFunction.GetValue(arg);
                s = arg.OutParameter;
            }
            else
            {
                string min = "";
                string max = "";
                double ScaleFactor = 1;
                int format = 1;   // 1: integer , 2: float
                ElementProperty ep = parameter.PropertyList.GetItemByName("ScalingFactor");
                if (ep != null)
                {
                    ScaleFactor = DtmMethodsBase.DoubleParse((string)ep.GetValue(context, deviceData, dictionary, blockType, blockNo, null));
                }
                ep = parameter.PropertyList.GetItemByName("Format");
                if (ep != null)
                {
                    format = (int)ep.GetValue(context, deviceData, dictionary, blockType, blockNo, null);
                }
                double rMin = GetRangeValue("RangeMin", parameter);
                double rMax = GetRangeValue("RangeMax", parameter);
                // A factor of exactly 1 prints the raw limits; any other factor scales both limits
                // first.
                if (ScaleFactor == 1)
                {
                    min = rMin.ToString();
                    max = rMax.ToString();
                }
                else
                {
                    rMin = rMin * ScaleFactor;
                    rMax = rMax * ScaleFactor;
                    if (format == 1)
                    {
                        // Adds 0.5 and truncates, e.g. 0 and 1000 with factor 0.1 give "0" and
                        // "100". A negative value such as -2.7 becomes -2.
                        int imin = (int)(rMin + 0.5);
                        int imax = (int)(rMax + 0.5);
                        min = imin.ToString();
                        max = imax.ToString();
                    }
                    else
                    {
                        min = rMin.ToString();
                        max = rMax.ToString();
                    }
                }

                // The "min...max" pair is inserted into a dictionary text, e.g. "0...100".
                s = dictionary.Text("dev_sId_31", min + "..." + max);
            }

            return s;
        }
    }
}

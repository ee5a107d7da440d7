/*
 * Prepares transaction layouts and instance data from parameter definitions.
 * UpdateTransactionContentLen fixes array lengths before transfers. LoadDevData creates a variable
 * for each unblocked parameter that has none yet and returns a new container through ref when
 * given null. LoadDeviceErrorCodes reads error codes from the context.
 */
using System;

using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    public class VariableHandling
    {
        public VariableHandling()
        {
        }
        /// <summary>
        /// Named list and message transactions get fixed lengths on their first content entry only.
        /// In every other transaction, ASCII entries that have a matching parameter and no length
        /// yet get FormatInfo plus one; a missing FormatInfo counts as 19, giving 20.
        /// </summary>
        public static void UpdateTransactionContentLen(Transactions transactionList, Parameters parameterList)
        {
            foreach (Transaction transaction in transactionList.Items)
            {
                switch (transaction.Name)
                {
                    case "FbList":
                    case "MbList":
                    case "AbAlarmSelection":
                        transaction.Content[0].ArrayLength = 32;
                        break;
                    case "HartMessageRead":
                    case "HartMessageWrite":
                        transaction.Content[0].ArrayLength = 24;
                    break;
                    default:
                        foreach (TransactionContent content in transaction.Content)
                        {
                            if (content.DataType == VvoTransaction.VVODataTypes.ASCII)
                            {
                                Parameter parameter = parameterList.Items.GetItemByName(content.ParameterName);
                                if ((parameter != null) && (content.ArrayLength == 0))
                                {      
                                    int len = (int)parameter.GetPropertyValue("FormatInfo", 19) + 1;
                                    content.ArrayLength = len;
                                }
                            }
                        }
                        break;
                }
            }
        }

        public static void LoadDevData(Parameters parList, bool initNew, DtmContext context, ref InstanceVariables devData, TextProvider dictionary)
        {
            InstanceVariable var;
            bool changed = false;

            if (devData == null)
            {
                devData = new InstanceVariables(true);
            }
            foreach(Parameter par in parList.Items)
            {
                // Existing variables are skipped, so repeated calls only add new parameters and
                // never reset values.
                if (devData.GetVariable(par.Name) == null)
                {
                    try
                    {
                        // Only parameters without a BlockType, which reads as "none", are created
                        // here.
                        if ((string)par.GetPropertyValue("BlockType", null, null, null, "", 0, "none") == "none")
                        {
                            string def = "";
                            ElementProperty defPar = par.PropertyList.GetItemByName("Default");
                            if (defPar != null)
                            {
                                def = (string)defPar.GetValue(context, devData, dictionary, "", 0, null);
                            }
                            ElementProperty pArray = par.PropertyList.GetItemByName("Array");
                            if (pArray != null)
                            {
                                // The Array value is parsed as an int; a failure is caught below
                                // and reported for this parameter alone, and the loop goes on.
                                int len = int.Parse(pArray.GetValue(context, devData, dictionary, "", 0, null).ToString());
                                var = new InstanceVariableArray(par.Name, InstanceVariables.InstanceDataTypes.Ascii);
                                var.ValueStr = def;
                                ((InstanceVariableArray)var).InitVariableArray(len);

                                // Elements are named parameter name plus index; here element 1 of
                                // both tables is seeded with 100.
                                if ((par.Name == "LinTabX") || (par.Name == "LinTabY"))
                                {
                                    ((InstanceVariableArray)var).Variables[par.Name + "1"].ValueDbl = 100;
                                }
                                // Element 0 gets -10000 and elements 1 to len-1 get 10000, e.g.
                                // len 3 gives -10000, 10000, 10000.
                                if ((par.Name == "SensLinTabX") || (par.Name == "SensLinTabY"))
                                {
                                    ((InstanceVariableArray)var).Variables[par.Name + "0"].ValueDbl = -10000;
                                    for (int i = 1; i < len; i++)
                                    {
                                        ((InstanceVariableArray)var).Variables[par.Name + i.ToString()].ValueDbl = 10000;
                                    }
                                }
                            }
                            else
                            {
                                var = new InstanceVariable(par.Name, InstanceVariables.InstanceDataTypes.Ascii);
                                var.ValueStr = def;
                            }

                            // Ids starting with "_" go to the hidden collection, which is created
                            // on first use and skips ids it already holds.
                            if (var.ID.StartsWith("_"))
                            {
                                if (devData.HiddenVariables == null)
                                {
                                    devData.HiddenVariables = new InstanceVariableCollection();
                                }
                                if (devData.HiddenVariables.GetItemByID(var.ID) == null)
                                {
                                    devData.HiddenVariables.Add(var);
                                }
                            }
                            else
                            {
                                devData.Variables.Add(var);
                            }
                            // Marks a change even when a hidden variable with the same id already
                            // existed.
                            changed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        context.OnError("Error while adding Parameter " + par.Name + "\n" + ex.Message);
                    }
                }
            }

            // Change counters are reset once after all additions, so the newly created defaults do
            // not count as user changes.
            if (changed)
            {
                DtmMethodsBase.ResetChangeCounters(new DtmMethodArgument(devData, context, dictionary));
            }
        }

        /// <summary>
        /// The cast gives null when the context data is not a DeviceErrorCodes instance.
        /// </summary>
        public static DeviceErrorCodes LoadDeviceErrorCodes(DtmContext context)
        {
            return context.DeviceErrorCodes.GetData() as DeviceErrorCodes;
        }
    }
}

// The frame's part: what an FDT frame application does to run a device function of this runtime.
// dotnet run --project examples/DtmHost -- [--description <parameters.xml>] <DeviceTypeId> <FunctionNameSpace> <dataset.xml> <FunctionName> [Name=Value ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZALVAREN.EddDtmSuite;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

class Program
{
    static int Main(string[] args)
    {
        // The device description's parameter definitions, which the frame hands to the device functions.
        Parameters description = null;
        // The optional --description pair must come first; it is consumed here and args is cut
        // down, so the positional arguments keep indices 0 to 3 whether or not a description was
        // given.
        if (args.Length >= 2 && args[0] == "--description")
        {
            description = (Parameters)GenericSerialization.ReadObjectFromXml(args[1], typeof(Parameters));
            if (description == null)
            {
                Console.Error.WriteLine("cannot read description " + args[1]);
                return 2;
            }
            args = args[2..];
        }
        // Four positional arguments are required; everything after the fourth is an edit. Exit
        // code 2 marks usage and input errors; 1 and 0 are left for the function result below.
        if (args.Length < 4)
        {
            Console.Error.WriteLine("usage: DtmHost [--description <parameters.xml>] <DeviceTypeId> <FunctionNameSpace> <dataset.xml> <FunctionName> [Name=Value ...]");
            return 2;
        }
        DtmContext context = new DtmContext();
        context.DeviceTypeId = args[0];
        context.FunctionNameSpace = args[1];
        // The providers set up by InitAll4Dtm look for their reference files under DtmPath, so the
        // host reads them from its own output directory.
        context.DtmPath = AppContext.BaseDirectory;
        // The frame's device type data: the platform and the unit table (PROFIBUS/FF or HART codes).
        ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
        context.Plattform = subDeviceId.Plattform;
        context.DtmFamily = subDeviceId.FamilyName;
        // Only PROFIBUS and FF select the "PB" unit table; every other bus type, including an
        // undefined one from an id that does not parse, gets HART.
        bool fieldbus = subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb || subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.ff;
        context.TypeData.UnitTableSelection = fieldbus ? "PB" : "HART";
        // This runs after the family and unit table are set, since the providers look their files
        // up by family; a family without files leaves them empty.
        DataResourceProviderBase.InitAll4Dtm(context);

        string dataSetFile = args[2];
        // A missing file gives a new empty data set, which is still written to that path at the
        // end. DeSerialize returns null for unreadable text.
        InstanceVariables variables = File.Exists(dataSetFile) ? InstanceVariables.DeSerialize(File.ReadAllText(dataSetFile)) : new InstanceVariables(true);
        if (variables == null)
        {
            Console.Error.WriteLine("cannot read data set " + dataSetFile);
            return 2;
        }
        // Snapshot of the top-level values only; block variables are not compared, and a variable
        // the function adds is reported as changed because it has no entry here.
        Dictionary<InstanceVariable, string> before = new Dictionary<InstanceVariable, string>();
        foreach (InstanceVariable variable in variables.Variables)
            before[variable] = variable.ValueStr;

        DtmMethodsBase functions = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
        context.FunctionCall = functions;
        DtmMethodArgument arg = new DtmMethodArgument(variables, context, new TextProvider(context));
        arg.ParameterList = description;
        // Edits are applied in order. Each one overwrites PostEditOldValue and ValueToCheck, so
        // the function sees only the last edit as the post-edit cause. With no edits, Cause keeps
        // its default.
        for (int i = 4; i < args.Length; i++)
        {
            // The split stops at the first '=', so "Tag=a=b" sets Tag to "a=b". An argument
            // without '=' is rejected like an unknown name.
            string[] edit = args[i].Split('=', 2);
            InstanceVariable variable = edit.Length == 2 ? variables.GetVariable(edit[0]) : null;
            if (variable == null)
            {
                Console.Error.WriteLine("no variable for edit " + args[i]);
                return 2;
            }
            arg.PostEditOldValue = variable.ValueStr;
            arg.ValueToCheck = edit[1];
            variable.SetOfflineValue(edit[1]);
            arg.Cause = DtmMethodArgument.MethodCause.postEdit;
        }

        // Passed as the default result; if InvokeFunction hands it back, "<no result>" is printed.
        object fallback = "<no result>";
        object result = functions.InvokeFunction(args[3], arg, fallback);
        if (result is SelectionList)
        {
            // Each row is name, tab, text. A non-empty LabelId is looked up in the dictionary,
            // otherwise the literal Label is shown.
            foreach (SelctionListItem item in ((SelectionList)result).Items)
                Console.WriteLine(item.Name + "\t" + (item.LabelId != "" ? arg.Dictionary.Text(item.LabelId) : item.Label) + (item.Visible ? "" : "\t(hidden)"));
        }
        else if (result is Array)
        {
            foreach (object item in (Array)result)
                Console.WriteLine(item);
        }
        else
        {
            Console.WriteLine(result);
        }
        // Only variables still present after the call are checked, so a removed variable is not
        // reported.
        foreach (InstanceVariable variable in variables.Variables)
        {
            string old;
            if (!before.TryGetValue(variable, out old) || old != variable.ValueStr)
                Console.WriteLine("changed: " + variable.ID + " = " + variable.ValueStr);
        }
        // The data set is rewritten as UTF-16 even when nothing changed.
        File.WriteAllText(dataSetFile, variables.Serialize(), Encoding.Unicode);
        // The exit code comes after output and save: 1 when the named function is not available,
        // otherwise 0.
        return functions.IsFunctionAvailable(args[3]) ? 0 : 1;
    }
}

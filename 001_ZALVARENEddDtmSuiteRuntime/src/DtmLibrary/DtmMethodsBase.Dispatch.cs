using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// The family class that serves each function namespace (DtmContext.FunctionNameSpace).
        /// A family joins here when it comes into the build; namespaces that the code names by a
        /// short string are mapped by that string, the others by the class name.
        /// </summary>
        private static readonly Dictionary<string, Type> familyTypes = new Dictionary<string, Type>
        {
            { "P3", typeof(P3Functions) },
            { "P3Bar", typeof(P3BarFunctions) },
            { "P3Bar1x", typeof(P3Bar1xFunctions) },
            { "P3FMCW", typeof(P3FmcwFunctions) },
            { "PulsP4", typeof(PulsP4Functions) },
            { "Puls2x", typeof(P3PulsFlexFunctions) },
            { "P3Trac", typeof(P3TracFunctions) },
            { "protrac", typeof(ProTracFunctions) },
            { "MetScanPrMethods", typeof(MetScanPrMethods) },
            { "PlicsMethods", typeof(PlicsMethods) },
            { "MetV2Functions", typeof(MetV2Functions) },
            { "Plicsmobile2Functions", typeof(Plicsmobile2Functions) },
            { "SwingP4Functions", typeof(SwingP4Functions) },
        };

        private static readonly Dictionary<string, DtmMethodsBase> families = new Dictionary<string, DtmMethodsBase>();

        /// <summary>
        /// The object of the family class that serves functionNameSpace, one per namespace. A
        /// namespace that no family serves gets the base class, i.e. the behaviour of a family
        /// that overrides nothing.
        /// </summary>
        public static DtmMethodsBase GetFunctionsByNamespace(string functionNameSpace)
        {
            string key = functionNameSpace ?? "";
            lock (families)
            {
                DtmMethodsBase functions;
                if (!families.TryGetValue(key, out functions))
                {
                    Type type;
                    functions = familyTypes.TryGetValue(key, out type) ? (DtmMethodsBase)Activator.CreateInstance(type) : new DtmMethodsBase();
                    families[key] = functions;
                }
                return functions;
            }
        }

        /// <summary>
        /// Where a family hides a function of its base with one of the same name, the family's
        /// own (the most derived) is taken.
        /// </summary>
        private MethodInfo FindFunction(string name, object dtmMethodArgument)
        {
            MethodInfo found = null;
            if (string.IsNullOrEmpty(name) || !(dtmMethodArgument == null || dtmMethodArgument is DtmMethodArgument))
                return null;
            foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name == name && parameters.Length == 1 && parameters[0].ParameterType == typeof(DtmMethodArgument)
                    && (found == null || method.DeclaringType.IsSubclassOf(found.DeclaringType)))
                    found = method;
            }
            return found;
        }

        public bool IsFunctionAvailable(string name)
        {
            return FindFunction(name, null) != null;
        }

        /// <summary>
        /// Calls the device function of that name (a public method of this family taking one
        /// DtmMethodArgument) and returns its result; defaultReturn where the name is unknown or
        /// the function gives nothing.
        /// </summary>
        public object InvokeFunction(string name, object dtmMethodArgument, object defaultReturn)
        {
            MethodInfo method = FindFunction(name, dtmMethodArgument);
            if (method == null)
                return defaultReturn;
            object result;
            try
            {
                result = method.Invoke(method.IsStatic ? null : this, new object[] { dtmMethodArgument });
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
            return result ?? defaultReturn;
        }
    }
}

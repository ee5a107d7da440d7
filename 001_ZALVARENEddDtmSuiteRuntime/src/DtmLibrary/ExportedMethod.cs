using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Attribute class for setting the methods name to be registered in the DevLib
    /// </summary>
    public class ExportedMethod : Attribute
    {
       /// <summary>
       /// Holds the params array as passed; with no arguments it is empty.
       /// </summary>
       public string[] FunctionNames { get; }

       /// <summary>
       /// Without AttributeUsage this can be placed on any target, at most once each.
       /// </summary>
       public ExportedMethod(params string[] descr)
       {
           FunctionNames = descr;
       }
    }
}

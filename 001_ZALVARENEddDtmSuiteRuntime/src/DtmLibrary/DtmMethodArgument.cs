/*
 * Bundles what a DTM method call receives into one object: instance variables, context, text
 * provider, the device-description parameter list, a block number and a page id. It also carries
 * per-call values: the trigger cause, a value to check, the old value after an edit, an
 * assistant-mode flag, an out-parameter string and the max-enum-list flag. The constructors differ
 * only in how many of the leading references they accept, and everything else gets fixed defaults.
 * Variables, Context and PageId have no setters, so they can only be given through a constructor.
 * All other values can be changed after construction.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Argument object for method calls.
    /// </summary>
    public class DtmMethodArgument
    {
        private ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables              variables;
        /// <summary>
        /// No constructor assigns this, so it stays null until WizardData is set.
        /// </summary>
        private ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.AssiStep               wizardData;
        private DtmContext                                                        context;
        private ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider                        dictionary;
        private ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Parameters          parameterList;
        /// <summary>
        /// Every constructor that does not take a block number sets it to 0.
        /// </summary>
        private int                                                               blockNo;
        private string                                                            pageId;
        /// <summary>
        /// Only the parameterless constructor sets this explicitly. The others leave the enum
        /// default, which is also undefined because undefined is the first member with value 0.
        /// </summary>
        private DtmMethodArgument.MethodCause                                     cause;
        /// <summary>
        /// No constructor sets this, so it is null until assigned, unlike postEditOldValue and
        /// outParameter, which start as "".
        /// </summary>
        private string                                                            valueToCheck;
        private string                                                            postEditOldValue;
        private bool                                                              assistantMode;
        private string                                                            outParameter;    
        private bool                                                              generateMaxEnumList;

        /// <summary>
        /// Reason for method trigger
        /// </summary>
        public enum MethodCause
        {
            /// <summary>
            /// undefined is the default value; postEdit and postLoad are the two causes that can be
            /// set through Cause.
            /// </summary>
            undefined, postEdit, postLoad
        };
        /// <summary>
        /// Constructor
        /// </summary>
        public DtmMethodArgument() 
        {
            // Every reference starts as null, so a method that reads Variables, Context,
            // Dictionary or ParameterList from this argument gets null.
            this.variables        = null;
            this.context          = null;
            this.dictionary       = null;
            this.parameterList    = null;
            this.blockNo          = 0;
            this.cause            = MethodCause.undefined;
            this.postEditOldValue = "";
            this.assistantMode    = false;
            this.outParameter     = "";
            this.generateMaxEnumList = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">Variable list</param>
        public DtmMethodArgument(ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables variables)
        {
            // Only the variables are supplied; context, dictionary and parameter list stay null
            // and the block number is 0.
            this.variables = variables;
            this.context = null;
            this.dictionary = null;
            this.parameterList = null;
            this.blockNo = 0;
            this.postEditOldValue = "";
            this.assistantMode = false;
            this.outParameter = "";
            this.generateMaxEnumList = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">Variables</param>
        /// <param name="context">Context</param>
        ///  <param name="dictionary">Dictionary</param>
        public DtmMethodArgument(ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables variables, DtmContext context, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider dictionary)
        {
            // The block number stays 0 and the parameter list stays null.
            this.variables = variables;
            this.context = context;
            this.blockNo = 0;
            this.dictionary = dictionary;
            this.parameterList = null;
            this.postEditOldValue = "";
            this.assistantMode = false;
            this.outParameter = "";
            this.generateMaxEnumList = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">Variables</param>
       /// <param name="context">Context</param>
        /// <param name="dictionary">Dictionary</param>
       /// <param name="blockNo">Number of block to be accessed in the device variables file/xml</param>
        public DtmMethodArgument(ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables variables, DtmContext context, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider dictionary, int blockNo)
        {
            // blockNo selects the block in the device variables data that the method works on.
            this.variables = variables;
            this.context = context;
            this.blockNo = blockNo;
            this.dictionary = dictionary;
            this.parameterList = null;
            this.postEditOldValue = "";
            this.assistantMode = false;
            this.outParameter = "";
            this.generateMaxEnumList = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">Variable list</param>
        /// <param name="context">Context</param>
        /// <param name="dictionary">Dictionary</param>
        /// <param name="blockNo">No of block to be accessed in the device variables file/xml</param>
        /// <param name="parameterList">Parameter list</param>
        public DtmMethodArgument(ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables variables, DtmContext context, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider dictionary, int blockNo, ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Parameters parameterList)
        {
            // Sets all references except pageId, which stays null.
            this.variables = variables;
            this.context = context;
            this.blockNo = blockNo;
            this.dictionary = dictionary;
            this.parameterList = parameterList;
            this.postEditOldValue = "";
            this.assistantMode = false;
            this.outParameter = "";
            this.generateMaxEnumList = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">Variable list</param>
        /// <param name="context">Context</param>
        /// <param name="dictionary">Dictionary</param>
        /// <param name="blockNo">No of block to be accessed in the device variables file/xml</param>
        /// <param name="parameterList">Parameter list</param>
        /// <param name="pageId">pageId</param>
        public DtmMethodArgument(ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables variables, DtmContext context, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider dictionary, int blockNo, ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Parameters parameterList, string pageId)
        {
            // This is the only constructor that sets pageId, and PageId has no setter, so every
            // other construction path leaves it null.
            this.variables = variables;
            this.context = context;
            this.blockNo = blockNo;
            this.dictionary = dictionary;
            this.parameterList = parameterList;
            this.pageId = pageId;
            this.postEditOldValue = "";
            this.assistantMode = false;
            this.outParameter = "";
            this.generateMaxEnumList = false;
        }
        /// <summary>
        /// Selects requested method cause.
        /// </summary>
        public MethodCause Cause
        {
            get
            {
                return cause;
            }
            set
            {
                cause = value;
            }
        }
        /// <summary>
        /// Read-only; it can be set only through a constructor.
        /// </summary>
        public ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables Variables
        {
            get
            {
                return variables;
            }
        }
        /// <summary>
        /// Settable at any time; it is null unless the caller assigns it.
        /// </summary>
        public ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.AssiStep WizardData
        {
            get
            {
                return wizardData;
            }
            set
            {
                wizardData = value;
            }
        }
        /// <summary>
        /// Read-only; it is null unless one of the constructors taking a context was used.
        /// </summary>
        public DtmContext Context
        {
            get
            {
                return context;
            }
        }
        /// <summary>
        /// Can be replaced after construction, unlike Variables and Context.
        /// </summary>
        public ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider Dictionary
        {
            get
            {
                return dictionary;
            }
            set
            {
                dictionary = value;
            }
        }
        public int BlockNo
        {
            set
            {
                blockNo = value;
            }
            get
            {
                return blockNo;
            }
        }
        public ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Parameters ParameterList
        {
            set
            {
                parameterList = value;
            }
            get
            {
                return parameterList;
            }
        }
        /// <summary>
        /// Returns null unless it has been assigned.
        /// </summary>
        public string ValueToCheck
        {
            get { return valueToCheck; }
            set { valueToCheck = value; }
        }
        /// <summary>
        /// Starts as "" in every constructor, never null.
        /// </summary>
        public string PostEditOldValue
        {
            get { return postEditOldValue; }
            set 
            { 
                postEditOldValue = value; 
            }
        }
        public bool AssistantMode
        {
            get { return assistantMode; }
            set { assistantMode = value; }
        }
        /// <summary>
        /// Starts as "" and has a setter, so either the caller or the called method can change it.
        /// </summary>
        public string OutParameter
        {
            get { return outParameter; }
            set { outParameter = value; }
        }
        /// <summary>
        /// False by default in every constructor.
        /// </summary>
        public bool GenerateMaxEnumList
        {
            get { return generateMaxEnumList; }
            set { generateMaxEnumList = value; }
        }
        /// <summary>
        /// Has no setter; it is null unless the constructor taking pageId was used.
        /// </summary>
        public string PageId
        {
            get { return pageId; }
        }
    }
}

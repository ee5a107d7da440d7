using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Holds the proof sequences with their steps and tracks the current step.
    /// </summary>
    internal class ProofDefinitions
    {
        private readonly string _prefix;
        private readonly string _failedPageName;
        private string _paramNameOfCurrentStep;

        /// <summary>
        /// Check state of a step that was not checked yet.
        /// </summary>
        private const int Unchecked = 0;

        /// <summary>
        /// Check state of a step that was passed.
        /// </summary>
        private const int Passed = 1;

        private readonly Dictionary<string, ProofSequence> _sequences = new Dictionary<string, ProofSequence>();

        /// <summary>
        /// Initializes the definitions with the sequences and the common steps.
        /// </summary>
        /// <param name="prefix">Prefix of the parameter names.</param>
        /// <param name="failedPageName">Name of the page shown if a check failed.</param>
        /// <param name="sequences">Sequences with an OrderId greater than 0.</param>
        /// <param name="commonSteps">Steps shared by all sequences.</param>
        public ProofDefinitions(string prefix, string failedPageName, ProofSequence[] sequences, CheckStepDocRelevant[] commonSteps)
        {
            // OrderId 0 is kept for the common sequence added below, so given sequences must use
            // positive, unique ids.
            AssertValidityOfOrderIds(sequences);
            _prefix = prefix;
            _paramNameOfCurrentStep = _prefix + "_CurrentStepName";
            _failedPageName = _prefix + "_" + failedPageName;
            foreach (ProofSequence sequence in sequences)
            {
                Add(sequence);
            }
            // Common steps form a sequence named "Common"; a given sequence with that name makes
            // Add throw on the duplicate key.
            Add(new ProofSequence("Common", 0, string.Empty, commonSteps));
        }

        /// <summary>
        /// Gets the sequences without the common steps.
        /// </summary>
        public IEnumerable<ProofSequence> Sequences
        {
            get
            {
                return (_sequences.Values.Where(seq => seq.OrderId > 0));
            }
        }

        /// <summary>
        /// Gets the sequence with the given OrderId.
        /// </summary>
        public ProofSequence GetSequence(int orderId)
        {
            // Throws if no sequence has the id; id 0 returns the common sequence.
            return (_sequences.Values.First(seq => seq.OrderId == orderId));
        }

        public string GetHeaderTextIdOfCurrentStep(DtmMethodArgument arg)
        {
            return (GetStep(arg).HeaderTextId);
        }

        public string GetPromptTextIdOfCurrentStep(DtmMethodArgument arg)
        {
            return (GetStep(arg).PromptTextId);
        }

        public string GetCheckTextIdOfCurrentStep(DtmMethodArgument arg)
        {
            return (GetStep(arg).CheckTextId);
        }

        public string GetFailedTextIdOfCurrentStep(DtmMethodArgument arg)
        {
            return (GetStep(arg).FailedTextId);
        }

        public bool IsCheckOfCurrentStepEnabled(DtmMethodArgument arg)
        {
            return (GetStep(arg).IsCheckEnabled(arg));
        }

        /// <summary>
        /// The next button is enabled as soon as the current step was checked.
        /// </summary>
        public bool IsNextButtonOfCurrentStepEnabled(DtmMethodArgument arg)
        {
            CheckStepDocRelevant step = GetStep(arg);
            // Any check value other than Unchecked, including a failed one, enables the next
            // button.
            return (!IsCheckState(step, Unchecked, arg));
        }

        /// <summary>
        /// Determines whether the page with the given name follows the current step.
        /// The failed page follows a step that was not passed, any other page follows a passed step.
        /// </summary>
        public bool IsNextStep(string name, DtmMethodArgument arg)
        {
            CheckStepDocRelevant step = GetStep(arg);
            bool isPassed = IsCheckState(step, Passed, arg);
            bool isFailedPage = _failedPageName == name;
            // Exactly one of the failed page and the other pages follows a checked step. A step
            // that is still unchecked counts as not passed, so it leads to the failed page.
            if (isFailedPage && !isPassed)
            {
                return (true);
            }
            if (!isFailedPage && isPassed)
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Stores the page to check as the current step, unless it is the failed page.
        /// </summary>
        public void SetCurrentStep(string name, DtmMethodArgument arg)
        {
            // The stored name comes from arg.ValueToCheck, not from the name parameter.
            string stepName = arg.ValueToCheck;
            if (_failedPageName != stepName)
            {
                arg.Variables.GetVariable(_paramNameOfCurrentStep).ValueStr = stepName;
            }
        }

        public bool SetNextStepIf(string name, DtmMethodArgument arg)
        {
            bool isNext = IsNextStep(name, arg);
            if (isNext)
            {
                SetCurrentStep(name, arg);
            }
            return (isNext);
        }

        private void AssertValidityOfOrderIds(ProofSequence[] sequences)
        {
            // The loop stops one before the end, so the last element's OrderId is only compared
            // for uniqueness, never tested for being positive.
            for (int i = 0; i < sequences.Length - 1; i++)
            {
                int orderId = sequences[i].OrderId;
                if (orderId <= 0)
                {
                    throw new ArgumentException(string.Format("OrderId must be greater than 0! Element {0} has OrderId={1}.", i, orderId));
                }
                for (int j = i + 1; j < sequences.Length; j++)
                {
                    int otherOrderId = sequences[j].OrderId;
                    if (orderId == otherOrderId)
                    {
                        throw new ArgumentException(string.Format("OrderIds must be unique. Element {0} and {1} as the same OrderId={2}", i, j, orderId));
                    }
                }
            }
        }

        private void Add(ProofSequence sequence)
        {
            _sequences.Add(sequence.Name, sequence);
        }

        /// <summary>
        /// Gets the current step; its stored name has the form prefix_sequence_step.
        /// </summary>
        private CheckStepDocRelevant GetStep(DtmMethodArgument arg)
        {
            // The stored name must have at least three underscore-separated parts, or indexing
            // throws. Sequence and step names must contain no underscore, because parts 1 and 2
            // are used as the keys.
            string[] nameParts = arg.Variables.GetVariable(_paramNameOfCurrentStep).ValueStr.Split(new char[] { '_' });
            return (_sequences[nameParts[1]].GetStep(nameParts[2]));
        }

        private bool IsCheckState(CheckStepDocRelevant ofStep, int expectedValue, DtmMethodArgument arg)
        {
            // The check state lives in a variable named prefix_stepNameCheck.
            return (arg.Variables.GetVariable(_prefix + "_" + ofStep.Name + "Check").ValueInt == expectedValue);
        }
    }

    /// <summary>
    /// A named sequence of proof steps.
    /// </summary>
    internal class ProofSequence
    {
        private readonly Dictionary<string, CheckStepDocRelevant> _steps = new Dictionary<string, CheckStepDocRelevant>();

        public ProofSequence(string name, int orderId, string descriptionId, CheckStepDocRelevant[] steps)
        {
            Name = name;
            OrderId = orderId;
            DescriptionId = descriptionId;
            foreach (CheckStepDocRelevant step in steps)
            {
                // Step names must be unique within a sequence; a duplicate throws.
                _steps.Add(step.Name, step);
            }
        }

        public string Name
        {
            get;
        }

        public int OrderId
        {
            get;
        }

        public string DescriptionId
        {
            get;
        }

        public IEnumerable<CheckStepDocRelevant> Steps
        {
            get
            {
                return (_steps.Values);
            }
        }

        internal CheckStepDocRelevant GetStep(string name)
        {
            return (_steps[name]);
        }
    }

    /// <summary>
    /// A single proof step with the text ids of its pages.
    /// </summary>
    internal class CheckStepDocRelevant
    {
        private readonly Func<DtmMethodArgument, bool> askIfCheckIsEnabled;

        public CheckStepDocRelevant(string name, string headerTextId, string promptTextId, string checkTextId, string failedTextId)
            : this(name, headerTextId, promptTextId, checkTextId, failedTextId, arg => true)
        {
        }

        public CheckStepDocRelevant(string name, string headerTextId, string promptTextId, string checkTextId, string failedTextId, Func<DtmMethodArgument, bool> checkEnabledFunc)
        {
            Name = name;
            HeaderTextId = headerTextId;
            PromptTextId = promptTextId;
            CheckTextId = checkTextId;
            FailedTextId = failedTextId;
            askIfCheckIsEnabled = checkEnabledFunc;
        }

        public string Name
        {
            get;
        }

        public string HeaderTextId
        {
            get;
        }

        public string PromptTextId
        {
            get;
        }

        public string CheckTextId
        {
            get;
        }

        public string FailedTextId
        {
            get;
        }

        public bool IsCheckEnabled(DtmMethodArgument arg)
        {
            return (askIfCheckIsEnabled(arg));
        }
    }

    /// <summary>
    /// A parameter and its label to be documented.
    /// </summary>
    internal class DocRelevantInfo
    {
        public DocRelevantInfo(string parameterId, string labelId)
        {
            ParameterId = parameterId;
            LabelId = labelId;
        }

        public string ParameterId
        {
            get;
        }

        public string LabelId
        {
            get;
        }
    }

    /// <summary>
    /// A proof step with additional documented parameters.
    /// </summary>
    internal class CheckStepExtendedDocRelevant : CheckStepDocRelevant
    {
        public CheckStepExtendedDocRelevant(string name, string headerTextId, string promptTextId, string checkTextId, string failedTextId, DocRelevantInfo[] additionalInfo)
            : base(name, headerTextId, promptTextId, checkTextId, failedTextId)
        {
            AdditionalInfo = additionalInfo;
        }

        public DocRelevantInfo[] AdditionalInfo
        {
            get;
        }
    }
}

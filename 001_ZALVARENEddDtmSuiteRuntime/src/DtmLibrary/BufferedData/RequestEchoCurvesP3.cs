namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.BufferedData
{
    /// <summary>
    /// Request of an echo curve action of a P3 device, handed to the action function as XML: a
    /// false signal suppression command with its distance or range in the device unit.
    /// </summary>
    public class RequestEchoCurvesP3
    {
        private bool falseSignal;
        private int falseSignalAction;
        private double falseSignalFunctionDistance;
        private double falseSignalFunctionRangeFrom;
        private double falseSignalFunctionRangeTo;
        private int unitCode;

        public RequestEchoCurvesP3()
        {
        }

        /// <summary>
        /// Gets or sets whether the request is a false signal suppression command.
        /// </summary>
        public bool FalseSignal
        {
            get { return this.falseSignal; }
            set { this.falseSignal = value; }
        }

        /// <summary>
        /// Gets or sets the false signal command (create, extend, delete ...).
        /// </summary>
        public int FalseSignalAction
        {
            get { return this.falseSignalAction; }
            set { this.falseSignalAction = value; }
        }

        /// <summary>
        /// Gets or sets the distance up to which the command works.
        /// </summary>
        public double FalseSignalFunctionDistance
        {
            get { return this.falseSignalFunctionDistance; }
            set { this.falseSignalFunctionDistance = value; }
        }

        /// <summary>
        /// Gets or sets the start of the range the command works on.
        /// </summary>
        public double FalseSignalFunctionRangeFrom
        {
            get { return this.falseSignalFunctionRangeFrom; }
            set { this.falseSignalFunctionRangeFrom = value; }
        }

        /// <summary>
        /// Gets or sets the end of the range the command works on.
        /// </summary>
        public double FalseSignalFunctionRangeTo
        {
            get { return this.falseSignalFunctionRangeTo; }
            set { this.falseSignalFunctionRangeTo = value; }
        }

        /// <summary>
        /// Gets or sets the unit code of the distances.
        /// </summary>
        public int UnitCode
        {
            get { return this.unitCode; }
            set { this.unitCode = value; }
        }

        /// <summary>
        /// The request as XML ("" if it cannot be written).
        /// </summary>
        public string SerializeXml()
        {
            return GenericSerialization.SerializeObjectToString(this);
        }
    }
}

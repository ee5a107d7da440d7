namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One text of a device error code in one context, given by its text id.
    /// </summary>
    public class ErrorTextContext
    {
        private string labelId;

        public ErrorTextContext()
        {
            labelId = "";
        }

        public string LabelId
        {
            get { return labelId; }
            set { labelId = value; }
        }
    }
}

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// Icon colours of a passed and a failed device test, in the colour text form of
        /// IconMapValue.SerializeColor ("NamedColor:&lt;name&gt;").
        /// </summary>
        protected const string COLOR_TEST_OK = "NamedColor:Green";
        protected const string COLOR_TEST_FAILED = "NamedColor:Red";

        /// <summary>
        /// Parsed DeviceTest_Result of the data set, kept with the text it was parsed from so that
        /// GetMetrologyTestResults parses again only when the text changes.
        /// </summary>
        private MetrologyTestResults _metrologyTestResults;
        private string _metrologyTestResultsSerialized;
    }
}

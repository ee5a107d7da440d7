/*
 * Each call builds a new two-entry selection list for a yes/no parameter. It stores the values "0"
 * and "1", and each item gets its text id and arg.Dictionary for its display text.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// The list of a yes/no parameter: 0 = No, 1 = Yes.
        /// </summary>
        [DtmFunction("Auswahlliste Nein/Ja")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList YesNoList(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();
            li.Items.Add(new SelctionListItem("0", "31164", arg.Dictionary)); // Nein
            li.Items.Add(new SelctionListItem("1", "31274", arg.Dictionary)); // Ja
            return li;
        }
    }
}

/*
 * A plain list of SelectionList objects that adds no members.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public class SelectionListCollection : List<SelectionList>
    {
    }
}

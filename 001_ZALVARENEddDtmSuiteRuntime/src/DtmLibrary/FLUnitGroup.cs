namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Groups of flow units (FlowUnitGroupSel): all units, the medium dependent mass flows and the
    /// user definable volume flows. MedienAbhaengige to Benutzerdefinierbare is the range of the
    /// groups that have a unit list.
    /// </summary>
    public enum FLUnitGroup
    {
        AlleEinheiten = 0,
        MedienAbhaengige = 1,
        Benutzerdefinierbare = 2
    }
}

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Device variants that choose their own page pictures (PagePictureFiles).
    /// </summary>
    public partial class P3Functions
    {
        #region Bildvarianten

        /// <summary>
        /// PULS WL 61 (the PgPSWL_ pictures). No sub device type id of this runtime identifies it:
        /// the PULS P3 ids (IsPulsP3: 1x161 ... 1x172) number the bus and supply variants, not the
        /// WL 61, and no WL 61 type number appears in the tree. ScalingVisible ("Seite Skalierung
        /// nur bei WL61 anzeigen") answers false in P3Functions and no family overrides it, so no
        /// family of this runtime detects a WL 61 either; the answer is false for every id and the
        /// plain PULS pictures are shown.
        /// </summary>
        [DtmFunction("PULS WL 61 angeschlossen?")]
        [UsedVariables()]
        [UsedFunctions()]
        public bool IsWL61(string subDevTypeId)
        {
            return false;
        }

        /// <summary>
        /// PULS WLS 61 (the PgPSWLS_ pictures). As with IsWL61, no sub device type id of this
        /// runtime identifies the variant (see there), so the answer is false for every id.
        /// </summary>
        [DtmFunction("PULS WLS 61 angeschlossen?")]
        [UsedVariables()]
        [UsedFunctions()]
        public bool IsWLS61(string subDevTypeId)
        {
            return false;
        }

        #endregion
    }
}

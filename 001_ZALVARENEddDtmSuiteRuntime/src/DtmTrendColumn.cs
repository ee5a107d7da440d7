/*
 * Two classes hold data in public, untyped ArrayList fields: one for trend menu icons, one for
 * trend columns. Each constructor creates every list empty, so a new instance has no null lists
 * and all counts are zero. Nothing here adds entries or keeps the lists the same length, so
 * callers must keep any index pairing between lists themselves.
 */
using System;
using System.Collections;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Holds menu icon attributes as ten separate lists rather than one list of objects.
    /// </summary>
    public class DtmTrendMenu
    {
        /// <summary>
        /// ArrayList stores elements as object, so value types are boxed and readers must cast; a
        /// wrong element type fails only when it is cast.
        /// </summary>
        public ArrayList alText; //Text des Icons im Menu
        public ArrayList alMstNr; //Menu-Icon MstNr
        public ArrayList alTypeNr; //Menu-Icon TypeNr
        public ArrayList alTextId; //Menu-Icon TextId
        public ArrayList alValueId; //Menu-Icon ValueId
        public ArrayList alStatusId; //Menu-Icon DiStatusID
        public ArrayList alParentPosition; //Parent in dem List-Array
        public ArrayList alIsParent; //ist das Icon gelb
        public ArrayList alIndexOfCol;
        public ArrayList alUserVisibility;

        /// <summary>
        /// Creates all ten lists empty; the fields stay public and reassignable, so a caller can
        /// still set one to null.
        /// </summary>
        public DtmTrendMenu()
        {
            alText = new ArrayList();
            alMstNr = new ArrayList();
            alTypeNr = new ArrayList();

            alTextId = new ArrayList();
            alValueId = new ArrayList();
            alStatusId = new ArrayList();

            alParentPosition = new ArrayList();
            alIsParent = new ArrayList();
            alIndexOfCol = new ArrayList();
            alUserVisibility = new ArrayList();

        }
    }

    /// <summary>
    /// Holds column attributes as thirteen separate lists, with no link between them enforced here.
    /// </summary>
    public class DtmTrendColumn
    
    {
        //in blocked stored columns
        public ArrayList alColType; //type of column        
        public ArrayList alId; //column content

        //not stored
        public ArrayList alFbNr; //Nummer des Fensters        
        public ArrayList alMmessGr;//Messgröße
        public ArrayList alVisibleUnit; //Anzeigeeinheit
        public ArrayList alStorageUnit; //Speichereinheit
        public ArrayList alUnitString; //Einheit als String
        public ArrayList alFormatDzp; //Dezimalstellen        
        public ArrayList alScaleMin;
        public ArrayList alScaleMax;
        public ArrayList alBlockNr;
        public ArrayList alTypeId;
        public ArrayList alTypeIdNr; //IdNrField
        
        /// <summary>
        /// Creates all thirteen lists empty, so Add and Count work right after construction.
        /// </summary>
        public DtmTrendColumn()
        {
            alColType = new ArrayList();
            alId = new ArrayList();
            alFbNr = new ArrayList();
            alMmessGr = new ArrayList();
            alVisibleUnit = new ArrayList();
            alStorageUnit = new ArrayList();
            alUnitString = new ArrayList();
            alFormatDzp = new ArrayList();
            alScaleMin = new ArrayList();
            alScaleMax = new ArrayList();
            alBlockNr = new ArrayList();
            alTypeId = new ArrayList();
            alTypeIdNr = new ArrayList();
        }
    }
}

/*
 * Turns serialized test-table data into arrays of MetroItem status entries for a device.
 * LoadListP3 deserializes the table, derives a filter string from the device family and bus type
 * of context.DeviceTypeId, and keeps only the test items whose DeviceTypes contain that filter;
 * LoadListPT keeps every item. Both store the deserialized table in the shared mList field, so
 * each call replaces the previous table. Both return null when deserialization throws or yields
 * nothing, or when the table has no categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

using static ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.MetrologieList;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{

    public class MetrologieList
    {
        /// <summary>
        /// Holds the status info.
        /// </summary>
        public class MetroItem
        {
            /// <summary>
            /// Neither loader sets this, so entries built here keep the default 0.
            /// </summary>
            public int NamurState { get; set; }
            /// <summary>
            /// Filled from the test item's Detail value.
            /// </summary>
            public string DetailedState { get; set; }
            /// <summary>
            /// Info oder Option-Text
            /// </summary>
            public string InfoText { get; set; }
            /// <summary>
            /// Info-Text
            /// </summary>
            public string TextId { get; set; }
            /// <summary>
            /// indicates if is valid or not.
            /// </summary>
            public bool IsValid { get; set; }



        }

        /// <summary>
        /// Overwritten by every LoadListP3 or LoadListPT call, even one that later returns null.
        /// </summary>
        private TestTableMin mList;

        /// <summary>
        /// Try to load the test table and retuns the relevant test
        /// </summary>
        /// <param name="data">the application data, containing the metrology information.</param>
        /// <returns>array containing the status info</returns>
        public MetroItem[] LoadListP3(DtmContext context, bool isThreeWire, string data = null)
        {
            // Any deserialization exception is swallowed and turned into a null result.
            try
            {
                mList = GenericSerialization.DeSerializeObjectFromString(data, typeof(TestTableMin)) as TestTableMin;
            }
            catch { return null; }
            if (mList == null) { return null; }

            List<MetroItem> mLl = new List<MetroItem>();
            string filter = "";

            // Family and bus type are both decoded from the device type id, and the same object
            // feeds AddBus below.
            var subDevice = new ZalvarenSubDeviceId(context.DeviceTypeId);
            var deviceFamily = subDevice.FamilyName;

            // Builds the filter matched against each item's DeviceTypes. For example, a BarG3
            // device of measuring type barDif with a HART bus type gives "Dif80_" plus "HART",
            // i.e. "Dif80_HART".
            switch (deviceFamily)
            {
                case "PulsG3"://Puls60
                    filter = "Puls60";
                    break;
                case "FmcwG3"://Fmcw_...
                    filter = "Fmcw_";
                    filter = AddBus(filter, subDevice, context.DeviceTypeId);
                    break;
                case "Bar1xG3"://Bar2x_... ,Bar2x3_...
                    // isThreeWire selects the 3L or 2L variant, and no bus suffix is added for
                    // this family.
                    filter = isThreeWire ? "Bar2x3x_3L" : "Bar2x3x_2L";
                    break;
                case "BarG3"://Bar 80, 82, 85 ,87
                    filter = subDevice.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif ? "Dif80_" : "Bar80_";
                    filter = AddBus(filter, subDevice, context.DeviceTypeId);
                    break;
                case "FlexG3":
                    filter = "Flex80_";
                    filter = AddBus(filter, subDevice, context.DeviceTypeId);
                    break;
                case "Fmcw-v2G3"://Puls_...
                    filter = "Puls3x_";
                    filter = AddBus(filter, subDevice, context.DeviceTypeId);
                    break;
                case "PointG3":
                    filter = isThreeWire ? "Point2x_3L" : "Point2x_2L";
                    break;
                case "Puls-P4G3"://Puls60
                    filter = "Puls6x";
                    break;
                // An unknown family returns null before the categories are even checked.
                default: //Thats an error
                    return null;
            }

            //if no valid categoies available, return null
            if (mList.Categories == null) { return null; }
            // An empty category list is treated like a missing one and yields null rather than an
            // empty array.
            if(mList.Categories.Count == 0) { return null; }


            //Loop through the categories, if filterstring matches, add to result list.
            foreach (TestCategory itemCategory in mList.Categories)
            {
                foreach (TestItem item in itemCategory.Items)
                {
                    // If no item matches, the result is an empty array, not null.
                    if (item.DeviceTypes.IndexOf(filter) >= 0)
                    {
                        // Results keep category order, then item order. The category's TextId
                        // becomes InfoText and the item's DetailTextTextId becomes TextId.
                        var result = new MetroItem();
                        result.InfoText = itemCategory.TextId;
                        result.TextId = item.DetailTextTextId;
                        result.DetailedState = item.Detail;
                        result.IsValid = true;
                        mLl.Add(result);
                    }
                }
            }


      
            //return the result list
            return mLl.ToArray();
        }

        /// <summary>
        /// Uses the same loading and null rules as LoadListP3, but without device filtering. Every
        /// item of every category is returned, flattened in category order, and context is not
        /// used.
        /// </summary>
        public MetroItem[] LoadListPT(DtmContext context, string data = null)
        {
            try
            {
                mList = GenericSerialization.DeSerializeObjectFromString(data, typeof(TestTableMin)) as TestTableMin;
            }
            catch { return null; }
            if (mList == null) { return null; }

            var results = new List<MetroItem>();

            //if no valid categoies available, return null
            if (mList.Categories == null) { return null; }
            if (mList.Categories.Count == 0) { return null; }


            //Loop through the categories and add every item to the result list.
            foreach (TestCategory itemCategory in mList.Categories)
            {
                foreach (TestItem item in itemCategory.Items)
                {
                    var result = new MetroItem();
                    result.InfoText = itemCategory.TextId;
                    result.TextId = item.DetailTextTextId;
                    result.DetailedState = item.Detail;
                    result.IsValid = true;
                    results.Add(result);
                }
            }

            //return the result list
            return results.ToArray();
        }

        /// <summary>
        /// Appends a bus suffix to a filter prefix. The three listed dtmId values take "SIL"
        /// regardless of bus type; otherwise the bus type of devid decides. For example, "Fmcw_"
        /// with bus type pb becomes "Fmcw_PB".
        /// </summary>
        private string AddBus(string id, ZalvarenSubDeviceId devid, string dtmId)
        {
            //SIL device?
            if (dtmId == "31181" || dtmId == "51181" || dtmId == "81181") { return id + "SIL"; }

            //Normal devices
            switch (devid.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.undefined: return id + "4_20";
                // All three HART variants share the "HART" suffix.
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2: return id + "HART";
                case ZalvarenSubDeviceId.BusTypes.pb: return id + "PB";
                case ZalvarenSubDeviceId.BusTypes.ff: return id + "FF";
                case ZalvarenSubDeviceId.BusTypes.modbus: return id + "MODBUS";
                case ZalvarenSubDeviceId.BusTypes.sdi: return id + "SDI";
                // Bus types not listed leave the prefix unchanged, so the filter gets no bus
                // suffix.
                default: return id;
            }
        }

    }

}

using System.Collections.Generic;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The ISCO Parshall flumes, read from xml/IscoParshalFlumes.xml. The position of a flume in
    /// Flumes is its value in the flume selection list.
    /// </summary>
    public class FlowChannelList
    {
        private List<FlowChannel> flumes;

        public FlowChannelList()
        {
            flumes = new List<FlowChannel>();
        }

        [XmlArrayItem(typeof(FlowChannel))]
        public List<FlowChannel> Flumes
        {
            get { return flumes; }
            set { flumes = value; }
        }

        /// <summary>
        /// Makes every flume give its formula in this unit.
        /// </summary>
        public void SelectUnit(FlowUnit unit)
        {
            foreach (FlowChannel flume in flumes)
            {
                flume.SelectedUnit = unit;
            }
        }

        /// <summary>
        /// Selection list of the flume names, valued by their index in Flumes.
        /// </summary>
        public SelectionList FlumeSelectionList()
        {
            SelectionList list = new SelectionList();
            for (int i = 0; i < flumes.Count; i++)
            {
                list.Items.Add(new SelctionListItem(i, flumes[i].Name));
            }
            return list;
        }
    }
}

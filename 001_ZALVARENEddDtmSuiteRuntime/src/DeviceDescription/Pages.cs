/*
 * Holds the pages of a device description together with a version attribute that defaults to
 * "0.0.0", and offers a name-based lookup and two scans over Items. The scans return either a new
 * array of names or a new collection that refers to the same Page objects, so changes made through
 * that collection affect the pages in Items.
 */
using System;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class Pages
    {
        #region Fields

        [XmlArray(ElementName = "Items"), XmlArrayItem(typeof(Page))]
        public PageCollection Items;

        private string version;

        #endregion

        #region Constructor

        public Pages()
        {
            Items = new PageCollection();
            version = "0.0.0";
        }
#endregion

        #region DataProperties
        [XmlAttribute]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

#endregion

        #region Methodes
        /// <summary>
        /// gets a page by its name
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>page if exists page with name name, otherwise return null</returns>
        public Page getPageByName(string name)
        {
            return (Items.GetItemByName(name));
        }

        /// <summary>
        /// returns the names of all existing pages
        /// </summary>
        /// <returns>name list</returns>
        public string[] GetPageNames()
        {
            // The names follow Items order, and the array is empty when Items is empty.
            string[] pageNameList = new string[Items.Count];

            for (int i = 0; i < Items.Count; i++)
            {
                pageNameList[i] = Items[i].Name;
            }
            return pageNameList;
        }
#endregion

        #region Helper methods
        public PageCollection GetPagesWithAdditionalHelpProperty()
        { 
            // Only pages whose OnlineHelpMode is AdditionalHelp are added; GenericPage and
            // UseGlobalHelp play no part in the choice.
            PageCollection pages = new PageCollection();

            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].OnlineHelpMode == Page.HelpMode.AdditionalHelp)
                {
                    pages.Add(Items[i]);
                }
            }

            return pages;
        }
#endregion
    }
}

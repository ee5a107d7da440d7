using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Definition of which step is next (according to the convention used by ram2)
    /// </summary>
    public class NextWizardPage
        {
        /// <summary>
        /// Names the target page. CalculateMaxWizardSteps looks it up among the wizard's Items by
        /// name.
        /// </summary>
        private string page;

        /// <summary>
        /// Ram2 next page step  
        /// </summary>
        [XmlAttribute]
        public string Page
            {
            get { return page; }
            // Stored trimmed. A null value throws NullReferenceException.
            set { page = value.Trim(); }
            }


        private string branchMethod;


        /// <summary>
        /// Default constructor
        /// </summary>
        public NextWizardPage()
            {
            page = string.Empty;
            branchMethod = string.Empty;
            }


        /// <summary>
        /// Compares the parameter to this parameter
        /// </summary>
        /// <param name="obj">Method to be compared to this method</param>
        /// <returns></returns>
        public bool CompareTo(NextWizardPage obj)
            {
            // Two links are equal when their Page values are equal.
            if (this.page != obj.Page)
                return false;
            else
                return true;
            }

        /// <summary>
        /// Make a deep copy of the descriptor 
        /// </summary>
        /// <returns></returns>
        public NextWizardPage Clone()
            {
            // Only Page is carried over to the copy.
            NextWizardPage obj = new NextWizardPage();

            obj.Page = this.Page;


            return obj;
            }

        }
    }

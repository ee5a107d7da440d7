namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Every constructor sets DataValid to true and LastStep to false. BlockNo and ItemNo are empty
    /// unless passed in.
    /// </summary>
    public class AssiStep
        {
        private string name;
        private string control;
        private Page page;
        private int no;
        private bool lastStep;
        private string infoLabel;
        private string blockNo;
        private string itemNo;
        private bool dataValid;
        /// <summary>
        /// The public fields are set by no constructor, so they start as null, 0 or false.
        /// </summary>
        public string BlockType;
        public int MeasurementLoopNo;

        public string Clipboard;

        public bool JumpOver;



        /// <summary>
        /// Initializes an instance of the class AssiStep
        /// </summary>
        public AssiStep(string name, int no, string control)
            {
            // This form leaves page null, so PageName throws for steps built with a control name.
            this.name = name;
            this.control = control;
            this.no = no;
            this.lastStep = false;
            this.page = null;
            this.blockNo = "";
            this.itemNo = "";
            this.dataValid = true;

            }


        /// <summary>
        /// Initializes an instance of the class AssiStep
        /// </summary>
        public AssiStep(string name, int no, Page pg)
            {
            this.name = name;
            // Steps built from a Page get an empty Control.
            this.control = "";
            this.no = no;
            this.lastStep = false;
            this.page = pg;
            this.blockNo = "";
            this.itemNo = "";
            this.dataValid = true;
            }


        /// <summary>
        /// Initializes an instance of the class AssiStep
        /// </summary>
        public AssiStep(string name, int no, Page pg, string blockNo)
            {
            this.name = name;
            this.control = "";
            this.no = no;
            this.lastStep = false;
            this.page = pg;
            this.blockNo = blockNo;
            this.itemNo = "";
            this.dataValid = true;
            }


        /// <summary>
        /// Initializes an instance of the class AssiStep
        /// </summary>
        public AssiStep(string name, int no, Page pg, string blockNo, string itemNo)
            {
            this.name = name;
            this.control = "";
            this.no = no;
            this.lastStep = false;
            this.page = pg;
            this.blockNo = blockNo;
            this.itemNo = itemNo;
            this.dataValid = true;
            }


        /// <summary>
        /// Gets or sets the description of the step in the assistant
        /// </summary>
        public string Name
            {
            get { return name; }
            set { name = value; }
            }


        ///<summary>
        /// Gets or sets the name of the control to be changed
        /// </summary>
        public string Control
            {
            get { return control; }
            set { control = value; }
            }


        ///<summary>
        /// Gets the name of the page of this step
        /// </summary>
        public string PageName
            {
            // Throws NullReferenceException when the step has no page.
            get { return page.Name; }
            }


        /// <summary>
        /// Gets or sets the number of this step
        /// </summary>
        public int No
            {
            get { return no; }
            set { no = value; }
            }

        /// <summary>
        /// Gets or sets whether this step is the last one
        /// </summary>
        public bool LastStep
            {
            get { return lastStep; }
            set { lastStep = value; }
            }


        /// <summary>
        /// Gets or sets the number of the device instance
        /// </summary>
        public string BlockNo
            {
            get { return blockNo; }
            set { blockNo = value; }
            }

        /// <summary>
        /// Gets or sets whether this step is valid
        /// </summary>
        public bool DataValid
            {
            get { return dataValid; }
            set { dataValid = value; }
            }


        /// <summary>
        /// Gets or sets the item number
        /// </summary>
        public string ItemNo
            {
            get { return itemNo; }
            set { itemNo = value; }
            }

        public string InfoLabel
            {
            get { return infoLabel; }
            set { infoLabel = value; }
            }


        // a property that can be used by applications to store application specific data in a wizard step
        public object ApplicationSpecificData
            {
            get; set;
            }
        }
    }

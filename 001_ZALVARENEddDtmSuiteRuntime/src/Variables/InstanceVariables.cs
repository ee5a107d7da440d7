/*
 * Holds a device's parameter data set as plain variables plus block groups (each group a list of
 * numbered blocks with their own variables) and round-trips it through XML. Values live as strings
 * in InstanceVariable and are read or written through typed accessors that parse on demand and
 * fall back to 0 or false. Merge and MergeParameters copy variable references from another set
 * into this one, with flags for overwriting, pruning and keeping offline edits. BuildDatasetStatus
 * folds every variable's status into one data-set status. Lookups go by ID, block type and block
 * number, compared as strings.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Text;
using System.Linq;
using Newtonsoft.Json;

namespace ZALVAREN.EddDtmSuite.Runtime.Variables
{
    public partial class InstanceVariables
    {
        /// <summary>
        /// Numeric values are defaultData=1, validModified=2, allDataLoaded=3, invalidModified=4;
        /// these integers are what status2GtStatus1 compares when ranking statuses.
        /// </summary>
        public enum InstanceDataStatusTypes
        {
            defaultData = 1, validModified, allDataLoaded,invalidModified
        }

        public enum StorageState
        {
            transient, persistent
        }

        public enum InstanceDataTypes
        {
            Int, Real, Ascii, Bool, DateTime, IpAddress, Version, BinHex, Special
        }

        /// <summary>
        /// none is -1, so SB..CB get 0..9, the same order the initializeGroups constructor adds
        /// groups in.
        /// </summary>
        public enum BlockTypes
        {
            none = -1, SB, EB, FB, AB, LT, PB, MB, FFB, TB, CB 
        }

        public enum UploadStateInfo
        {
            legacyDataset = -1, noUpload = 0, partialUpload = 1, standardUpload = 2
        }

        /// <summary>
        /// Global data-set flags kept as plain ints so they serialize as XML attributes; Merge
        /// copies most of them when copyGlobalState is set.
        /// </summary>
        private int persistent;
        private int dataSetState;
        private int modifiedInDevice;
        private InstanceDataStatusTypes provDataSetState;
        private int uploadState;

        /// <summary>
        /// Each entry may be a scalar InstanceVariable or an InstanceVariableArray; both item types
        /// must be listed so XmlSerializer can tell the derived type apart when writing and
        /// reading.
        /// </summary>
        [XmlArrayItem(typeof(InstanceVariable))]
        [XmlArrayItem(typeof(InstanceVariableArray))]
        public InstanceVariableCollection Variables;

        [XmlArrayItem(typeof(BlockGroup))]
        public BlockGroups Groups;

        /// <summary>
        /// XmlSerializer uses this parameterless constructor, so Groups starts empty and
        /// deserialized groups are appended into it without duplicates. provDataSetState starts at
        /// allDataLoaded and uploadState at legacyDataset.
        /// </summary>
        public InstanceVariables()
        {
            Variables = new InstanceVariableCollection();
            persistent = 0;
            dataSetState = 1;
            modifiedInDevice = 0;
            Groups = new BlockGroups();
            provDataSetState = InstanceDataStatusTypes.allDataLoaded;
            uploadState = (int)UploadStateInfo.legacyDataset;
        }

        /// <summary>
        /// With initializeGroups true, one empty group per block type is added in BlockTypes order,
        /// so group index n matches (int)BlockTypes value n. With false, Groups stays empty.
        /// </summary>
        public InstanceVariables(bool initializeGroups)  
        {
            Variables = new InstanceVariableCollection();
            persistent = 0;
            dataSetState = 1;
            modifiedInDevice = 0;
            uploadState = (int)UploadStateInfo.legacyDataset;

            Groups = new BlockGroups();
            if (initializeGroups)
            {
                this.Groups.Add(new BlockGroup("SB"));
                this.Groups.Add(new BlockGroup("EB"));
                this.Groups.Add(new BlockGroup("FB"));
                this.Groups.Add(new BlockGroup("AB"));
                this.Groups.Add(new BlockGroup("LT"));
                this.Groups.Add(new BlockGroup("PB"));
                this.Groups.Add(new BlockGroup("MB"));
                this.Groups.Add(new BlockGroup("FFB"));
                this.Groups.Add(new BlockGroup("TB"));
                this.Groups.Add(new BlockGroup("CB"));
            }
        }

        /// <summary>
        /// Persistent, DataSetState, ModifiedInDevice and UploadState are written as XML attributes
        /// of the root element; ProvDataSetState is XmlIgnore and therefore lost on a
        /// serialize/deserialize round trip.
        /// </summary>
        [XmlAttribute]
        public int Persistent
        {
            get { return persistent; }
            set { persistent = value; }
        }

        [XmlAttribute]
        public int DataSetState
        {
            get { return dataSetState; }
            set { dataSetState = value; }
        }

        [XmlAttribute]
        public int ModifiedInDevice
        {
            get { return modifiedInDevice; }
            set { modifiedInDevice = value; }
        }

        [XmlAttribute]
        public int UploadState
        {
            get => uploadState;
            set { uploadState = value; }
        }

        [XmlIgnore]
        public InstanceDataStatusTypes ProvDataSetState
        {
            get { return provDataSetState; }
            set { provDataSetState = value; }
        }

        /// <summary>
        /// Looks the name up in Variables, then HiddenVariables; if neither has it, returns a new
        /// detached Ascii variable holding defaultValue. The fallback is never added to any
        /// collection, so writing to it changes nothing stored.
        /// </summary>
        public InstanceVariable GetVariableOrDefault(string name,string defaultValue)
        {
            var dev = GetVariable(name);
            if (dev == null)
            {
                dev = new InstanceVariable(name, InstanceDataTypes.Ascii) { ValueStr = defaultValue };
            }
            return dev;
        }

        /// <summary>
        /// Same fallback as the string overload, but the default is stored as its decimal string,
        /// e.g. 42 becomes "42"; the data type is still Ascii.
        /// </summary>
        public InstanceVariable GetVariableOrDefault(string name, int defaultValue)
        {
            var dev = GetVariable(name);
            if (dev == null)
            {
                dev = new InstanceVariable(name, InstanceDataTypes.Ascii) { ValueInt = defaultValue };
            }
            return dev;
        }

        /// <summary>
        /// Fallback stores the double through ValueDbl, so infinities become "Infinity" or
        /// "-Infinity" and other values use the current culture's ToString format.
        /// </summary>
        public InstanceVariable GetVariableOrDefault(string name, double defaultValue)
        {
            var dev = GetVariable(name);
            if (dev == null)
            {
                dev = new InstanceVariable(name, InstanceDataTypes.Ascii) { ValueDbl = defaultValue };
            }
            return dev;
        }

        /// <summary>
        /// Block-scoped lookup; the detached fallback also carries blockType and blockNo so callers
        /// can see where it was meant to live.
        /// </summary>
        public InstanceVariable GetVariableOrDefault(string name, string blockType, int blockNo, string defaultValue)
        {
            var dev = GetVariable(name, blockType, blockNo);
            if (dev == null)
            {
                dev = new InstanceVariable(name, InstanceDataTypes.Ascii) { ValueStr = defaultValue, BlockNo = blockNo, BlockType = blockType };
            }
            return dev;
        }

        /// <summary>
        /// Top-level Variables win over HiddenVariables when both contain the same ID; returns null
        /// if neither has it.
        /// </summary>
        public InstanceVariable GetVariable(string name)
        {
            var par = Variables.GetItemByID(name);
            if (par == null && HiddenVariables != null)
            {
                par = HiddenVariables.GetItemByID(name);
            }
            return par;
        }


        /// <summary>
        /// A null, "none" or empty block type means a top-level lookup, including hidden variables.
        /// Otherwise the group is found by type and the block by blockNo.ToString(), e.g. blockNo 3
        /// matches BlockNo "3" but not "03". Block lookups never consult HiddenVariables, and a
        /// missing group or block yields null.
        /// </summary>
        public InstanceVariable GetVariable(string name, string blockType, int blockNo)
        {
            if (blockType == null)
                return GetVariable(name);
            if (blockType=="none" || blockType=="")
                return GetVariable(name);

            var bg = Groups.GetItemByType(blockType);
            if (bg != null)
            {
                var pr = bg.Blocks.GetItemByName(blockNo.ToString());
                if (pr != null)
                {
                    return pr.Variables.GetItemByID(name);
                }
                return null;
            }
            return null;
        }


        /// <summary>
        /// Array elements are stored under the array ID with the index appended, e.g. name "Temp"
        /// and arrayIndex 2 look up "Temp2". Returns null when the variable is missing or is a
        /// scalar rather than an InstanceVariableArray.
        /// </summary>
        public InstanceVariable GetVariable(string name, string blockType, int blockNo, int arrayIndex)
        {
            var varArray = GetVariable(name, blockType, blockNo) as InstanceVariableArray;
            if (varArray == null)
              return null;

            return varArray.Variables.GetItemByID(name + arrayIndex.ToString()); 
        }


        public bool Exists(string name)
        {
            return GetVariable(name) != null;
        }


        public bool Exists(string name, string blockType, int blockNo)
        {
            return GetVariable(name, blockType, blockNo) != null;
        }

        /// <summary>
        /// Full merge: overwrite existing entries, drop entries the source lacks, copy the global
        /// state, and ignore local modified status.
        /// </summary>
        public bool Merge(InstanceVariables data)
        {
            return Merge(data, true, true, true, false);
        }

        /// <summary>
        /// Always returns true. Top-level and hidden lists are merged first, then blocks group by
        /// group. Groups are paired by list position, not by BlockType, so both sets need their
        /// groups in the same order; extra groups on either side are skipped.
        /// </summary>
        public bool Merge(InstanceVariables data, bool overwriteExisting, bool removeDataNotInSrc, bool copyGlobalState, bool excludeModifiedState)
        {
            // Merging a set into itself would let MergeParameters prune and replace entries in a
            // list it is also reading from, so it returns early.
            if (this == data)
                return true;

            MergeParameters(data.Variables, Variables, overwriteExisting, removeDataNotInSrc, excludeModifiedState);

            // Hidden variables are merged only when both sides already have a hidden collection;
            // none is created here.
            if ( data.HiddenVariables != null && HiddenVariables != null)
            {
                MergeParameters(data.HiddenVariables, HiddenVariables, overwriteExisting, removeDataNotInSrc, excludeModifiedState);
            }

            for (int grp = 0; grp < Groups.Count; grp++)
            {
                if (grp < data.Groups.Count)
                {
                    // Blocks missing from this group are created from the source's BlockNo via
                    // int.Parse, so a non-numeric source block number throws here.
                    foreach (Block blk in data.Groups[grp].Blocks)
                    {
                        Block d = Groups[grp].Blocks.GetItemByName(blk.BlockNo);
                        if (d == null)
                        {
                            d = new Block(int.Parse(blk.BlockNo));
                            Groups[grp].Blocks.Add(d);
                            d.BlockType = blk.BlockType;
                        }
                        // Block variables obey the same overwrite, prune and keep-modified flags
                        // as the top-level list.
                        MergeParameters(blk.Variables, d.Variables, overwriteExisting, removeDataNotInSrc, excludeModifiedState);
                    }
                }
            }
            // Copies Persistent, DataSetState, provDataSetState and uploadState; ModifiedInDevice
            // is left as it was.
            if (copyGlobalState)
            {
                Persistent = data.Persistent;
                DataSetState = data.DataSetState;
                provDataSetState = data.provDataSetState;
                uploadState = data.uploadState;
            }
            return true;
        }

        /// <summary>
        /// Copies source entries into the destination by reference, so both lists then share the
        /// same InstanceVariable objects and a later edit shows through both. Always returns true
        /// and does nothing when both arguments are the same list.
        /// </summary>
        public  bool MergeParameters(InstanceVariableCollection varListSrc,InstanceVariableCollection varListDest, bool overwriteExisting, bool removeDataNotInSrc, bool excludeModifiedState)
        {
            if (varListSrc == varListDest)
                return true;

            foreach (InstanceVariable var in varListSrc)
            {
               if (varListDest.GetItemByID(var.ID) != null)
               {
                  if ( overwriteExisting)
                  {
                     // With excludeModifiedState, a destination entry whose status is
                     // validModified keeps its value and the source entry is skipped; entries in
                     // any other status are replaced.
                     if (excludeModifiedState)
                     {
                        if ( varListDest.GetItemByID(var.ID).Status != InstanceDataStatusTypes.validModified)
                        {
                           varListDest[var.ID] = var;
                        }
                     }
               else
                     {
                        varListDest[var.ID] = var;
                     }
                  }
               }
               else
               {
                 // The placeholder is appended and then swapped for the source object by the ID
                 // indexer, so the new entry ends up last and is the source instance itself.
                 varListDest.Add(new InstanceVariable(var.ID, var.DataType));
                  varListDest[var.ID] = var;
               }
            }

            // Removal candidates are gathered first because removing from a List while enumerating
            // it with foreach throws InvalidOperationException.
            if ( removeDataNotInSrc )
            {
                var toRemove = new ArrayList();
                foreach (InstanceVariable var in varListDest)
                {
                    if (varListSrc.GetItemByID(var.ID) == null)
                        toRemove.Add(var);
                }
                for (int i = 0;i < toRemove.Count;i++)
                {
                    var var = toRemove[i] as InstanceVariable;
                    varListDest.Remove(var);
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the modified flag on top-level and block variables; the call is virtual, so
        /// arrays also clear their elements. Hidden variables are not touched and status is left as
        /// it is.
        /// </summary>
        public void ResetModified()
        {
            foreach (InstanceVariable dev in Variables)
            {
                dev.ResetModified();
            }
            for (int grp = 0; grp < Groups.Count; grp++)
            {
                foreach (Block blk in Groups[grp].Blocks)
                {
                    foreach (InstanceVariable dev in blk.Variables)
                    {
                        dev.ResetModified();
                    }
                }
            }
        }

        /// <summary>
        /// Sets every top-level and block variable back to defaultData through the Status setter;
        /// hidden variables and array elements keep their status.
        /// </summary>
        public void ResetStateOfAllParameters()
        {
            foreach (InstanceVariable dev in Variables)
            {
                dev.Status = InstanceDataStatusTypes.defaultData;
            }
            for (int grp = 0; grp < Groups.Count; grp++)
            {
                foreach (Block blk in Groups[grp].Blocks)
                {
                    foreach (InstanceVariable dev in blk.Variables)
                    {
                        dev.Status = InstanceDataStatusTypes.defaultData;
                    }
                }
            }
        }
        /// <summary>
        /// Same as the parameterless reset, except variables whose ID is in excludedParameters keep
        /// their status. The match is exact and case-sensitive, and a null array makes
        /// Enumerable.Contains throw ArgumentNullException.
        /// </summary>
        public void ResetStateOfAllParameters(string[] excludedParameters)
        {
            foreach (InstanceVariable dev in Variables)
            {
                if (!excludedParameters.Contains(dev.ID))
                    dev.Status = InstanceDataStatusTypes.defaultData;
            }
            for (int grp = 0; grp < Groups.Count; grp++)
            {
                foreach (Block blk in Groups[grp].Blocks)
                {
                    foreach (InstanceVariable dev in blk.Variables)
                    {
                        if (!excludedParameters.Contains(dev.ID))
                            dev.Status = InstanceDataStatusTypes.defaultData;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the BlockType of each group in list order, e.g. the initializeGroups constructor
        /// yields SB, EB, FB, AB, LT, PB, MB, FFB, TB, CB.
        /// </summary>
        public string[] BlockNames
        {
            get
            {
                var lst = new ArrayList();
                for (int i = 0; i < Groups.Count; i++)
                {
                    lst.Add(Groups[i].BlockType);
                }
                var result = new string[lst.Count];
                lst.CopyTo(result);
                return result;
            }
        }

        /// <summary>
        /// Folds top-level and block variable statuses into the highest-ranked one. The rank is
        /// defaultData &lt; allDataLoaded &lt; validModified &lt; invalidModified. For statuses 3,
        /// 2, 3 the result goes 1 to 3 to 2 and stays 2, giving validModified. Hidden variables and
        /// array elements are not counted, and an empty set gives defaultData.
        /// </summary>
        public InstanceDataStatusTypes BuildDatasetStatus()
        {
            int res = (int) InstanceDataStatusTypes.defaultData;
            foreach (InstanceVariable var in Variables)
            {
                int val = (int) var.Status;
                if (status2GtStatus1(res, val))
                {
                    res = val;
                }
            }

            for (int grp = 0; grp < Groups.Count; grp++)
            {
                foreach(Block blk in Groups[grp].Blocks)
                {
                    foreach (InstanceVariable var in blk.Variables)
                    {
                        int val = (int) var.Status;
                        if (status2GtStatus1(res, val))
                        {
                            res = val;
                        }
                    }
                }
            }
            return (InstanceDataStatusTypes) res;
        }

        /// <summary>
        /// Answers whether stat2 should replace the current result stat1. From defaultData (or 0)
        /// any different value wins. validModified yields only to invalidModified, allDataLoaded
        /// yields to either modified state, and invalidModified never yields.
        /// </summary>
        private bool status2GtStatus1(int stat1, int stat2)
        {
            switch (stat1)
            {
                case 0:
                case ((int) InstanceDataStatusTypes.defaultData):
                    if (stat2 != stat1) return true;
                    break;

                case ((int) InstanceDataStatusTypes.validModified):
                    if (stat2 == ((int) InstanceDataStatusTypes.invalidModified)) return true;
                    break;

                case ((int) InstanceDataStatusTypes.allDataLoaded):
                    if ((stat2 == ((int) InstanceDataStatusTypes.validModified))
                         || (stat2 == ((int) InstanceDataStatusTypes.invalidModified))) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Maps the exact, case-sensitive group name to the enum; anything else, including null or
        /// lowercase names, gives BlockTypes.none.
        /// </summary>
        public static BlockTypes StringToBlockTypes(string strType)
        {
            switch (strType)
            {
                case "SB": return BlockTypes.SB;
                case "EB": return BlockTypes.EB;
                case "FB": return BlockTypes.FB;
                case "AB": return BlockTypes.AB;
                case "PB": return BlockTypes.PB;
                case "LT": return BlockTypes.LT;
                case "MB": return BlockTypes.MB;
                case "TB": return BlockTypes.TB;
                case "CB": return BlockTypes.CB;
                case "FFB": return BlockTypes.FFB;
                default: return BlockTypes.none;
            }
        }

        /// <summary>
        /// XmlIgnore, so hidden variables never reach the serialized XML; they must be set from
        /// outside after deserialization if needed.
        /// </summary>
        [XmlIgnore]
        public InstanceVariableCollection HiddenVariables { get; set; }

        /// <summary>
        /// Only adds the CB group when it is missing; it goes at the end of the list, so it lands
        /// at the same index as BlockTypes.CB only when all nine earlier groups are present and in
        /// order.
        /// </summary>
        public void UpdateBlockGroups()
        {
            // to work with old xml-files we need to check for CB groups
            if (Groups.GetItemByType("CB") == null)
            {
                Groups.Add(new BlockGroup("CB"));
            }
        }

        #region Serializer 
        /// <summary>
        /// Serializes the whole set with XmlSerializer into a string.
        /// </summary>
        public string Serialize()
        {
            var xs = new XmlSerializer(typeof(InstanceVariables));
            var stringWriter = new System.IO.StringWriter();
            xs.Serialize(stringWriter, this);
            string content = stringWriter.ToString();

            // An XML parser normalizes literal tab characters in attribute values to spaces when
            // reading, so tabs are written as the character reference &#x9; to survive being read
            // back.
            if (content.IndexOf("\t") >= 0)
            {
                content = content.Replace("\t", "&#x9;");
            }

            return content;
        }

        /// <summary>
        /// Returns null instead of throwing when the XML cannot be read, so callers must check for
        /// null.
        /// </summary>
        public static InstanceVariables DeSerialize(string content)
        {
            var xs = new XmlSerializer(typeof(InstanceVariables));
            var stringReader = new System.IO.StringReader(content);

            try
            {
                var helper = (InstanceVariables)xs.Deserialize(stringReader);
                // Data sets saved without a CB group get one added right after loading.
                helper.UpdateBlockGroups();
                return helper;
            }
            catch (System.Exception e)
            {
                var msg = e.InnerException;
            }
            return null;
        }
        #endregion Serializer 
    }

    #region BlockGroup

    /// <summary>
    /// One group per block type; Blocks holds numbered Block entries and BlockType is the key used
    /// by BlockGroups.GetItemByType.
    /// </summary>
    public class BlockGroup
    {
        [XmlArrayItem(typeof(Block))]
        public BlockList Blocks;
        private string blockType = "";


        public BlockGroup()
        {
            Blocks = new BlockList();
        }

        public BlockGroup(string blockType)
        {
            Blocks = new BlockList();
            this.blockType = blockType;
        }

        [XmlAttribute]
        public string BlockType
        {
            get { return blockType; }
            set { blockType = value; }
        }
    }

    #endregion BlockGroup
    #region Block
    /// <summary>
    /// One numbered block whose variables are looked up by ID. BlockNo is kept as a string and
    /// compared textually by BlockList.
    /// </summary>
    public class Block
    {
        private string blockNo;
        private string blockType;

        [XmlArrayItem(typeof(InstanceVariable))]
        [XmlArrayItem(typeof(InstanceVariableArray))]
        public InstanceVariableCollection Variables;

        public Block()
        {
            Variables = new InstanceVariableCollection();
        }

        public Block(int no)
        {
            blockNo = no.ToString();
            Variables = new InstanceVariableCollection();
        }

        [XmlAttribute]
        public string BlockNo
        {
            get
            {
                return blockNo;
            }
            set
            {
                blockNo = value;
            }
        }

        /// <summary>
        /// Parses BlockNo on every read, so a null or non-numeric BlockNo throws; it is excluded
        /// from XML and JSON.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int BlockNoInt
        {
            get
            {
                return Int32.Parse(blockNo);
            }
        }

        [XmlAttribute]
        public string BlockType
        {
            get
            {
                return blockType;
            }
            set
            {
                blockType = value;
            }
        }

        public void ResetModified()
        {
            foreach (var dev in Variables)
            {
                dev.ResetModified();
            }
        }

        /// <summary>
        /// True when at least one of the block's variables has a nonzero Modified value; an empty
        /// block reports false.
        /// </summary>
        public Boolean Modified
        {
            get
            {
                Boolean res = false;
                foreach (InstanceVariable dev in Variables)
                {
                    res |= dev.Modified != 0;
                }
                return res;
            }
        }

        /// <summary>
        /// Sets status and modified flag for each variable of the block, mapping modified true to 1
        /// and false to 0.
        /// </summary>
        public void SetStatus(InstanceVariables.InstanceDataStatusTypes stat, Boolean modified)
        {
            foreach (InstanceVariable var in Variables)
            {
                var.Status = stat;
                var.Modified = (modified) ? 1 : 0;
            }
        }
    }
        #endregion Block
    #region InstanceVariable

    public partial class InstanceVariable
    {
        /// <summary>
        /// Text written to ValueStr for infinite double or float values and recognized again by
        /// DoubleParse and FloatParse.
        /// </summary>
        public static string PositiveInfinite = "Infinity";
        public static string NegativeInfinite = "-Infinity";

        private string id;
        private string valueStr;

        private InstanceVariables.InstanceDataTypes dataType;
        private InstanceVariables.InstanceDataStatusTypes status;
        private int modified;

        private int blockNo;
        private string blockType;
        private int parameterStatus;

        /// <summary>
        /// Creates an empty Ascii variable in defaultData status; used by XmlSerializer and as the
        /// target of Clone.
        /// </summary>
        public InstanceVariable()
        {
            id = "";
            valueStr = "";
            status = InstanceVariables.InstanceDataStatusTypes.defaultData;
            dataType = InstanceVariables.InstanceDataTypes.Ascii;
            modified = 0;

            blockNo = 0;
            blockType = "";
            parameterStatus = 0;
        }

        public InstanceVariable(string Id, InstanceVariables.InstanceDataTypes dataType)
        {
            id = Id;
            valueStr = "";
            this.dataType = dataType;
            status = InstanceVariables.InstanceDataStatusTypes.defaultData;
            blockNo = 0;
            blockType = "";
        }
        public InstanceVariable(string Id, InstanceVariables.InstanceDataTypes dataType, int blockNo, string blockType)
        {
            id = Id;
            valueStr = "";
            this.dataType = dataType;
            status = InstanceVariables.InstanceDataStatusTypes.defaultData;
            this.blockNo = blockNo;
            this.blockType = blockType;
        }

        /// <summary>
        /// Copies each scalar field into a new instance; strings are immutable, so the copy is
        /// independent of the original.
        /// </summary>
        public InstanceVariable Clone()
        {
            var item = new InstanceVariable();
            item.BlockNo = BlockNo;
            item.BlockType = BlockType;
            item.DataType = DataType;
            item.ID = ID;
            item.Modified = Modified;
            item.ParameterStatus = ParameterStatus;
            item.Status = Status;
            item.ValueStr = ValueStr;
            return item;
        }

#region XML
        /// <summary>
        /// Mo, St, VS, DT, BN and BT are the short names written as XML attributes; Modified,
        /// Status, ValueStr, DataType, BlockNo and BlockType read and write the same fields but are
        /// hidden from XML and JSON.
        /// </summary>
        [XmlAttribute]
        public int Mo
        {
            get
            {
                return modified;
            }
            set
            {
                modified = value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int Modified
        {
            get
            {
                return modified;
            }
            set
            {
                modified = value;
            }
        }

        [XmlAttribute]
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [XmlAttribute]
        public InstanceVariables.InstanceDataStatusTypes St
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        [XmlIgnore]
        [JsonIgnore]
        public InstanceVariables.InstanceDataStatusTypes Status
        {
            // Assigning Status also calls SetDebug(true); the SetOffline and SetOnline methods
            // write the field directly and skip that call.
            get
            {
                return status;
            }
            set
            {
                status = value;
                SetDebug(true);
            }
        }


        [XmlIgnore]
        public int ParameterStatus
        {
            get
            {
                return parameterStatus;
            }
            set
            {
                parameterStatus = value;
            }
        }

        [XmlAttribute]
        public string VS
        {
            get
            {
                return ValueStr;
            }
            set
            {
                ValueStr = value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string ValueStr
        {
            get
            {
                return valueStr;
            }
            set
            {
                valueStr = value;
                SetDebug(false);
            }
        }

        /// <summary>
        /// Returns 0 for an empty string or any text Int32.Parse rejects, such as "12.5" or a value
        /// beyond the Int32 range; the setter stores the decimal string.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int ValueInt
        {
            get
            {
                Int32 res = 0;
                if (ValueStr == "")
                    return 0;

                try
                {
                    res = Int32.Parse(ValueStr);
                }
                catch
                {
                    res = 0;
                }
                return res;
            }
            set
            {
                ValueStr = value.ToString();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public long ValueLong
        {
            get
            {
                if (ValueStr == "")
                    return 0;

                try
                {
                    return long.Parse(ValueStr);
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                ValueStr = value.ToString();
            }
        }

        /// <summary>
        /// Only the exact text "1" reads as true; "true", "0" or empty read as false. The setter
        /// writes "1" or "0".
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool ValueBool
        {
            get
            {
                if (string.IsNullOrEmpty(ValueStr))
                    return false;

                return ValueStr == "1";
            }
            set
            {
                ValueStr = value ? "1" : "0";
            }
        }

        private void SetDebug(bool stat = false)
        {
        }

        /// <summary>
        /// The getter goes through DoubleParse, so "Infinity" and "-Infinity" map back to the
        /// infinities and unparsable text gives 0. The setter writes infinities as those words and
        /// other values with the current culture's ToString.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public double ValueDbl
        {
            get
            {
                double res = 0;
                if (ValueStr == "")
                    return 0;

                try
                {
                    res = DoubleParse(ValueStr);
                }
                catch
                {
                    res = 0;
                }
                return res;
            }
            set
            {
                if (double.IsNegativeInfinity(value))
                {
                    ValueStr = NegativeInfinite;
                    return;
                }

                if (double.IsPositiveInfinity(value))
                {
                    ValueStr = PositiveInfinite;
                    return;
                }

                ValueStr = value.ToString();
            }
        }

        /// <summary>
        /// Works like ValueDbl but through FloatParse, so float and double infinities share the
        /// same stored text.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public float ValueFloat
        {
            get
            {
                float res = 0;
                if (ValueStr == "")
                    return 0;

                try
                {
                    res = FloatParse(ValueStr);
                }
                catch
                {
                    res = 0;
                }
                return res;
            }
            set
            {
                if (float.IsNegativeInfinity(value))
                {
                    ValueStr = NegativeInfinite;
                    return;
                }

                if (float.IsPositiveInfinity(value))
                {
                    ValueStr = PositiveInfinite;
                    return;
                }

                ValueStr = value.ToString();
            }
        }

        [XmlAttribute]
        public InstanceVariables.InstanceDataTypes DT
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public InstanceVariables.InstanceDataTypes DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        [XmlAttribute]
        public int BN
        {
            get
            {
                return blockNo;
            }
            set
            {
                blockNo = value;
            }
        }
        [XmlIgnore]
        [JsonIgnore]
        public int BlockNo
        {
            get
            {
                return blockNo;
            }
            set
            {
                blockNo = value;
            }
        }
        [XmlAttribute]
        public string BT
        {
            get
            {
                return blockType;
            }
            set
            {
                blockType = value;
            }
        }
        [XmlIgnore]
        [JsonIgnore]
        public string BlockType
        {
            get
            {
                return blockType;
            }
            set
            {
                blockType = value;
            }
        }
        #endregion XML

        /// <summary>
        /// Clears only the modified flag; status stays as it is. InstanceVariableArray overrides
        /// this to clear its elements too.
        /// </summary>
        public virtual void ResetModified()
        {
            modified = 0;
        }

        /// <summary>
        /// Marks a local edit without changing the value: modified becomes 1 and status
        /// validModified.
        /// </summary>
        public void SetOfflineChanged()
        {
            modified = 1;
            status = InstanceVariables.InstanceDataStatusTypes.validModified;
        }

        /// <summary>
        /// The SetOfflineValue overloads store the value through the typed setter and then mark it
        /// as a local edit (validModified, modified 1).
        /// </summary>
        public void SetOfflineValue(string value)
        {
            ValueStr = value;
            status = InstanceVariables.InstanceDataStatusTypes.validModified;
            modified = 1;
        }

        public void SetOfflineValue(int value)
        {
            ValueInt = value;
            status = InstanceVariables.InstanceDataStatusTypes.validModified;
            modified = 1;
        }

        public void SetOfflineValue(double value)
        {
            ValueDbl = value;
            status = InstanceVariables.InstanceDataStatusTypes.validModified;
            modified = 1;
        }

        public void SetOfflineValue(bool value)
        {
            ValueBool = value;
            status = InstanceVariables.InstanceDataStatusTypes.validModified;
            modified = 1;
        }

        /// <summary>
        /// The SetOnlineValue overloads store the value and mark it as read from the device
        /// (allDataLoaded, modified 0), which clears any earlier local-edit mark.
        /// </summary>
        public void SetOnlineValue(string value)
        {
            ValueStr = value;
            status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            modified = 0;
        }

        public void SetOnlineValue(int value)
        {
            ValueInt = value;
            status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            modified = 0;
        }

        public void SetOnlineValue(double value)
        {
            ValueDbl = value;
            status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            modified = 0;
        }

        public void SetOnlineValue(bool value)
        {
            ValueBool = value;
            status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            modified = 0;
        }


        /// <summary>
        /// Trims the text and returns 0 for empty input; the infinity words map to the double
        /// infinities. Otherwise both '.' and ',' are replaced with the separator from
        /// SystemProperties.NumberDecimalSeparator() and parsed with TryParse, returning 0 on
        /// failure.
        /// </summary>
        static double DoubleParse(string stringNum)
        {
            stringNum = stringNum.Trim();
            if (stringNum == "") return 0;

            if (stringNum == PositiveInfinite)
            {
                return double.PositiveInfinity;
            }
            if (stringNum == NegativeInfinite)
            {
                return double.NegativeInfinity;
            }

            var sep = SystemProperties.NumberDecimalSeparator();
            // If the separator is "." then "1,5" becomes "1.5". Text carrying both marks, such as
            // "1,234.5", becomes "1.234.5", which TryParse rejects, so the result is 0.
            stringNum = stringNum.Replace(".", sep);
            stringNum = stringNum.Replace(",", sep);
            double d;
            try
            {
                if (!double.TryParse(stringNum, out d))
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
            return d;
        }

        /// <summary>
        /// Same steps as DoubleParse, but TryParse produces a float, so values outside the float
        /// range are handled by float.TryParse rather than this code.
        /// </summary>
        static float FloatParse(string stringNum)
        {
            stringNum = stringNum.Trim();
            if (stringNum == "") return 0;

            if (stringNum == PositiveInfinite)
            {
                return float.PositiveInfinity;
            }
            if (stringNum == NegativeInfinite)
            {
                return float.NegativeInfinity;
            }

            var sep = SystemProperties.NumberDecimalSeparator();
            stringNum = stringNum.Replace(".", sep);
            stringNum = stringNum.Replace(",", sep);
            float d;
            try
            {
                if (!float.TryParse(stringNum, out d))
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
            return d;
        }
    }

    #endregion InstanceVariable
    #region InstanceVariableArray

    /// <summary>
    /// An array variable whose elements are plain InstanceVariables with IDs formed as the array ID
    /// plus a zero-based index, e.g. "Temp0", "Temp1".
    /// </summary>
    public class InstanceVariableArray : InstanceVariable
    {
        [XmlArrayItem(typeof(InstanceVariable))]
        public InstanceVariableCollection Variables;

        public InstanceVariableArray() : base()
        {
            Variables = new InstanceVariableCollection();
        }

        public InstanceVariableArray(string Id, InstanceVariables.InstanceDataTypes dataType) : base(Id, dataType)
        {
            Variables = new InstanceVariableCollection();
        }

        public InstanceVariableArray(string Id, InstanceVariables.InstanceDataTypes dataType, int itemCount) : base(Id, dataType)
        {
            Variables = new InstanceVariableCollection();

            InitVariableArray(itemCount);
        }

        /// <summary>
        /// Clears the elements and builds itemCount copies that inherit this array's block, type,
        /// modified flag, status and value; zero or a negative count leaves the array empty.
        /// </summary>
        public void InitVariableArray(int itemCount)
        {
            Variables.Clear();

            for (int i = 0; i < itemCount; i++)
            {
                var item = new InstanceVariable();
                item.BlockNo = this.BlockNo;
                item.BlockType = this.BlockType;
                item.DataType = this.DataType;
                item.ID =this.ID  +i.ToString();
                item.Modified = this.Modified;
                item.Status = this.Status;
                item.ValueStr = this.ValueStr;
                Variables.Add(item);
            }
        }

        /// <summary>
        /// Clears the array's own modified flag and each element's flag; the Modified setter is
        /// used, so element status is untouched.
        /// </summary>
        public override void ResetModified()
        {
            Modified = 0;

            foreach (InstanceVariable dev in Variables)
            {
                dev.Modified = 0;
            }
        }

        /// <summary>
        /// Keeps this array's current element count and refills it from newData. With 3 elements
        /// here and 2 in newData, the third element gets the metadata but an empty ValueStr; extra
        /// source elements are ignored.
        /// </summary>
        public void ImportFrom(InstanceVariableArray newData,bool setModified)
        {
            int count = this.Variables.Count;
            this.Variables.Clear();
            for (int i = 0; i < count; i++)
            {
                var item = new InstanceVariable();
                item.BlockNo = newData.BlockNo;
                item.BlockType = newData.BlockType;
                item.DataType = newData.DataType;
                item.ID = newData.ID + i.ToString();
                // setModified marks every rebuilt element as a local edit; otherwise each element
                // takes the source array's own flag and status, not the source element's.
                if (setModified)
                {
                    item.Modified = 1;
                    item.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                }
                else
                {
                    item.Modified = newData.Modified;
                    item.Status = newData.Status;
                }
                if (i < newData.Variables.Count)
                {
                    item.ValueStr = newData.Variables[i].ValueStr;
                }
                this.Variables.Add(item);
            }
        }

        /// <summary>
        /// Deep-copies the element list by cloning each element. This method hides the base Clone
        /// rather than overriding it, so calling Clone through an InstanceVariable reference
        /// returns a plain InstanceVariable without elements.
        /// </summary>
        public InstanceVariableArray Clone()
        {
            InstanceVariableArray clone = new InstanceVariableArray();
            clone.BlockNo = BlockNo;
            clone.BlockType = BlockType;
            clone.DataType = DataType;
            clone.ID = ID;
            clone.Modified = Modified;
            clone.ParameterStatus = ParameterStatus;
            clone.Status = Status;
            clone.ValueStr = ValueStr;
            clone.Variables = new InstanceVariableCollection();

            for (int i =0;i<Variables.Count;i++)
            {
                clone.Variables.Add(Variables[i].Clone());
            }
            return clone;
        }
    }

    #endregion InstanceVariableArray
    #region Collections
    /// <summary>
    /// The string indexer matches Block.BlockNo as text; setting an unknown number appends the
    /// block, and setting a known one replaces the first match.
    /// </summary>
    public class BlockList : System.Collections.Generic.List<Block>
    {
        public Block this[string blockNo]
        {
            get
            {
                return GetItemByName(blockNo);
            }
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].BlockNo == blockNo)
                    {
                        this[i] = value;
                        return;
                    }
                }
                this.Add(value);
            }
        }

        /// <summary>
        /// Removes the first block whose BlockNo matches; an unknown number does nothing.
        /// </summary>
        public void RemoveByName(string name)
        {
            Block blk = GetItemByName(name);
            if (blk != null)
                Remove(blk);
        }

        public Block GetItemByName(string blockNo)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].BlockNo == blockNo)
                {
                    return this[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Groups keyed by BlockType text; the indexer setter replaces the first group of that type or
    /// appends a new one.
    /// </summary>
    public class BlockGroups : System.Collections.Generic.List<BlockGroup>
    {
        public BlockGroup this[string blockType]
        {
            get
            {
                return GetItemByType(blockType);
            }
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].BlockType == blockType)
                    {
                        this[i] = value;
                        return;
                    }
                }
                this.Add(value);
            }
        }

        public BlockGroup GetItemByType(string blockType)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].BlockType == blockType)
                {
                    return this[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Variables keyed by ID. The string indexer returns null for an unknown ID, and assigning to
    /// it replaces the first match in place or appends, which MergeParameters relies on.
    /// </summary>
    public class InstanceVariableCollection : System.Collections.Generic.List<InstanceVariable>
    {
        public InstanceVariable this[string id]
        {
            get
            {
                return GetItemByID(id);
            }
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].ID == id)
                    {
                        this[i] = value;
                        return;
                    }
                }
                this.Add(value);
            }
        }

        /// <summary>
        /// Linear search that returns the first variable with an exactly equal ID, or null; later
        /// duplicates are never reached.
        /// </summary>
        public InstanceVariable GetItemByID(string id)
        {
            for (int i = 0; i < this.Count; i++)
                {
                if (this[i].ID == id)
                {
                        return this[i];
                    }
                }
                return null;
        }
    }
    #endregion Collections
}

/*
 * Describes one transaction of the vvo protocol: a parameter number, an optional escape form, a
 * list of index entries and the Content variables that receive the answer. EddGetRequest and
 * EddGetResponse render these as comma-separated EDD text. IndexCount and DataLength give the
 * request's index count and byte length, and CompareTo checks two definitions field by field.
 * VvoArrayTransaction adds placeholders that its index-taking overloads replace with an element
 * number.
 */
using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class VvoTransaction :Transaction
    {
        private int number;
        private int escape;

        /// <summary>
        /// Lets XmlSerializer write and read the array with any of the four index classes, each
        /// under its own element name.
        /// </summary>
        [XmlArrayItem(typeof(VvoIndex))]
		[XmlArrayItem(typeof(VvoIndexConst))]
		[XmlArrayItem(typeof(VvoIndexRef))]
		[XmlArrayItem(typeof(VvoIndexEnum))]
        public VvoIndex[] IndexList;

        /// <summary>
        /// Protocol is fixed to vvo, and the empty IndexList lets every loop below run with no
        /// indices.
        /// </summary>
        public VvoTransaction()
        {
            this.Protocol = "vvo";
            IndexList = new VvoIndex[0];

        }

		#region Type defines

		/// <summary>
		/// DataLength sizes these as 1, 2 or 4 bytes, and ASCII by its ArrayLength; BYTEARRAY and
		/// STRUCT add no bytes there.
		/// </summary>
		public enum VVODataTypes
		{
			BYTE,
			UBYTE,
			WORD,
			UWORD,
			LONG,
			ULONG,
			FLOAT,
			ASCII,
			BYTEARRAY,
			STRUCT
		}

		#endregion

		#region Properties

		[XmlAttribute]
		public int Number
		{
			get
			{
				return number;
			}
			set
			{
				number=value;
			}
		}

		[XmlAttribute]
		public int Escape
		{
			get
			{
				return escape;
			}
			set
			{
                escape = value;
			}
		}

		#endregion

        #region Public Methods

        /// <summary>
        /// An escape of 1 puts the 0xfe marker before the number split into low and high byte; 4660
        /// gives 0xfe,52, 18. Any other escape writes the number as is. Each index then appends its
        /// own text: a constant adds its value, a reference adds var&lt;name&gt;(INFO), and an
        /// itemNo enum adds the tmpIdx placeholder that VvoArrayTransaction replaces with a number.
        /// </summary>
        public override string EddGetRequest()
        {
            string retVal = "";
            if (escape == 1)
            {
                int p1 = number & 0xff;
                int p2 = (number >> 8) & 0xff;
                retVal = "0xfe," + p1.ToString() + ", " + p2.ToString();
            }
            else
            {
                retVal = number.ToString();
            }
            foreach (VvoIndex idx in IndexList)
            {
                if (idx is VvoIndexConst)
                {
                    retVal += ", " + ((VvoIndexConst)idx).GetData().ToString();
                }
                if (idx is VvoIndexRef)
                {
                    VvoIndexRef refIdx = idx as VvoIndexRef;
                    retVal += ", var" + refIdx.VariableReference + "(INFO)";
                }
                if (idx is VvoIndexEnum && ((VvoIndexEnum)idx).IndexType == VvoIndexEnum.IndexEnumType.itemNo)
                {
                    retVal += ", tmpIdx(INFO,INDEX)";              
                }
            }
            return retVal;
        }

        /// <summary>
        /// Lists one var&lt;ParameterName&gt; per Content entry, comma-separated, such as varA,
        /// varB; empty Content gives an empty string.
        /// </summary>
        public override string EddGetResponse()
        {
            string retVal = "";
            for (int i = 0; i < Content.Length; i++)
            {
                if (i > 0)
                {
                    retVal += ", ";
                }
                retVal += "var" + Content[i].ParameterName;
            }
            return retVal;
        }
       
        #endregion

        #region Public readonly properties

        /// <summary>
        /// Returns the number of indices
        /// </summary>
        public int IndexCount
        {
            // Escape 0 counts the number as one entry; any other escape counts three, matching the
            // marker and two number bytes that EddGetRequest writes when escape is 1.
            get
            {
                if (escape == 0)
                {
                    return IndexList.Length + 1;
                }
                else
                {
                    return IndexList.Length + 3;
                }
            }
        }

        /// <summary>
        /// Returns the datalen of the request
        /// </summary>
        public int DataLength
        {
            get
            {

                // Example: UWORD, FLOAT and an ASCII entry with ArrayLength 0 total 2 + 4 + 16 =
                // 22 bytes.
                int ret = 0;
                for (int i = 0; i < Content.Length; i++)
                {
                    switch (Content[i].DataType)
                    {
                        case VVODataTypes.BYTE:
                        case VVODataTypes.UBYTE:
                            ret += 1;
                            break;
                        case VVODataTypes.WORD:
                        case VVODataTypes.UWORD:
                            ret += 2;
                            break;
                        case VVODataTypes.LONG:
                        case VVODataTypes.ULONG:
                        case VVODataTypes.FLOAT:
                            ret += 4;
                            break;
                        case VVODataTypes.ASCII:                           
                            if (Content[i].ArrayLength > 0)
                            {
                                ret += Content[i].ArrayLength;
                            }
                            else
                            {
                                // A string without a positive ArrayLength is counted as 16 bytes.
                                ret += 16;  
                            }
                            break;
                    }
                }
                return ret;
            }
        }
        #endregion
        /// <summary>
        /// Escape is compared before IndexCount, so equal counts here mean equal IndexList lengths
        /// and obj.IndexList[i] stays in range. At each position both entries must be the same
        /// kind: constants with equal values, references with equal names, or enums with equal type
        /// and offset. Any other pairing returns false.
        /// </summary>
        public bool CompareTo(VvoTransaction obj)
        {
            if (this.Name != obj.Name) return false;
            if (this.Protocol != obj.Protocol) return false;
            if (this.IsCommand != obj.IsCommand) return false;
            if (this.FFrecordName != obj.FFrecordName) return false;

            if (this.Number != obj.Number) return false;
            if (this.Escape != obj.Escape) return false;
            if (this.Note != obj.Note) return false;

            if (!CompareContensAndProperties(obj)) return false;

            if (this.IndexCount != obj.IndexCount) return false;

            for (int i = 0; i < this.IndexList.Length; i++)
            {
                VvoIndexConst vic = IndexList[i] as VvoIndexConst;
                VvoIndexConst vicObj = obj.IndexList[i] as VvoIndexConst;
                if (vic != null && vicObj != null)
                {
                    if (vic.IndexValue != vicObj.IndexValue) return false;
                }
                else
                {

                    VvoIndexRef vir = IndexList[i] as VvoIndexRef;
                    VvoIndexRef virObj = obj.IndexList[i] as VvoIndexRef;
                    if (vir != null && virObj != null)
                    {
                        if (vir.VariableReference != virObj.VariableReference) return false;
                    }
                    else
                    {

                        VvoIndexEnum vie = IndexList[i] as VvoIndexEnum;
                        VvoIndexEnum vieObj = obj.IndexList[i] as VvoIndexEnum;
                        if (vie != null && vieObj != null)
                        {
                            if (vie.IndexType != vieObj.IndexType) return false;
                            if (vie.Offset != vieObj.Offset) return false;
                        }
                        else
                        {
                            return false;
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Example: number 5 with a constant 2 and a reference X gives
        /// P&lt;5&gt;.I&lt;2&gt;.I&lt;X&gt;. Enums show their IndexType name, and the escape
        /// setting does not appear.
        /// </summary>
        public string GetDescriptionString()
        {
            string retVal = String.Empty;
            retVal = "P<" + this.number.ToString() + ">";
            for (int i = 0; i < IndexList.Length; i++)
            {
                VvoIndexConst vic = IndexList[i] as VvoIndexConst;
                if (vic != null)
                {
                    retVal += ".I<" + vic.IndexValue.ToString() + ">";
                }
                else
                {
                    VvoIndexRef vir = IndexList[i] as VvoIndexRef;
                    if (vir != null)
                    {
                        retVal += ".I<" + vir.VariableReference + ">";
                    }
                    else
                    {
                        VvoIndexEnum vie = IndexList[i] as VvoIndexEnum;
                        if (vie != null)
                        {
                            retVal += ".I<" + vie.IndexType.ToString() + ">";
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The separator goes between entries, not after the last. A constant 3 and an itemNo enum
        /// with "." give 3.itemNo, and an entry of none of the three kinds adds only its separator.
        /// </summary>
        public string GetIndicesString(string separator)
        {
            string retVal = String.Empty;
            for (int i = 0; i < IndexList.Length; i++)
            {
                VvoIndexConst vic = IndexList[i] as VvoIndexConst;
                if (vic != null)
                {
                    retVal += vic.IndexValue.ToString();
                }
                else
                {
                    VvoIndexEnum vie = IndexList[i] as VvoIndexEnum;
                    if (vie != null)
                    {
                        retVal += vie.IndexType.ToString();
                    }
                    else
                    {
                        VvoIndexRef vir = IndexList[i] as VvoIndexRef;
                        if (vir != null)
                        {
                            retVal += vir.VariableReference.ToString();
                        }
                    }
                }
                if (i + 1 != IndexList.Length)
                {
                    retVal += separator;
                }
            }
            return retVal.ToString();
        }
        public string GetIndicesString()
        {
            return GetIndicesString(".");
        }
    }

    public class VvoArrayTransaction : VvoTransaction
    {
        private int arrayLen;

        public VvoArrayTransaction()
            : base()
        {
            this.arrayLen = 0;
        }

        #region Properties
        [XmlAttribute]
        public int ArrayLen
        {
            get { return arrayLen; }
            set { arrayLen = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the Offset of every enum index to index, whatever its IndexType, then puts the sum
        /// in place of the placeholder; index 2 with one enum of offset 1 yields 3. Without an
        /// itemNo enum the base text has no placeholder and is returned unchanged.
        /// </summary>
        public override string EddGetRequest(int index)
        {
            int tmp = index;
            foreach (VvoIndex idx in IndexList)
            {
                if (idx is VvoIndexEnum)
                {
                    VvoIndexEnum vidx = idx as VvoIndexEnum;
                    tmp += vidx.Offset;
                }
            }

            return base.EddGetRequest().Replace("tmpIdx(INFO,INDEX)", tmp.ToString());
        }

        /// <summary>
        /// Each variable gets a [tmpIdx] suffix, such as varA[tmpIdx], for EddGetResponse(int) to
        /// fill in.
        /// </summary>
        public override string EddGetResponse()
        {
            string retVal = "";
            for (int i = 0; i < Content.Length; i++)
            {
                if (i > 0)
                {
                    retVal += ", ";
                }
                retVal += "var" + Content[i].ParameterName + "[tmpIdx]";
            }
            return retVal;
        }


        public override string EddGetResponse(int index)
        {
            // Example: index 4 turns varA[tmpIdx] into varA[4].
            return this.EddGetResponse().Replace("[tmpIdx]", "[" + index.ToString() + "]");
        }
        #endregion
        

        /// <summary>
        /// Same rules as the base CompareTo, with ArrayLen also required to match.
        /// </summary>
        public bool CompareTo(VvoArrayTransaction obj)
        {
            if (this.Name != obj.Name) return false;
            if (this.Protocol != obj.Protocol) return false;
            if (this.IsCommand != obj.IsCommand) return false;
            if (this.FFrecordName != obj.FFrecordName) return false;

            if (this.Number != obj.Number) return false;
            if (this.Escape != obj.Escape) return false;
            if (this.ArrayLen != obj.ArrayLen) return false;
            if (this.Note != obj.Note) return false;

            if (!CompareContensAndProperties(obj)) return false;

            if (this.IndexCount != obj.IndexCount) return false;

            for (int i = 0; i < this.IndexList.Length; i++)
            {
                VvoIndexConst vic = IndexList[i] as VvoIndexConst;
                VvoIndexConst vicObj = obj.IndexList[i] as VvoIndexConst;
                if (vic != null && vicObj != null)
                {
                    if (vic.IndexValue != vicObj.IndexValue) return false;
                }
                else
                {
                    VvoIndexRef vir = IndexList[i] as VvoIndexRef;
                    VvoIndexRef virObj = obj.IndexList[i] as VvoIndexRef;
                    if (vir != null && virObj != null)
                    {
                        if (vir.VariableReference != virObj.VariableReference) return false;
                    }
                    else
                    {
                        VvoIndexEnum vie = IndexList[i] as VvoIndexEnum;
                        VvoIndexEnum vieObj = obj.IndexList[i] as VvoIndexEnum;
                        if (vie != null && vieObj != null)
                        {
                            if (vie.IndexType != vieObj.IndexType) return false;
                            if (vie.Offset != vieObj.Offset) return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}

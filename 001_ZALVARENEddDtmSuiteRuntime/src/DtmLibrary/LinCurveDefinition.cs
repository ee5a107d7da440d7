using System.IO;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// A linearisation curve given by a definition (a vessel geometry, a flow channel): Np pass
    /// points Xp (level in %) and Yp (volume or flow in %). Derived classes work the points out in
    /// Initialize and their own calculation. The XML form with this class as root (Serialize) is the
    /// one the device variable LinAssist_Segments holds and the readers try first.
    /// </summary>
    [XmlInclude(typeof(TankDefinitionBase))]
    public abstract class LinCurveDefinition
    {
        private string typeId;
        private double[] xp = new double[0];
        private double[] yp = new double[0];

        /// <summary>
        /// Names the kind of definition (the derived classes set their type name).
        /// </summary>
        [XmlAttribute]
        public string TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        /// <summary>
        /// X values of the pass points of the linearization curve.
        /// </summary>
        [XmlIgnore]
        public virtual double[] Xp
        {
            get { return xp; }
            set { xp = value; }
        }

        /// <summary>
        /// Y values of the pass points of the linearization curve.
        /// </summary>
        [XmlIgnore]
        public virtual double[] Yp
        {
            get { return yp; }
            set { yp = value; }
        }

        /// <summary>
        /// Number of pass points of the linearization curve in use.
        /// </summary>
        [XmlIgnore]
        public virtual int Np
        {
            get { return xp.Length; }
        }

        /// <summary>
        /// Works out the values that follow from the definition (sizes, heights); nothing here.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// The definition as XML with LinCurveDefinition as root and the derived type in xsi:type,
        /// so that GenericSerialization.DeSerializeObjectFromString(.., typeof(LinCurveDefinition))
        /// reads it back.
        /// </summary>
        public string Serialize()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(LinCurveDefinition));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, this);
            return writer.ToString();
        }
    }
}

/*
 * Maps LED state ids to RGB colors, with each component serialized as an XML attribute.
 */
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Colormap of the different possible State-LED-States
    /// </summary>
    public class LedColorMap
    {
        public LedColor[] ColorList { get; set; }   
    }

    /// <summary>
    /// Colomap for LED-States
    /// </summary>
    public class LedColor
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public int R { get; set; }
        [XmlAttribute]
        public int G { get; set; }
        [XmlAttribute]
        public int B { get; set; }

        /// <summary>
        /// Copies Id and the three channels into a new instance, so later changes to the copy leave
        /// this color unchanged.
        /// </summary>
        public LedColor Clone()
        {
            return new LedColor()
            {
                R = this.R,
                B = this.B,
                G = this.G,
                Id = this.Id
            };
        }
    }
}

/*
 * Holds a timestamped comparison echo curve as two XML-element strings; Clone copies both strings
 * into a new instance.
 */
using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime {
    [Serializable]
    public class ComparisonEchocurve {
        [XmlElement]
        public string TimeStamp { get; set; }

        [XmlElement]
        public string ComparisonEchoCurve { get; set; }

        public ComparisonEchocurve Clone()
        {
            return new ComparisonEchocurve { TimeStamp = TimeStamp, ComparisonEchoCurve = ComparisonEchoCurve};
        }
    }
}

/*
 * Holds one named set of device capability settings as six XML attributes, and declares a
 * collection type for many such sets. Each property reads and writes its own private field, except
 * that the Name setter trims its input before storing it.
 */
using System;
using System.Xml.Serialization;


namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class DeviceCapabilities: INamedItem
    {
        string name;
        bool bedienhandle;
        int vvoProtocolVersion;
        string deviceClass;
        string echoLoaderType;
        string commMethods;

        public DeviceCapabilities()
        {
        }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Trim removes leading and trailing white space, so " Level " is stored as
                // "Level". Assigning null throws NullReferenceException, because Trim is called on
                // the value.
                name = value.Trim();
            }
        }

        [XmlAttribute]
        public bool Bedienhandle
        {
            get
            {
                return bedienhandle;
            }
            set
            {
                bedienhandle = value;
            }
        }

        [XmlAttribute]
        public int VvoProtocolVersion
        {
            get
            {
                return vvoProtocolVersion;
            }
            set
            {
                vvoProtocolVersion = value;
            }
        }

        [XmlAttribute]
        public string DeviceClass
        {
            get
            {
                return deviceClass;
            }
            set
            {
                deviceClass = value;
            }
        }

        [XmlAttribute]
        public string EchoLoaderType
        {
            get
            {
                return echoLoaderType;
            }
            set
            {
                echoLoaderType = value;
            }
        }

        [XmlAttribute]
        public string CommMethods
        {
            get
            {
                return commMethods;
            }
            set
            {
                commMethods = value;
            }
        }
    }


    public class DeviceCapabilitiesCollection : NamedItemList<DeviceCapabilities>
    {
        public DeviceCapabilitiesCollection()
        {
        }
    }
}

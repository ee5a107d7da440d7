/*
 * Holds two integer compression settings, one for thumbnails and one for page pictures, each
 * exposed as an XML attribute. XmlSerializer creates the object through the parameterless
 * constructor and then sets only the attributes it finds.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    #region Class PictureCompression

    /// <summary>
    /// Configuration optionen für die Generierung der Bilder aus den Vektor-Grafiken
    /// </summary>

    public class PictureCompression
    {
        /// <summary>
        /// The setters never check the range, so any int written through the properties is stored
        /// as given.
        /// </summary>
        private int compression_Thumbnails;
        private int compression_PagePictures;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PictureCompression()
        {
            // These defaults stay in effect whenever the matching attribute is missing from the
            // XML.
            this.compression_Thumbnails = 60;
            this.compression_PagePictures = 100;
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Compression_Thumbnails
        {
            get { return this.compression_Thumbnails; }
            set { this.compression_Thumbnails = value; }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Compression_PagePictures
        {
            get { return this.compression_PagePictures; }
            set { this.compression_PagePictures = value; }
        }
    }

    #endregion Class PictureCompression

}

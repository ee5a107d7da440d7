namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One overlay of a page picture as handed to the frame: either a picture resource (Path,
    /// such as "PagesV2.PGOVERLAY.PNG") or a picture generator the frame calls for the overlay.
    /// The one not used stays null.
    /// </summary>
    public class OverlayPictureSource
    {
        private string path;
        private string pictureGenerator;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public string PictureGenerator
        {
            get { return pictureGenerator; }
            set { pictureGenerator = value; }
        }
    }
}

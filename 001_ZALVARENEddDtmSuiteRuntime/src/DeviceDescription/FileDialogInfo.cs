/*
 * Immutable descriptions of file open, file save and folder browse dialogs, each with a caption
 * and file extensions set once through its constructor. The open and folder variants also carry a
 * path parameter name, and the folder variant adds an initial path.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription {
    public class FileDialogInfo {

        public FileDialogInfo(string captionText, string[] fileExtensions) {
            CaptionText = captionText;
            FileExtensions = fileExtensions;
        }

        public string CaptionText {
            get;
            private set;
        }

        public string[] FileExtensions {
            get;
            private set;
        }
    }
    public class FileOpenDialogInfo : FileDialogInfo {

        /// <summary>
        /// params lets callers list extensions inline or pass none, which yields an empty array.
        /// </summary>
        public FileOpenDialogInfo(string pathParameterName, string captionText, params string[] fileExtensions) :
            base(captionText, fileExtensions) {

            PathParameterName = pathParameterName;
        }

        public string PathParameterName {
            get;
            private set;
        }
    }
    public class FileSaveDialogInfo : FileDialogInfo {

        public FileSaveDialogInfo(string captionText, params string[] fileExtensions) :
            base(captionText, fileExtensions) {
        }
    }

    public class FolderBrowserDialogInfo : FileDialogInfo {
        public FolderBrowserDialogInfo(string pathParameterName, string captionText, string initialPath) :
            base(captionText, new string[0]) {
            PathParameterName = pathParameterName;
            InitialPath = initialPath;
        }

        public string PathParameterName {
            get;
            private set;
        }

        public string InitialPath {
            get;
            private set;
        }
    }
}

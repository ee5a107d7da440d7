/*
 * Holds per-host settings. The constructor gives StartOptions a new instance and sets both labels
 * and PrivateDialogEnabled. OnError sends the message to SystemSpecificMessageBox only while
 * PrivateDialogEnabled is true and ignores its result. That method returns 0 without using its
 * arguments.
 */
namespace ZALVAREN.EddDtmSuite.Runtime {
    public class EnvironmentSpecificContext {
        public EnvironmentSpecificContext() {
            StartOptions = new DtmStartOptions();
            DtmSystemTag = "App";
            SystemGuiLabel= "App";
            PrivateDialogEnabled = true;
        }
        public DtmStartOptions StartOptions { get; set; }

        public string DtmSystemTag { get; set; }
        public bool PrivateDialogEnabled { get; set; }
        public string SystemGuiLabel { get; set; }
        public int SystemSpecificMessageBox(string text, string caption, int VvoButtons, int VvoIcon, int VvoDefaultButton) {
            return 0;
        }

        public void OnError(string message) {
            if (PrivateDialogEnabled)
                SystemSpecificMessageBox(message, @"Error", 0, 0, 0);
        }
    }
}

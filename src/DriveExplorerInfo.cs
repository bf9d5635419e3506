using System.IO;

namespace Guido
{
    /// <summary>
    /// An entry of the drive list, or of a drop: the drive, the scanned tree and the directory
    /// being shown.
    /// </summary>
    public class DriveExplorerInfo
    {
        public enum DriveItemType {
            Custom,
            Drive
        }

        /// <summary>
        /// This makes an entry without a drive, such as the custom-folder item.
        /// </summary>
        public DriveExplorerInfo(DriveItemType type) {
            this.Type = type;
        }

        /// <summary>
        /// This makes the entry of a drive.
        /// </summary>
        public DriveExplorerInfo(DriveInfo drive) {
            this.Type = DriveItemType.Drive;
            this.Drive = drive;
        }

        public DriveItemType Type { get; private set; }

        public DriveInfo Drive { get; set; }

        public GuidoDirectoryInfo BaseDirectory { get; set; }

        public GuidoDirectoryInfo CurrentDirectory { get; set; }

        public bool Finished { get; set; }

        /// <summary>
        /// This is the text of the drive list: the drive's name, with its volume label when it is
        /// ready.
        /// </summary>
        public override string ToString() {
            if (this.Type == DriveItemType.Custom) {
                return "Select directory...";
            }
            return this.Drive.IsReady ? string.Format("{0} ({1})", this.Drive.Name, this.Drive.VolumeLabel) : this.Drive.Name;
        }
    }
}

using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace Guido
{
    /// <summary>
    /// This sends files and directories to the recycle bin.
    /// </summary>
    public static class Recycler
    {
        /// <summary>
        /// This returns true when the file or directory at path was sent to the recycle bin, and
        /// false when that failed or was cancelled.
        /// </summary>
        public static bool Send(string path) {
            try {
                if (Directory.Exists(path)) {
                    FileSystem.DeleteDirectory(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                } else {
                    FileSystem.DeleteFile(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
}

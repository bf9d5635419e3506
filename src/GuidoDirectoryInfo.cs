using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Guido
{
    /// <summary>
    /// A file or directory of a scanned tree. A directory reads its children from disk when they
    /// are first needed and counts its size on the first read of Size.
    /// </summary>
    public class GuidoDirectoryInfo
    {
        private GuidoDirectoryInfo parent;
        private GuidoDirectoryInfo root;
        private List<GuidoDirectoryInfo> children;
        private long size = -1;
        private int count = -1;

        /// <summary>
        /// This is for XmlSerializer, which needs a parameterless constructor.
        /// </summary>
        public GuidoDirectoryInfo() {
            this.root = this;
        }

        /// <summary>
        /// This makes the item that a scan starts from, for the directory at path.
        /// </summary>
        public GuidoDirectoryInfo(string path) : this(new DirectoryInfo(path), null) {
        }

        /// <summary>
        /// This makes the item that a scan starts from, for a directory such as a drive's root.
        /// </summary>
        public GuidoDirectoryInfo(DirectoryInfo directory) : this(directory, null) {
        }

        /// <summary>
        /// Reading the attributes touches the disk, so a drive that is not ready fails here.
        /// </summary>
        private GuidoDirectoryInfo(FileSystemInfo info, GuidoDirectoryInfo parent) {
            this.parent = parent;
            this.root = parent == null ? this : parent.root;
            this.FullName = info.FullName;
            this.IsDirectory = (info.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
            if (!this.IsDirectory) {
                this.size = ((FileInfo)info).Length;
            }
        }

        public string FullName { get; set; }

        public bool IsDirectory { get; set; }

        /// <summary>
        /// A file's length; for a directory the sum over its children, counted once and kept.
        /// Each file counted is added to the TotalSize of the item the scan started from.
        /// </summary>
        public long Size {
            get {
                if (this.size < 0) {
                    long sum = 0;
                    foreach (GuidoDirectoryInfo child in this.Children) {
                        sum += child.Size;
                        if (!child.IsDirectory) {
                            this.root.TotalSize += child.size;
                        }
                    }
                    this.size = sum;
                }
                return this.size;
            }
            set { this.size = value; }
        }

        /// <summary>
        /// The bytes counted so far by the running scan; only the item it started from keeps it.
        /// </summary>
        [XmlIgnore]
        public long TotalSize { get; set; }

        /// <summary>
        /// The item this one was found under, or null for the item the scan started from.
        /// </summary>
        [XmlIgnore]
        public GuidoDirectoryInfo Parent {
            get { return this.parent; }
        }

        /// <summary>
        /// The files and sub-directories, read on first use. A directory that can't be read, or
        /// that is gone by the time it is read, counts as empty, and links are not followed.
        /// </summary>
        public List<GuidoDirectoryInfo> Children {
            get {
                if (this.children == null) {
                    List<GuidoDirectoryInfo> list = new List<GuidoDirectoryInfo>();
                    if (this.IsDirectory) {
                        try {
                            foreach (FileSystemInfo info in new DirectoryInfo(this.FullName).GetFileSystemInfos()) {
                                if ((info.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint) {
                                    list.Add(new GuidoDirectoryInfo(info, this));
                                }
                            }
                        } catch (UnauthorizedAccessException) {
                        } catch (DirectoryNotFoundException) {
                        }
                    }
                    this.children = list;
                }
                return this.children;
            }
        }

        /// <summary>
        /// The number of files below this directory, at any depth, counted once and kept.
        /// </summary>
        public int RecursiveChildrenCount {
            get {
                if (this.count < 0) {
                    int sum = 0;
                    foreach (GuidoDirectoryInfo child in this.Children) {
                        sum += child.IsDirectory ? child.RecursiveChildrenCount : 1;
                    }
                    this.count = sum;
                }
                return this.count;
            }
        }

        /// <summary>
        /// This forgets the counted sizes and the children read, so the next read of Size reads
        /// the disk again.
        /// </summary>
        public void ResetSize() {
            this.children = null;
            this.count = -1;
            if (this.IsDirectory) {
                this.size = -1;
            }
        }
    }
}

/*
 * Lets the user pick a drive or folder, scans its size on a background thread and shows the result
 * in the pie view, with status text, navigation, export and trash actions around it. A scan can
 * start from the drive list, a dropped path, a click on a segment, the parent command or Reload;
 * each of these calls ChangeDirAsync. ChangeDirAsync hands the DriveExplorerInfo to the view,
 * starts ExploreDrive on a worker thread, and enables a one-second timer that updates the progress
 * bar. ExploreDrive always ends in ChangeDirEndForm, which returns to the UI thread and shows
 * either the pie or the start panel. The view's CurrentDriveExplorerInfo is the state that the
 * worker and the UI share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Security.Permissions;
using Guido.Properties;

namespace Guido
{
    public partial class PieForm : Form
    {        
        /// <summary>
        /// These delegate types let the worker thread call SetStatusText, ChangeDirEndForm and
        /// SetTotalSize through Control.Invoke, so the controls are only touched on the UI thread.
        /// </summary>
        private delegate void ChangeDirDelegate(DriveInfo drive, GuidoDirectoryInfo directory);
        private delegate void SetStatusTextDelegate(GuidoDirectoryInfo info);
        private delegate void ChangeDirEndFormDelegate();
        private delegate void SetTotalSizeDelegate();

        /// <summary>
        /// This is the Windows device-change notification message; WndProc rebuilds the drive list
        /// whenever it arrives.
        /// </summary>
        private const Int32 WM_DEVICECHANGE = 0x0219;

        /// <summary>
        /// The entry under the cursor at the last click; it is null when the click missed every
        /// segment. The context menu commands act on this entry, and it is unhighlighted again when
        /// the menu closes.
        /// </summary>
        private GuidoDirectoryInfo lastClickAt;
        /// <summary>
        /// The entry under the cursor at the last mouse move. Comparing it with the new hit tells
        /// whether the highlight and tooltip need to change.
        /// </summary>
        private GuidoDirectoryInfo lastMoveAt;
        /// <summary>
        /// Used bytes of the current drive (total size minus free space), recomputed on each
        /// progress update.
        /// </summary>
        private long usedSpace;

        /// <summary>
        /// The current scan thread. ChangeDirAsync refuses to start another while it is alive, so
        /// only one scan runs at a time.
        /// </summary>
        private Thread exploreThread;

        /// <summary>
        /// The mouse handlers are attached here rather than in InitializeComponent, and the drive
        /// list is filled once at start-up.
        /// </summary>
        public PieForm() {
            InitializeComponent();

            this.pieView.MouseMove += new MouseEventHandler(pieView_MouseMove);
            this.pieView.MouseClick+=new MouseEventHandler(pieView_MouseClick);
            this.toolTip1.ShowAlways = true;
            RefreshDrives();
        }

        /// <summary>
        /// Clearing the list also drops the current selection. The Custom entry always comes first,
        /// followed by fixed, RAM, CD-ROM and removable drives only, so network drives are not
        /// listed.
        /// </summary>
        private void RefreshDrives() {
            this.cbxDrives.Items.Clear();
            DriveInfo[] drives = DriveInfo.GetDrives();
            this.cbxDrives.Items.Add(new DriveExplorerInfo(DriveExplorerInfo.DriveItemType.Custom));            
            foreach (DriveInfo di in drives) {
                if (di.DriveType == DriveType.Fixed || di.DriveType == DriveType.Ram || di.DriveType == DriveType.CDRom || di.DriveType == DriveType.Removable) {
                    cbxDrives.Items.Add(new DriveExplorerInfo(di));
                }
            }
        }

        /// <summary>
        /// The timer calls this on the UI thread, but the Invoke guard also lets other threads call
        /// it.
        /// </summary>
        private void SetTotalSize() {
            if (this.InvokeRequired) { this.Invoke(new SetTotalSizeDelegate(this.SetTotalSize)); return; }
            if (this.pieView.CurrentDriveExplorerInfo != null) {
                DriveExplorerInfo info = this.pieView.CurrentDriveExplorerInfo;
                if (info != null && info.Drive != null && info.BaseDirectory != null) {
                    // The bar shows scanned bytes as a percent of used space. For example, with
                    // 200 GB used and 50 GB counted so far, 100*50/200 gives 25. The value is
                    // capped at Maximum because the count can exceed the used space.
                    usedSpace = info.Drive.TotalSize - info.Drive.TotalFreeSpace;
                    this.progressBar.Value = Math.Min((int)(100 * info.BaseDirectory.TotalSize / usedSpace), this.progressBar.Maximum);
                    this.progressBar.ToolTipText = string.Format("{0}/{1}", FormatSize(info.BaseDirectory.TotalSize), FormatSize(usedSpace));
                }
            }
        }

        /// <summary>
        /// Left click enters the clicked directory, right click opens the context menu over a hit
        /// segment, and middle click goes up one level.
        /// </summary>
        private void pieView_MouseClick(object sender, MouseEventArgs e)
        {
            // This is stored before any branch runs, because the menu items handled later read
            // lastClickAt rather than the event location.
            this.lastClickAt = this.pieView.FileAt(e.Location);

            if (e.Button == MouseButtons.Left) {
                this.showThisDirectoryToolStripMenuItem_Click(null, null);
            }
            if (e.Button == MouseButtons.Right) {
                if (this.lastClickAt != null) {
                    // Parent and Open are enabled only when the current directory has a parent, or
                    // when the clicked entry is a directory.
                    this.parentDirectoryToolStripMenuItem.Enabled = (this.pieView.CurrentDriveExplorerInfo.CurrentDirectory != null && this.pieView.CurrentDriveExplorerInfo.Drive != null && this.pieView.CurrentDriveExplorerInfo.CurrentDirectory.Parent != null);
                    this.openDirectoryToolStripMenuItem.Enabled = (this.pieView.CurrentDriveExplorerInfo.CurrentDirectory != null && this.pieView.CurrentDriveExplorerInfo.Drive != null && this.lastClickAt.IsDirectory);
                    this.contextMenuStrip1.Show(pieView, e.Location);
                }                
            }
            if (e.Button == MouseButtons.Middle) {
                this.parentDirectoryToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Moves the highlight from the old entry to the new one, then shows the hovered entry's
        /// path, size and file count in the status bar. When nothing is hovered, the status bar
        /// falls back to the current directory.
        /// </summary>
        private void pieView_MouseMove(object sender, MouseEventArgs e)
        {
            GuidoDirectoryInfo old = this.lastMoveAt;
            this.lastMoveAt = this.pieView.FileAt(e.Location);
            // The old entry is unhighlighted only when the hit changed, so moving within one
            // segment does not repaint.
            if (old != this.lastMoveAt) {
                this.pieView.HighlightFile(old, false);                
            }
            if (this.lastMoveAt != null) {
                if (this.lastMoveAt != old) {
                    this.pieView.HighlightFile(lastMoveAt, true);
                }                
                this.SetStatusText(this.lastMoveAt);
                string toolTip = this.lastMoveAt.FullName + "\n" + this.FormatSize(this.lastMoveAt.Size);
                // The tooltip is reset only when its text changes, so small moves inside one
                // segment do not restart it. Hovering the current directory itself hides the
                // tooltip instead of showing it.
                if (this.toolTip1.GetToolTip(this.pieView) != toolTip) {
                    if (this.lastMoveAt.FullName != pieView.CurrentDriveExplorerInfo.CurrentDirectory.FullName) {
                        this.toolTip1.Active = false;
                        this.toolTip1.SetToolTip(this.pieView, toolTip);                        
                        this.toolTip1.Hide(this.pieView);
                        this.toolTip1.Active = true;
                    } else {
                        this.toolTip1.Hide(this.pieView);
                    }                    
                }
                
                // The hand cursor marks directories, since a left click on them changes into that
                // directory.
                this.pieView.Cursor = lastMoveAt.IsDirectory ? Cursors.Hand : Cursors.Default;
            } else {
                this.SetStatusText(this.pieView.CurrentDriveExplorerInfo.CurrentDirectory);
                this.toolTip1.Hide(this.pieView);
                this.pieView.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The Custom entry asks for a folder and builds a fresh tree each time. A Drive entry
        /// creates its tree once and keeps it on the item, so choosing it again rescans the same
        /// object. Any exception is shown to the user rather than thrown.
        /// </summary>
        private void cbxDrives_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                DriveExplorerInfo info = (DriveExplorerInfo)cbxDrives.SelectedItem;
                switch (info.Type) {
                    case DriveExplorerInfo.DriveItemType.Custom:
                        using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                            fbd.ShowNewFolderButton = false;
                            fbd.Description = "Please select a directory to be used as the root directory.";
                            if (fbd.ShowDialog(this) == DialogResult.OK) {
                                info.BaseDirectory = new GuidoDirectoryInfo(fbd.SelectedPath);
                                info.CurrentDirectory = info.BaseDirectory;
                                info.Drive = new DriveInfo(fbd.SelectedPath);
                                ChangeDirAsync(info);
                            }
                        }
                        break;
                    case DriveExplorerInfo.DriveItemType.Drive:
                        if (info.BaseDirectory == null) {
                            info.BaseDirectory = new GuidoDirectoryInfo(info.Drive.RootDirectory);
                        }
                        info.CurrentDirectory = info.BaseDirectory;
                        ChangeDirAsync(info);
                        break;
                    default:
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// Changes into the clicked entry only when it is a directory. A click on a file, or on
        /// empty space, does nothing.
        /// </summary>
        private void showThisDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lastClickAt != null && this.lastClickAt.IsDirectory && pieView.CurrentDriveExplorerInfo != null) {
                pieView.CurrentDriveExplorerInfo.CurrentDirectory = lastClickAt;
                ChangeDirAsync(pieView.CurrentDriveExplorerInfo);                
               
            }
        }

        /// <summary>
        /// A call made while a scan is running is dropped without notice, so the view keeps its old
        /// settings. The view and buttons are hidden or disabled until ChangeDirEndForm restores
        /// them.
        /// </summary>
        private void ChangeDirAsync(DriveExplorerInfo settings) {
            if (this.exploreThread != null && exploreThread.IsAlive) return;

            this.pieView.CurrentDriveExplorerInfo = settings;

            lblRootDirectory.Text = string.Empty;
            lblSize.Visible = false;
            toolStripFileCount.Visible = false;
            this.pieView.Visible = false;
            this.btnReload.Enabled = false;

            // TotalSize is set back to zero so the progress bar starts from 0 % instead of the
            // previous scan's total.
            settings.BaseDirectory.TotalSize = 0;
            this.timerProgress.Enabled = true;
            this.progressBar.Value = this.progressBar.Minimum;

            this.exploreThread = new Thread(new ParameterizedThreadStart(this.ExploreDrive));          
            // A background thread lets the program end when the window is closed during a scan.
            this.exploreThread.IsBackground = true;
            this.exploreThread.Start(settings);
            // Showing the bar also shows the Stop label, through progressBar_VisibleChanged.
            this.progressBar.Visible = true;
            this.cbxDrives.Enabled = false;
        }

        private void ChangeDirEnd(IAsyncResult ar) {
            if (ar.IsCompleted) {
                ((ChangeDirDelegate)ar.AsyncState).EndInvoke(ar);
                this.ChangeDirEndForm();
            }
        }

        /// <summary>
        /// Called from the worker thread, this re-enters itself on the UI thread through Invoke. It
        /// stops the timer and restores the controls. When Finished is true, the bar is set to full
        /// and the pie is shown; otherwise the start panel stays visible. Exceptions here are
        /// swallowed.
        /// </summary>
        private void ChangeDirEndForm() {
            if (this.InvokeRequired) { this.Invoke(new ChangeDirEndFormDelegate(this.ChangeDirEndForm)); return; }
            try {
                this.timerProgress.Enabled = false;                
                this.SetStatusText(this.pieView.CurrentDriveExplorerInfo.CurrentDirectory);
                if (pieView.CurrentDriveExplorerInfo.Finished) {
                    this.progressBar.Value = this.progressBar.Maximum;
                    lblSize.Visible = true;
                    toolStripFileCount.Visible = true;
                }
                this.progressBar.Visible = false;
                this.cbxDrives.Enabled = true;
                this.btnReload.Enabled = pieView.CurrentDriveExplorerInfo.Finished;
                this.pnlStart.Visible = !pieView.CurrentDriveExplorerInfo.Finished;
                if (pieView.CurrentDriveExplorerInfo.Finished) {
                    this.pieView.Visible = true;
                    this.pieView.Invalidate();
                }
            }catch {
            }
        }

        /// <summary>
        /// A null entry clears all labels. A file hides the count label, while a directory shows
        /// its recursive count, for example 1 → "1 file" and 3 → "3 files".
        /// </summary>
        private void SetStatusText(GuidoDirectoryInfo info) {
            if (this.InvokeRequired) {
                this.Invoke(new SetStatusTextDelegate(this.SetStatusText), info);
                return;
            }
            if (info != null) {
                lblRootDirectory.Text = info.FullName;
                lblSize.Text = FormatSize(info.Size);
                if (info.IsDirectory) {
                    toolStripFileCount.Visible = true;
                    toolStripFileCount.Text = info.RecursiveChildrenCount == 1 ? "1 file" : string.Format("{0} files", info.RecursiveChildrenCount);
                } else {
                    toolStripFileCount.Visible = false;
                    toolStripFileCount.Text = string.Empty;
                }
            } else {
                lblRootDirectory.Text = string.Empty;
                lblSize.Text = string.Empty;
                toolStripFileCount.Text = string.Empty;
            }
        }

        /// <summary>
        /// Moves the view one level up and rescans. It does nothing at the top, where Parent is
        /// null.
        /// </summary>
        private void parentDirectoryToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.pieView.CurrentDriveExplorerInfo.CurrentDirectory != null && this.pieView.CurrentDriveExplorerInfo.Drive != null && this.pieView.CurrentDriveExplorerInfo.CurrentDirectory.Parent != null) {
                this.pieView.CurrentDriveExplorerInfo.CurrentDirectory = this.pieView.CurrentDriveExplorerInfo.CurrentDirectory.Parent;
                ChangeDirAsync(pieView.CurrentDriveExplorerInfo);
            }
        }

        /// <summary>
        /// On other platforms the shell opens the directory path in the default file manager. On
        /// Unix the path is quoted so that spaces stay part of one argument.
        /// </summary>
        private void openDirectoryToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.lastClickAt != null && this.lastClickAt.IsDirectory) {                
                // Mono's shell execute can't open a directory, so there it goes to xdg-open.
                if (Environment.OSVersion.Platform == PlatformID.Unix) {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + this.lastClickAt.FullName + "\"");
                } else {
                    System.Diagnostics.Process.Start(this.lastClickAt.FullName);
                }
            }
        }

        /// <summary>
        /// Divides by 1024 while the value is above 1024 and picks the matching suffix. For
        /// example, 1536 gives "1.50 kB" and 5,242,880 gives "5.00 MB", while exactly 1024 stays
        /// "1024.00 B" because the test is strict.
        /// </summary>
        private string FormatSize(double size) {
            string[] sufx = { "B", "kB", "MB", "GB", "TB" };
            int i = 0;
            for (i = 0; size > 1024; i++) { size /= 1024; }
            return string.Format("{0:0.00} {1}", size, sufx[i]);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            System.Diagnostics.Process.Start("http://guido.example");
        }

        #region Drag+Drop events

        /// <summary>
        /// Drops onto the view and onto the start label share these handlers, so both accept files
        /// and directories in the same way.
        /// </summary>
        private void pieView_GiveFeedback(object sender, GiveFeedbackEventArgs e) {
            e.UseDefaultCursors = true;
        }

        /// <summary>
        /// Only file-drop data gets the Copy effect; other formats keep the default effect, which
        /// rejects the drop.
        /// </summary>
        private void pieView_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.Copy;                
            }
        }

        /// <summary>
        /// Only the first dropped path is used.
        /// </summary>
        private void pieView_DragDrop(object sender, DragEventArgs e) {            
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                object data = e.Data.GetData(DataFormats.FileDrop);
                if (data is string[]) {
                    string path = ((string[])data)[0];
                    DirectoryInfo di = new DirectoryInfo(path);
                    // A dropped file is replaced by its folder, so for example C:\data\a.txt scans
                    // C:\data, on the drive rooted at C:\.
                    if ((di.Attributes & FileAttributes.Directory) != FileAttributes.Directory) {
                        path = Path.GetDirectoryName(path);
                    }
                    // A drop builds a new custom entry without adding it to the drive list;
                    // ChangeDirAsync hands it to the view, or ignores it while a scan runs.
                    DriveExplorerInfo info = new DriveExplorerInfo(DriveExplorerInfo.DriveItemType.Custom);
                    info.BaseDirectory = new GuidoDirectoryInfo(path);
                    info.CurrentDirectory = info.BaseDirectory;
                    info.Drive = new DriveInfo(Path.GetPathRoot(path));
                    
                    this.ChangeDirAsync(info);
                }
                
            }
        }
        #endregion

        /// <summary>
        /// Fills the About dialog's texts and shows it modally; the using block disposes it
        /// afterwards.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e) {
            using (About about = new About()) {
                about.ApplicationName = "Guido";
                about.ApplicationVersion = "Version 1.0.2";
                about.ApplicationCopyright = "© Alex Miller, 2010";
                about.ApplicationDescription = "This software is based on the BeOS version of Guido, written by Sam Carter in 1999. It uses portions of the original source code, which Sam Carter has published in 2001. " +
                    "Drive icons created by Chris Walker, http://famfamfam.com.\n\n" +
                    "The left mouse button changes to the directory pointed at, middle " +
                    "mouse button changes to parent directory. Click on a segment with the " +
                    "right mouse button to bring up a menu with more options. You can also drag&drop files and " +
                    "directories instead of selecting a drive from the list. If there are many sub-directories, enlarge " +
                    "the window to get all items displayed.";
                about.ApplicationDate = "2010-02-23";
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// Goes back to the base directory, clears its cached sizes and Finished, and rescans.
        /// Without ResetSize, the old totals would be kept.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e) {
            if (this.pieView.CurrentDriveExplorerInfo.Drive != null && this.pieView.CurrentDriveExplorerInfo.CurrentDirectory != null) {
                this.pieView.CurrentDriveExplorerInfo.CurrentDirectory = this.pieView.CurrentDriveExplorerInfo.BaseDirectory;
                this.pieView.CurrentDriveExplorerInfo.BaseDirectory.ResetSize();
                this.pieView.CurrentDriveExplorerInfo.Finished = false;
                ChangeDirAsync(pieView.CurrentDriveExplorerInfo);
            }
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type matches exactly, or null when none
        /// does.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType) {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j) {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        private void label2_GiveFeedback(object sender, GiveFeedbackEventArgs e) {
            pieView_GiveFeedback(sender, e);
        }

        private void label2_DragOver(object sender, DragEventArgs e) {
            pieView_DragOver(sender, e);
        }

        private void label2_DragDrop(object sender, DragEventArgs e) {
            pieView_DragDrop(sender, e);
        }

        /// <summary>
        /// Aborting raises an exception inside ExploreDrive. Its catch then sets CurrentDirectory
        /// to null and its finally still runs ChangeDirEndForm, so the UI returns to the start
        /// panel because Finished stays false.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e) {
            btnStop.BorderStyle = Border3DStyle.RaisedInner;
            if (exploreThread.IsAlive) {
                exploreThread.Abort();
            }
        }

        /// <summary>
        /// The Stop label is shown exactly while the progress bar is visible, that is, while a scan
        /// runs.
        /// </summary>
        private void progressBar_VisibleChanged(object sender, EventArgs e) {
            btnStop.Visible = progressBar.Visible;
        }

        /// <summary>
        /// Fires every second while a scan runs and updates the bar from the size counted so far.
        /// </summary>
        private void timerProgress_Tick(object sender, EventArgs e) {
            SetTotalSize();
        }

        /// <summary>
        /// Runs on the worker thread and locks the settings object for the whole scan. Finished
        /// becomes true only if reading BaseDirectory.Size returns without an exception; the value
        /// itself is discarded.
        /// </summary>
        private void ExploreDrive(object o) {
            
            lock (o) {
                DriveExplorerInfo info = o as DriveExplorerInfo;
                if (info != null) {
                    try {   
                        this.pieView.CurrentDriveExplorerInfo = info;
                        info.Finished = false;
                        long l = info.BaseDirectory.Size;
                        info.Finished = true;
                    } catch {
                        // After a failure, the current directory is cleared, so the status text
                        // becomes empty and the start panel is shown again.
                        info.CurrentDirectory = null;
                    } finally {
                        // This runs on success, failure and abort alike, so the timer is stopped
                        // and the controls are re-enabled every time.
                        this.ChangeDirEndForm();
                    }
                }
            }
        }

        /// <summary>
        /// A fixed 20-pixel row leaves room for the 16-pixel icons drawn in cbxDrives_DrawItem.
        /// </summary>
        private void cbxDrives_MeasureItem(object sender, MeasureItemEventArgs e) {
            e.ItemHeight = 20;
        }

        /// <summary>
        /// Draws each entry as an icon at the left with its text 16 pixels to the right. Drives
        /// that are not ready are drawn at half alpha, and the Custom entry uses a folder icon with
        /// italic text. The font and brush are created per item and disposed here.
        /// </summary>
        private void cbxDrives_DrawItem(object sender, DrawItemEventArgs e) {
            DriveExplorerInfo info = null;
            if (e.Index >= 0) {
                info = cbxDrives.Items[e.Index] as DriveExplorerInfo;
            }

            if (info != null) {
                Font f = this.Font.Clone() as Font;
                Brush brush = new SolidBrush(e.ForeColor);
                int y = e.Bounds.Top + 1;
                int x = e.Bounds.Left + 2;
                cbxDrives.SuspendLayout();
                e.DrawBackground();

                if (info.Drive != null && !info.Drive.IsReady) {
                    brush.Dispose();
                    brush = new SolidBrush(Color.FromArgb(128, e.ForeColor));
                }

                if (info.Type == DriveExplorerInfo.DriveItemType.Custom) {
                    e.Graphics.DrawImageUnscaled(Guido.Properties.Resources.folder, x, y);
                    f.Dispose();
                    f = new Font(Font, FontStyle.Italic);
                }

                e.Graphics.DrawString(info.ToString(), f, brush, x + 16, y + 1);
                f.Dispose();
                brush.Dispose();

                // Drive icons are chosen by drive type, and any type without its own icon uses the
                // fixed-disk icon.
                if (info.Drive != null && info.Type == DriveExplorerInfo.DriveItemType.Drive) {
                    switch (info.Drive.DriveType) {
                        case DriveType.Fixed:
                            e.Graphics.DrawImageUnscaled(Guido.Properties.Resources.drive, x, y);
                            break;
                        case DriveType.CDRom:
                            e.Graphics.DrawImageUnscaled(Guido.Properties.Resources.drive_cd, x, y);
                            break;
                        case DriveType.Network:
                            e.Graphics.DrawImageUnscaled(Guido.Properties.Resources.drive_network, x, y);
                            break;
                        case DriveType.Removable:
                            e.Graphics.DrawImageUnscaled(Guido.Properties.Resources.drive_disk, x, y);
                            break;
                        default:
                            e.Graphics.DrawImageUnscaled(Guido.Properties.Resources.drive, x, y);
                            break;
                    }
                }
                

                e.DrawFocusRectangle();
                cbxDrives.ResumeLayout();

            }
        }

        /// <summary>
        /// Every device-change message rebuilds the list, which clears the current selection; the
        /// message is then passed on to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if (m.Msg == WM_DEVICECHANGE) {
                RefreshDrives();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Writes the parent's full path, then recurses into each child, so the listing is
        /// depth-first with each parent before its children.
        /// </summary>
        private void GetChildren(StreamWriter w, GuidoDirectoryInfo parent) {
            
            w.WriteLine(parent.FullName);
            foreach (GuidoDirectoryInfo child in parent.Children) {
                GetChildren(w, child);
            }  
        }



        /// <summary>
        /// The filter index is 1-based in filter order: 1 PNG, 2 JPEG at quality 99, 3 XML of the
        /// current directory tree, and 4 a text list of paths. Any error is shown in a message box.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                using (SaveFileDialog sfd = new SaveFileDialog()) {
                    sfd.Filter = "PNG Image|*.png|JPEG Image|*.jpg;*.jpeg|XML File and Directory Structure (*.xml)|*.xml|Text File and Directory List (*.txt)|*.txt";
                    sfd.RestoreDirectory = true;
                    if (sfd.ShowDialog(this) == DialogResult.OK) {
                        switch (sfd.FilterIndex) {
                            case 1: // png
                                Bitmap p = this.pieView.GetAsImage();
                                p.Save(sfd.FileName, ImageFormat.Png);
                                p.Dispose();
                                break;
                            case 2: // jpg
                                Bitmap j = this.pieView.GetAsImage();
                                ImageCodecInfo jpgEncoder = GetEncoderInfo("image/jpeg");
                                EncoderParameter myEncoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 99L);
                                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                                myEncoderParameters.Param[0] = myEncoderParameter;
                                j.Save(sfd.FileName, jpgEncoder, myEncoderParameters);                                
                                j.Dispose();
                                break;
                            case 3: // xml
                                XmlSerializer xs = new XmlSerializer(typeof(GuidoDirectoryInfo));
                                using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create)) {
                                    xs.Serialize(fs, this.pieView.CurrentDriveExplorerInfo.CurrentDirectory);
                                    fs.Close();
                                }
                                break;
                            case 4: // txt
                                using (StreamWriter srt = new StreamWriter(new FileStream(sfd.FileName, FileMode.Create), Encoding.UTF8)) {
                                    GetChildren(srt, this.pieView.CurrentDriveExplorerInfo.CurrentDirectory);
                                    srt.Close();
                                }
                                break;
                        }
                    }
                }
            } catch (Exception error) {
                MessageBox.Show(error.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the highlight from the entry the menu was opened on, whatever command closed it.
        /// </summary>
        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
            this.pieView.HighlightFile(this.lastClickAt, false);
        }

        /// <summary>
        /// After a successful send to the trash, the whole tree is rescanned from the base
        /// directory so that the sizes no longer include the removed entry.
        /// </summary>
        private void moveToTrashToolStripMenuItem_Click(object sender, EventArgs e) {
                if (Recycler.Send(this.lastClickAt.FullName)) {
                    this.btnReload_Click(null, null);
                }
        }
    }
}

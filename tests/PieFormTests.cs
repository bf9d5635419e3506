/*
 * Tests reach PieForm's private fields and protected handlers by reflection, raising drops, mouse
 * events and timer ticks directly instead of through real input. A fresh temporary tree and a
 * shown form are made before each test, and both are removed after it. Work done on the form's
 * scan thread is awaited by polling that thread in WaitForScan. Modal dialogs are driven by a
 * timer that WhenDialogOpens arms before the call that opens them. Ray and PointOn work out where
 * a child's segment lies from the sizes, and FileAt confirms it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Guido;
using Guido.UI;
using NUnit.Framework;

namespace Guido.Tests
{
    /// <summary>
    /// Each test drives a shown PieForm through its controls and handlers, on a small tree that
    /// it makes: root holds a/one.bin (3000 bytes), a/b/two.bin (2000) and three.bin (1000).
    /// </summary>
    [TestFixture]
    public class PieFormTests
    {
        /// <summary>
        /// Lets reflection find private, protected and public instance members alike.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private PieForm form;
        private string root;

        [SetUp]
        public void SetUp() {
            // A GUID in the name gives each test its own directory, so runs never see each other's
            // files.
            this.root = Path.Combine(Path.GetTempPath(), "guido-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(this.root, "a/b"));
            // The files are zero-filled, so only their lengths matter: 3000 + 2000 + 1000 = 6000
            // bytes in all.
            this.WriteFile("a/one.bin", 3000);
            this.WriteFile("a/b/two.bin", 2000);
            this.WriteFile("three.bin", 1000);
            this.form = new PieForm();
            this.form.Show();
            // Handles the messages queued by showing the form before any test touches its
            // controls.
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown() {
            this.form.Dispose();
            // Recursive, because tests add sub-directories, links and many files under root.
            Directory.Delete(this.root, true);
        }

        [Test]
        public void Start_ListsTheCustomEntryThenThisMachinesDrives() {
            ComboBox drives = this.Get<ComboBox>("cbxDrives");
            List<string> expected = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives()) {
                // The expected drives keep the order of DriveInfo.GetDrives, limited to these four
                // drive types, and follow the custom entry at index 0.
                if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Ram || drive.DriveType == DriveType.CDRom || drive.DriveType == DriveType.Removable) {
                    expected.Add(drive.Name);
                }
            }
            Assert.AreEqual("Guido", this.form.Text);
            Assert.AreEqual(DriveExplorerInfo.DriveItemType.Custom, ((DriveExplorerInfo)drives.Items[0]).Type);
            Assert.AreEqual(expected.Count + 1, drives.Items.Count);
            for (int i = 0; i < expected.Count; i++) {
                Assert.AreEqual(expected[i], ((DriveExplorerInfo)drives.Items[i + 1]).Drive.Name);
            }
            Assert.IsTrue(this.Get<Panel>("pnlStart").Visible);
            // Drawing each entry loads its icon from the resources.
            using (Bitmap bitmap = new Bitmap(200, 20)) {
                using (Graphics g = Graphics.FromImage(bitmap)) {
                    for (int i = 0; i < drives.Items.Count; i++) {
                        Raise(drives, "OnDrawItem", new DrawItemEventArgs(g, drives.Font, new Rectangle(0, 0, 200, 20), i, DrawItemState.None));
                    }
                }
            }
        }

        [Test]
        public void ChoosingADrive_ScansItsTreeAndShowsProgress() {
            ComboBox drives = this.Get<ComboBox>("cbxDrives");
            // Needs at least one drive in the list; that entry's BaseDirectory is replaced below.
            DriveExplorerInfo entry = (DriveExplorerInfo)drives.Items[1];
            // Setting BaseDirectory before the selection makes the form scan the test tree in
            // place of the drive's root, as the asserted path shows.
            entry.BaseDirectory = new GuidoDirectoryInfo(this.root);
            drives.SelectedIndex = 1;
            this.WaitForScan();
            // 6000 bytes / 1024 = 5.859, shown as "5.86 kB"; the file count leaves out the two
            // directories.
            this.AssertStatus(this.root, "5.86 kB", "3 files");
            Assert.IsTrue(this.View.Visible);
            Assert.IsFalse(this.Get<Panel>("pnlStart").Visible);
            Assert.IsTrue(this.Get<Button>("btnReload").Enabled);
            // A tick raised by hand puts the scanned size first in the progress bar's tool tip,
            // followed by a slash.
            Raise(this.Get<System.Windows.Forms.Timer>("timerProgress"), "OnTick", EventArgs.Empty);
            StringAssert.StartsWith("5.86 kB/", this.Get<ToolStripProgressBar>("progressBar").ToolTipText);
        }

        [Test]
        public void FolderDialog_OkScansTheFolderAndCancelChangesNothing() {
            this.WhenDialogOpens(delegate(Form dialog) {
                // The folder dialog here is an ordinary form holding a TreeView, so it is walked
                // node by node.
                TreeView tree = Find<TreeView>(dialog, null);
                TreeNode node = null;
                foreach (TreeNode child in tree.Nodes[0].Nodes) {
                    if (child.Text == "My Computer") {
                        node = child;
                    }
                }
                node.Expand();
                node = node.Nodes[0];
                // Splitting on '/' expects a Unix-style root path; each part's node is expanded
                // before its children are searched.
                foreach (string part in this.root.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
                    node.Expand();
                    foreach (TreeNode child in node.Nodes) {
                        if (child.Text == part) {
                            node = child;
                        }
                    }
                }
                tree.SelectedNode = node;
                Find<Button>(dialog, "OK").PerformClick();
            });
            // Index 0 is the custom entry, which opens the folder dialog armed above.
            this.Get<ComboBox>("cbxDrives").SelectedIndex = 0;
            this.WaitForScan();
            this.AssertStatus(this.root, "5.86 kB", "3 files");
            Thread scan = this.Get<Thread>("exploreThread");

            this.WhenDialogOpens(delegate(Form dialog) { Find<Button>(dialog, "Cancel").PerformClick(); });
            // Setting SelectedIndex to the value it already has raises no change event, so the
            // handler is called directly. A cancel must leave the running thread and the chart as
            // they were.
            this.Call("cbxDrives_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.AreSame(scan, this.Get<Thread>("exploreThread"));
            Assert.AreEqual(this.root, this.View.CurrentDriveExplorerInfo.CurrentDirectory.FullName);
            Assert.IsTrue(this.View.Visible);
        }

        [Test]
        public void Drop_ChartsTheDroppedDirectoryOrTheFilesDirectory() {
            // A file dropped on the start panel's label charts its directory: a holds 5000 bytes,
            // and 5000 / 1024 = 4.88.
            this.Drop(this.Get<Label>("label2"), Path.Combine(this.root, "a/one.bin"));
            this.AssertStatus(Path.Combine(this.root, "a"), "4.88 kB", "2 files");
            this.Drop(this.View, this.root);
            this.AssertStatus(this.root, "5.86 kB", "3 files");
        }

        [Test]
        public void Scan_CountsAnEmptyDirectoryAndDoesNotFollowLinks() {
            // The empty directory adds no bytes and no files to the totals.
            Directory.CreateDirectory(Path.Combine(this.root, "empty"));
            // The link points back at root, so following it would recurse without end. The scan
            // skips reparse points, which keeps the totals at 3 files.
            Process.Start("ln", "-s " + this.root + " " + Path.Combine(this.root, "a/loop")).WaitForExit();
            this.Drop(this.View, this.root);
            this.AssertStatus(this.root, "5.86 kB", "3 files");
        }

        [Test]
        public void FileAt_FindsTheCentreTheChildrenAndNothingOutside() {
            this.Drop(this.View, this.root);
            GuidoDirectoryInfo current = this.View.CurrentDriveExplorerInfo.CurrentDirectory;
            // The centre point lies in ring 0, and the disc answers for any angle.
            Assert.AreSame(current, this.View.FileAt(new Point(this.View.Width / 2, this.View.Height / 2)));
            // The corner lies at least half the smaller side from the centre, which is at least 7
            // ring widths, so its ring index is past the last drawn ring.
            Assert.IsNull(this.View.FileAt(new Point(1, 1)));
            foreach (GuidoDirectoryInfo child in current.Children) {
                // Along each child's ray, the first distinct item must be the centre disc and the
                // second that child.
                List<GuidoDirectoryInfo> items = this.ItemsAlong(child);
                Assert.AreSame(current, items[0]);
                Assert.AreSame(child, items[1]);
            }
        }

        [Test]
        public void Chart_LeavesOutThinItemsUntilTheWindowGrows() {
            Directory.Delete(Path.Combine(this.root, "a"), true);
            // three.bin now holds 99600 bytes and tiny.bin 400, a total of 100000. tiny.bin's
            // sweep is 360 × 400 / 100000 = 1.44 degrees.
            this.WriteFile("three.bin", 99600);
            this.WriteFile("tiny.bin", 400);
            this.Drop(this.View, this.root);
            GuidoDirectoryInfo tiny = this.Child(this.View.CurrentDriveExplorerInfo.CurrentDirectory, "tiny.bin");
            // A first-ring child is drawn only when 1.44 × π/180 × 2 × RingWidth ≥ 2, so RingWidth
            // must be at least 40 pixels. With integer division that needs the view's smaller side
            // to be at least 560, so here it must start smaller.
            Assert.IsFalse(this.ItemsAlong(tiny).Contains(tiny));
            // After the window grows, the view must pass that size for tiny.bin to appear.
            this.form.ClientSize = new Size(1200, 1100);
            Application.DoEvents();
            Assert.IsTrue(this.ItemsAlong(tiny).Contains(tiny));
        }

        [Test]
        public void Hover_HighlightsAndDescribesTheSegmentUnderThePointer() {
            this.Drop(this.View, this.root);
            GuidoDirectoryInfo current = this.View.CurrentDriveExplorerInfo.CurrentDirectory;
            GuidoDirectoryInfo a = this.Child(current, "a");
            Point point = this.PointOn(a);
            this.MoveTo(point);
            this.AssertStatus(a.FullName, "4.88 kB", "2 files");
            // The tool tip joins the path and the size with a newline.
            Assert.AreEqual(a.FullName + "\n4.88 kB", this.Get<ToolTip>("toolTip1").GetToolTip(this.View));
            // The hand cursor marks a directory, which a click can enter.
            Assert.AreEqual(Cursors.Hand, this.View.Cursor);
            using (Bitmap chart = this.View.GetAsImage()) {
                Assert.AreEqual(Color.Gold.ToArgb(), chart.GetPixel(point.X, point.Y).ToArgb());
            }

            this.MoveTo(this.PointOn(this.Child(current, "three.bin")));
            // For a file, the status shows the file's path and hides the file count.
            Assert.AreEqual(Path.Combine(this.root, "three.bin"), this.Get<ToolStripStatusLabel>("lblRootDirectory").Text);
            Assert.IsFalse(this.Get<ToolStripStatusLabel>("toolStripFileCount").Visible);
            Assert.AreEqual(Cursors.Default, this.View.Cursor);
            using (Bitmap chart = this.View.GetAsImage()) {
                // Moving off a clears its highlight, so the same pixel is no longer gold.
                Assert.AreNotEqual(Color.Gold.ToArgb(), chart.GetPixel(point.X, point.Y).ToArgb());
            }

            this.MoveTo(new Point(1, 1));
            // Pointing at empty space brings back the status of the charted directory.
            this.AssertStatus(this.root, "5.86 kB", "3 files");
        }

        [Test]
        public void Clicks_WalkIntoADirectoryAndBackToItsParent() {
            this.Drop(this.View, this.root);
            GuidoDirectoryInfo current = this.View.CurrentDriveExplorerInfo.CurrentDirectory;
            this.Click(MouseButtons.Left, this.PointOn(this.Child(current, "three.bin")));
            // A left click on a file leaves the current directory unchanged.
            Assert.AreSame(current, this.View.CurrentDriveExplorerInfo.CurrentDirectory);
            this.Click(MouseButtons.Left, this.PointOn(this.Child(current, "a")));
            this.WaitForScan();
            this.AssertStatus(Path.Combine(this.root, "a"), "4.88 kB", "2 files");
            // A middle click goes to the parent, wherever the pointer is.
            this.Click(MouseButtons.Middle, new Point(1, 1));
            this.WaitForScan();
            this.AssertStatus(this.root, "5.86 kB", "3 files");
        }

        [Test]
        public void RightClick_EnablesTheMenuEntriesThatFitTheSegment() {
            this.Drop(this.View, this.root);
            GuidoDirectoryInfo current = this.View.CurrentDriveExplorerInfo.CurrentDirectory;
            ToolStripMenuItem parent = this.Get<ToolStripMenuItem>("parentDirectoryToolStripMenuItem");
            ToolStripMenuItem open = this.Get<ToolStripMenuItem>("openDirectoryToolStripMenuItem");
            // This covers two cases: a file in the top directory of the scan, and later a
            // directory one level down.
            this.OpenMenuOn(this.Child(current, "three.bin"));
            Assert.IsFalse(parent.Enabled);
            Assert.IsFalse(open.Enabled);
            this.Get<ContextMenuStrip>("contextMenuStrip1").Close();
            this.Click(MouseButtons.Left, this.PointOn(this.Child(current, "a")));
            this.WaitForScan();
            GuidoDirectoryInfo b = this.OpenMenuOn(this.Child(this.View.CurrentDriveExplorerInfo.CurrentDirectory, "b"));
            Assert.IsTrue(parent.Enabled);
            Assert.IsTrue(open.Enabled);
            Point point = this.PointOn(b);
            // While the menu is open, its segment stays highlighted; closing the menu clears the
            // highlight.
            using (Bitmap chart = this.View.GetAsImage()) {
                Assert.AreEqual(Color.Gold.ToArgb(), chart.GetPixel(point.X, point.Y).ToArgb());
            }
            this.Get<ContextMenuStrip>("contextMenuStrip1").Close();
            using (Bitmap chart = this.View.GetAsImage()) {
                Assert.AreNotEqual(Color.Gold.ToArgb(), chart.GetPixel(point.X, point.Y).ToArgb());
            }
        }

        [Test]
        public void OpenDirectory_HandsTheDirectoryToTheFileManager() {
            string bin = Path.Combine(this.root, "bin");
            string opened = Path.Combine(this.root, "opened.txt");
            Directory.CreateDirectory(bin);
            // A shell script named xdg-open that writes its first argument to opened.txt. Placed
            // first on PATH, it is run instead of any real one.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try {
                this.Drop(this.View, this.root);
                this.ChooseFromMenu(this.Child(this.View.CurrentDriveExplorerInfo.CurrentDirectory, "a"), "openDirectoryToolStripMenuItem");
                // The script runs as a separate process, so the file is polled for up to 100 × 50
                // ms = 5 s.
                for (int i = 0; i < 100 && !File.Exists(opened); i++) {
                    Thread.Sleep(50);
                }
                Assert.AreEqual(Path.Combine(this.root, "a"), File.ReadAllText(opened).Trim());
            } finally {
                // Restored in finally so later tests find the real PATH even when an assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Test]
        public void SaveAs_WritesTheChartAsImagesAndTheTreeAsXmlAndText() {
            this.Drop(this.View, this.root);
            string[] files = { "chart.png", "chart.jpg", "tree.xml", "tree.txt" };
            for (int i = 0; i < files.Length; i++) {
                // Each pass opens the save dialog once; type selects the file-type entry, which
                // runs in the order of files.
                int type = i;
                this.WhenDialogOpens(delegate(Form dialog) {
                    List<ComboBox> boxes = new List<ComboBox>();
                    foreach (Control control in dialog.Controls) {
                        if (control.GetType() == typeof(ComboBox)) {
                            boxes.Add((ComboBox)control);
                        }
                    }
                    // The dialog's first combo box is the file type and the second is the file
                    // name.
                    boxes[0].SelectedIndex = type;
                    boxes[1].Text = Path.Combine(this.root, files[type]);
                    Find<Button>(dialog, "Save").PerformClick();
                });
                this.ChooseFromMenu(this.Child(this.View.CurrentDriveExplorerInfo.CurrentDirectory, "a"), "saveAsToolStripMenuItem");
            }
            foreach (string image in new string[] { "chart.png", "chart.jpg" }) {
                using (Bitmap chart = new Bitmap(Path.Combine(this.root, image))) {
                    // Images match the view's size. The corner shows background and the centre
                    // shows the disc, so their pixels differ.
                    Assert.AreEqual(this.View.Size, chart.Size);
                    Assert.AreNotEqual(chart.GetPixel(1, 1).ToArgb(), chart.GetPixel(chart.Width / 2, chart.Height / 2).ToArgb());
                }
            }
            // Although the menu was opened on a, both tree files must hold the whole tree from
            // root, root included.
            string[] paths = { this.root, Path.Combine(this.root, "a"), Path.Combine(this.root, "a/b"), Path.Combine(this.root, "a/b/two.bin"), Path.Combine(this.root, "a/one.bin"), Path.Combine(this.root, "three.bin") };
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(this.root, "tree.xml"));
            List<string> names = new List<string>();
            foreach (XmlNode node in xml.SelectNodes("//FullName")) {
                names.Add(node.InnerText);
            }
            CollectionAssert.AreEquivalent(paths, names);
            string[] lines = File.ReadAllLines(Path.Combine(this.root, "tree.txt"));
            CollectionAssert.AreEquivalent(paths, lines);
            // Each line after the first must come after its directory's line, so the text lists
            // parents before their children.
            for (int i = 1; i < lines.Length; i++) {
                Assert.Less(Array.IndexOf(lines, Path.GetDirectoryName(lines[i])), i);
            }
        }

        [Test]
        public void MoveToTrash_RemovesTheItemAndScansAgain() {
            this.Drop(this.View, this.root);
            this.Click(MouseButtons.Left, this.PointOn(this.Child(this.View.CurrentDriveExplorerInfo.CurrentDirectory, "a")));
            this.WaitForScan();
            // The menu acts on one.bin inside a. Afterwards the status shows root with 3000 bytes
            // (3000 / 1024 = 2.93) and 2 files.
            this.ChooseFromMenu(this.Child(this.View.CurrentDriveExplorerInfo.CurrentDirectory, "one.bin"), "moveToTrashToolStripMenuItem");
            this.WaitForScan();
            Assert.IsFalse(File.Exists(Path.Combine(this.root, "a/one.bin")));
            this.AssertStatus(this.root, "2.93 kB", "2 files");
        }

        [Test]
        public void Reload_ShowsAFileAddedOnDisk() {
            this.Drop(this.View, this.root);
            this.WriteFile("a/b/four.bin", 1000);
            this.Get<Button>("btnReload").PerformClick();
            this.WaitForScan();
            // 7000 bytes / 1024 = 6.836, shown as "6.84 kB"; the added file is counted only
            // because Reload scans the disk again.
            this.AssertStatus(this.root, "6.84 kB", "4 files");
        }

        [Test]
        public void Stop_BringsTheStartPanelBackWithReloadDisabled() {
            // 200 directories of 20 one-byte files make 4000 files, enough for the scan to still
            // be running when Stop is clicked.
            for (int i = 0; i < 200; i++) {
                Directory.CreateDirectory(Path.Combine(this.root, "many/" + i));
                for (int j = 0; j < 20; j++) {
                    this.WriteFile("many/" + i + "/" + j, 1);
                }
            }
            // Raised without Drop, which would wait for the scan to end.
            Raise(this.View, "OnDragDrop", this.DropOf(this.root));
            GuidoDirectoryInfo scanned = this.View.CurrentDriveExplorerInfo.BaseDirectory;
            // Waits up to 10 s until the scan has counted its first bytes, so it has started.
            for (DateTime end = DateTime.Now.AddSeconds(10); scanned.TotalSize == 0 && DateTime.Now < end; ) {
                Thread.Sleep(0);
            }
            // A drop during the scan leaves the running scan and its view alone, and the scan
            // doesn't keep the program running once the window is closed.
            Raise(this.Get<Label>("label2"), "OnDragDrop", this.DropOf(Path.Combine(this.root, "a")));
            Assert.AreSame(scanned, this.View.CurrentDriveExplorerInfo.BaseDirectory);
            Assert.IsTrue(this.Get<Thread>("exploreThread").IsBackground);
            this.Get<ToolStripStatusLabel>("btnStop").PerformClick();
            this.WaitForScan();
            Assert.IsTrue(this.Get<Panel>("pnlStart").Visible);
            Assert.IsFalse(this.View.Visible);
            Assert.IsFalse(this.Get<Button>("btnReload").Enabled);
        }

        [Test]
        public void About_ShowsWhatPieFormSets() {
            About shown = null;
            string version = null;
            string date = null;
            this.WhenDialogOpens(delegate(Form dialog) {
                shown = (About)dialog;
                // The values are read inside the callback, before the click closes the dialog.
                version = shown.ApplicationVersion;
                date = shown.ApplicationDate;
                shown.AcceptButton.PerformClick();
            });
            this.Get<Button>("btnAbout").PerformClick();
            Assert.AreEqual("Version 1.0.2", version);
            Assert.AreEqual("2010-02-23", date);
            // The form must dispose the dialog once it closes.
            Assert.IsTrue(shown.IsDisposed);
        }

        [Test]
        public void DeviceChange_RebuildsTheDriveList() {
            ComboBox drives = this.Get<ComboBox>("cbxDrives");
            int count = drives.Items.Count;
            // An extra entry goes in first, so a count equal to the old one shows the list was
            // rebuilt rather than added to.
            drives.Items.Add(new DriveExplorerInfo(DriveExplorerInfo.DriveItemType.Custom));
            // The form's WndProc gets the message with both parameters zero.
            Raise(this.form, "WndProc", Message.Create(this.form.Handle, 0x0219, IntPtr.Zero, IntPtr.Zero));
            Assert.AreEqual(count, drives.Items.Count);
        }

        #region Helpers

        private PieView View {
            get { return this.Get<PieView>("pieView"); }
        }

        private void WriteFile(string name, int size) {
            // Writes size zero bytes; an existing file is overwritten, which is how tests resize
            // three.bin.
            File.WriteAllBytes(Path.Combine(this.root, name), new byte[size]);
        }

        private T Get<T>(string field) {
            // GetField returns null for an unknown name, so a misspelt field fails with an
            // exception here.
            return (T)typeof(PieForm).GetField(field, Members).GetValue(this.form);
        }

        /// <summary>
        /// Invokes a PieForm method by name, handlers included, with the given arguments.
        /// </summary>
        private void Call(string method, params object[] args) {
            typeof(PieForm).GetMethod(method, Members).Invoke(this.form, args);
        }

        /// <summary>
        /// This calls a protected member such as OnMouseClick, which raises the event that the
        /// form handles.
        /// </summary>
        private static void Raise(object target, string method, params object[] args) {
            // Starts at the runtime type and climbs through its bases, asking each only for what
            // it declares, so the most derived declaration is the one invoked.
            for (Type type = target.GetType(); type != null; type = type.BaseType) {
                MethodInfo info = type.GetMethod(method, Members | BindingFlags.DeclaredOnly);
                if (info != null) {
                    info.Invoke(target, args);
                    return;
                }
            }
            Assert.Fail("no " + method);
        }

        /// <summary>
        /// Searches only the direct children; a null text accepts any control of type T, and the
        /// first match wins.
        /// </summary>
        private static T Find<T>(Control parent, string text) where T : Control {
            foreach (Control control in parent.Controls) {
                if (control is T && (text == null || control.Text == text)) {
                    return (T)control;
                }
            }
            return null;
        }

        /// <summary>
        /// The next modal dialog that opens is handed to act, which must close it.
        /// </summary>
        private void WhenDialogOpens(Action<Form> act) {
            // A WinForms timer ticks on the UI thread, which keeps handling messages while
            // ShowDialog blocks. It must be armed before the call that opens the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                // The newest open form is taken as the dialog; ticks repeat every 100 ms until it
                // differs from the main form.
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                if (dialog != this.form) {
                    // Disposed before act, so act runs once even if the dialog stays open.
                    timer.Dispose();
                    act(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// This waits until the scan thread has ended and its results are on the form.
        /// </summary>
        private void WaitForScan() {
            // Gives up after 60 s so that a scan that never ends still lets the test fail.
            DateTime end = DateTime.Now.AddSeconds(60);
            Thread scan;
            do {
                Application.DoEvents();
                // Read anew on each pass, because the form may start a new thread; a null thread
                // ends the wait.
                scan = this.Get<Thread>("exploreThread");
            } while (scan != null && scan.IsAlive && DateTime.Now < end);
            // One last pass handles messages posted just before the thread ended.
            Application.DoEvents();
        }

        private DragEventArgs DropOf(string path) {
            // A file-drop payload holding a single path, with Copy as the allowed effect.
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        private void Drop(Control target, string path) {
            Raise(target, "OnDragDrop", this.DropOf(path));
            this.WaitForScan();
        }

        private void AssertStatus(string path, string size, string files) {
            Assert.AreEqual(path, this.Get<ToolStripStatusLabel>("lblRootDirectory").Text);
            Assert.AreEqual(size, this.Get<ToolStripStatusLabel>("lblSize").Text);
            Assert.AreEqual(files, this.Get<ToolStripStatusLabel>("toolStripFileCount").Text);
        }

        private GuidoDirectoryInfo Child(GuidoDirectoryInfo parent, string name) {
            foreach (GuidoDirectoryInfo child in parent.Children) {
                // Matches on the last part of the path; null when no child has that name.
                if (Path.GetFileName(child.FullName) == name) {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// This returns the points on the ray from the centre through the middle of a child of
        /// the current directory, its angle worked out from the sizes in the order of Children.
        /// </summary>
        private List<Point> Ray(GuidoDirectoryInfo child) {
            double before = 0;
            // Sums the sizes of the siblings listed before child, in Children order, which is the
            // order PieView lays them out clockwise from the positive x axis.
            foreach (GuidoDirectoryInfo sibling in child.Parent.Children) {
                if (sibling == child) {
                    break;
                }
                before += sibling.Size;
            }
            // If Children lists a (5000) and then three.bin (1000), a's middle lies at 2π × 2500 /
            // 6000 = 150° and three.bin's at 2π × 5500 / 6000 = 330°. The y axis points down, as
            // in the drawing.
            double angle = 2 * Math.PI * (before + child.Size / 2.0) / child.Parent.Size;
            List<Point> points = new List<Point>();
            // One point per pixel of radius, out to half the smaller side.
            for (int r = 0; r < Math.Min(this.View.Width, this.View.Height) / 2; r++) {
                points.Add(new Point(this.View.Width / 2 + (int)Math.Round(r * Math.Cos(angle)), this.View.Height / 2 + (int)Math.Round(r * Math.Sin(angle))));
            }
            return points;
        }

        private List<GuidoDirectoryInfo> ItemsAlong(GuidoDirectoryInfo child) {
            List<GuidoDirectoryInfo> items = new List<GuidoDirectoryInfo>();
            foreach (Point point in this.Ray(child)) {
                GuidoDirectoryInfo item = this.View.FileAt(point);
                // Keeps only the first hit of each item, so the list runs from the centre outward.
                if (item != null && !items.Contains(item)) {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// This returns the middle of the child's segment on its ray.
        /// </summary>
        private Point PointOn(GuidoDirectoryInfo child) {
            // Only points that FileAt places inside the child are kept; the middle one stays clear
            // of the segment's edges.
            List<Point> inside = this.Ray(child).FindAll(delegate(Point point) { return this.View.FileAt(point) == child; });
            return inside[inside.Count / 2];
        }

        private void MoveTo(Point point) {
            Raise(this.View, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
        }

        private void Click(MouseButtons button, Point point) {
            Raise(this.View, "OnMouseClick", new MouseEventArgs(button, 1, point.X, point.Y, 0));
        }

        private GuidoDirectoryInfo OpenMenuOn(GuidoDirectoryInfo item) {
            // Moves the pointer over the segment before the right click, as a real pointer would.
            this.MoveTo(this.PointOn(item));
            this.Click(MouseButtons.Right, this.PointOn(item));
            Application.DoEvents();
            return item;
        }

        private void ChooseFromMenu(GuidoDirectoryInfo item, string entry) {
            this.OpenMenuOn(item);
            // The menu is closed before the entry is clicked, but the entry keeps the enabled
            // state that opening the menu gave it.
            this.Get<ContextMenuStrip>("contextMenuStrip1").Close();
            this.Get<ToolStripMenuItem>(entry).PerformClick();
        }

        #endregion
    }
}

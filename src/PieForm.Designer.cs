namespace Guido
{
    partial class PieForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblRootDirectory = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnStop = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripFileCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.cbxDrives = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.parentDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToTrashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.pnlStart = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pieView = new Guido.UI.PieView();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblRootDirectory,
            this.progressBar,
            this.btnStop,
            this.toolStripFileCount,
            this.lblSize});
            this.statusStrip1.Location = new System.Drawing.Point(0, 410);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(433, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // lblRootDirectory
            // 
            this.lblRootDirectory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblRootDirectory.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblRootDirectory.Name = "lblRootDirectory";
            this.lblRootDirectory.Size = new System.Drawing.Size(418, 18);
            this.lblRootDirectory.Spring = true;
            this.lblRootDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.progressBar.AutoToolTip = true;
            this.progressBar.Margin = new System.Windows.Forms.Padding(1, 4, 1, 1);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 17);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.Visible = false;
            this.progressBar.VisibleChanged += new System.EventHandler(this.progressBar_VisibleChanged);
            // 
            // btnStop
            // 
            this.btnStop.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.btnStop.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.btnStop.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(33, 18);
            this.btnStop.Text = "Stop";
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // toolStripFileCount
            // 
            this.toolStripFileCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripFileCount.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolStripFileCount.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.toolStripFileCount.Name = "toolStripFileCount";
            this.toolStripFileCount.Size = new System.Drawing.Size(4, 18);
            this.toolStripFileCount.Visible = false;
            // 
            // lblSize
            // 
            this.lblSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.lblSize.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.lblSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblSize.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(4, 18);
            this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSize.Visible = false;
            // 
            // cbxDrives
            // 
            this.cbxDrives.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbxDrives.DropDownHeight = 350;
            this.cbxDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDrives.DropDownWidth = 200;
            this.cbxDrives.FormattingEnabled = true;
            this.cbxDrives.IntegralHeight = false;
            this.cbxDrives.ItemHeight = 18;
            this.cbxDrives.Location = new System.Drawing.Point(54, 8);
            this.cbxDrives.MaxDropDownItems = 10;
            this.cbxDrives.Name = "cbxDrives";
            this.cbxDrives.Size = new System.Drawing.Size(161, 24);
            this.cbxDrives.TabIndex = 2;
            this.cbxDrives.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxDrives_DrawItem);
            this.cbxDrives.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbxDrives_MeasureItem);
            this.cbxDrives.SelectedIndexChanged += new System.EventHandler(this.cbxDrives_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnAbout);
            this.panel1.Controls.Add(this.btnReload);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbxDrives);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 37);
            this.panel1.TabIndex = 3;
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbout.Location = new System.Drawing.Point(396, 8);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(25, 23);
            this.btnAbout.TabIndex = 6;
            this.btnAbout.Text = "?";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.Enabled = false;
            this.btnReload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReload.Location = new System.Drawing.Point(330, 8);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(60, 23);
            this.btnReload.TabIndex = 5;
            this.btnReload.Text = "Reload";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Drive:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parentDirectoryToolStripMenuItem,
            this.openDirectoryToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveAsToolStripMenuItem,
            this.moveToTrashToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 98);
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStrip1_Closed);
            // 
            // parentDirectoryToolStripMenuItem
            // 
            this.parentDirectoryToolStripMenuItem.Name = "parentDirectoryToolStripMenuItem";
            this.parentDirectoryToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.parentDirectoryToolStripMenuItem.Text = "Parent Directory";
            this.parentDirectoryToolStripMenuItem.Click += new System.EventHandler(this.parentDirectoryToolStripMenuItem_Click);
            // 
            // openDirectoryToolStripMenuItem
            // 
            this.openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
            this.openDirectoryToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.openDirectoryToolStripMenuItem.Text = "Open Directory";
            this.openDirectoryToolStripMenuItem.Click += new System.EventHandler(this.openDirectoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = global::Guido.Properties.Resources.disk;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // moveToTrashToolStripMenuItem
            // 
            this.moveToTrashToolStripMenuItem.Name = "moveToTrashToolStripMenuItem";
            this.moveToTrashToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.moveToTrashToolStripMenuItem.Text = "Move to Trash";
            this.moveToTrashToolStripMenuItem.Click += new System.EventHandler(this.moveToTrashToolStripMenuItem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 1000;
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 1000;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // pnlStart
            // 
            this.pnlStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStart.BackgroundImage = Guido.Properties.Resources.start_background;
            this.pnlStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlStart.Controls.Add(this.label2);
            this.pnlStart.Location = new System.Drawing.Point(0, 44);
            this.pnlStart.Name = "pnlStart";
            this.pnlStart.Size = new System.Drawing.Size(433, 361);
            this.pnlStart.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AllowDrop = true;
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(40);
            this.label2.Size = new System.Drawing.Size(433, 361);
            this.label2.TabIndex = 5;
            this.label2.Text = "Please select a drive from the list or drop a file or directory.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.DragOver += new System.Windows.Forms.DragEventHandler(this.label2_DragOver);
            this.label2.DragDrop += new System.Windows.Forms.DragEventHandler(this.label2_DragDrop);
            this.label2.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.label2_GiveFeedback);
            // 
            // pieView
            // 
            this.pieView.AllowDrop = true;
            this.pieView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pieView.CurrentDriveExplorerInfo = null;
            this.pieView.Location = new System.Drawing.Point(0, 44);
            this.pieView.Name = "pieView";
            this.pieView.Size = new System.Drawing.Size(433, 361);
            this.pieView.TabIndex = 0;
            this.pieView.DragOver += new System.Windows.Forms.DragEventHandler(this.pieView_DragOver);
            this.pieView.DragDrop += new System.Windows.Forms.DragEventHandler(this.pieView_DragDrop);
            this.pieView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.pieView_GiveFeedback);
            // 
            // PieForm
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(433, 432);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlStart);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pieView);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(441, 459);
            this.Name = "PieForm";
            this.ShowIcon = false;
            this.Text = "Guido";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlStart.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Guido.UI.PieView pieView;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblRootDirectory;
        private System.Windows.Forms.ToolStripStatusLabel lblSize;
        private System.Windows.Forms.ComboBox cbxDrives;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem parentDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDirectoryToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Panel pnlStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripFileCount;
        private System.Windows.Forms.ToolStripStatusLabel btnStop;
        private System.Windows.Forms.Timer timerProgress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToTrashToolStripMenuItem;

    }
}

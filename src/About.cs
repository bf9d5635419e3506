/*
 * Shows the caller's application details in a fixed dialog centred on its parent. Each property
 * reads and writes the text of one label, so the label is the only store and a get returns
 * whatever was last set.
 */
using System;
using System.Windows.Forms;

namespace Guido
{
    /// <summary>
    /// The About dialog: the name, version, copyright, description and date that its caller sets.
    /// </summary>
    public partial class About : Form
    {
        public About() {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the name also sets the window title, so a name of "Guido" gives the title "About
        /// Guido".
        /// </summary>
        public string ApplicationName {
            get { return this.lblName.Text; }
            set {
                this.lblName.Text = value;
                this.Text = "About " + value;
            }
        }

        public string ApplicationVersion {
            get { return this.lblVersion.Text; }
            set { this.lblVersion.Text = value; }
        }

        public string ApplicationCopyright {
            get { return this.lblCopyright.Text; }
            set { this.lblCopyright.Text = value; }
        }

        public string ApplicationDescription {
            get { return this.lblDescription.Text; }
            set { this.lblDescription.Text = value; }
        }

        public string ApplicationDate {
            get { return this.lblDate.Text; }
            set { this.lblDate.Text = value; }
        }
    }
}

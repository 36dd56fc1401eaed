using System.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace VidioRoom {
    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public partial class AboutForm : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AboutForm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Owned components are released only on an explicit Dispose. The finalizer path leaves
            // managed objects alone, but base.Dispose always runs.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The confirm button only closes the box; nothing is handed back to the caller.
        /// </summary>
        private void SureBtn_Click(object sender, System.EventArgs e) {
            this.Close();
        }
    }
}

using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;


namespace VidioRoom {
    /// <summary>
    /// Summary description for FlashFrm.
    /// </summary>
    public partial class FlashFrm : System.Windows.Forms.Form {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FlashFrm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is null when the designer created nothing that needs disposing. The check
            // covers that case.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

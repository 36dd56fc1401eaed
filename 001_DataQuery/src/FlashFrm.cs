/*
 * A form whose constructor runs InitializeComponent and whose Dispose releases the components
 * container.
 */
namespace DataQuery {
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FlashFrm : Form {
        /// <summary>
        /// Dispose skips this container while it is null.
        /// </summary>
        private Container components = null;

        public FlashFrm() {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

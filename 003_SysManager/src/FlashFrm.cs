/*
 * Holds a form whose content comes entirely from InitializeComponent; the class adds only the
 * component container and its disposal.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
    public partial class FlashFrm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;

        public FlashFrm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only when disposing is true; base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}

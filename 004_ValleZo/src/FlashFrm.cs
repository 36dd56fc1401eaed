namespace ValleZo
{
	using System.ComponentModel;
	using System.Windows.Forms;


	/// <summary>
	/// Summary description for FlashFrm.
	/// </summary>
	public partial class FlashFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Designer setup must run before any code touches the form.
		/// </summary>
		public FlashFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components may stay null, so it is checked before disposal.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}

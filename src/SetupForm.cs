using System.Windows.Forms;
using FSUIPC;

namespace kACARS_Free
{
    public sealed partial class SetupForm : Form
    {
	    /// <summary>
	    /// Stays null when the designer adds no components, so Dispose must check it first.
	    /// </summary>
	    private System.ComponentModel.IContainer components;
	    private System.Xml.XmlDocument sim_XML = new System.Xml.XmlDocument();
	    /// <summary>
	    /// Captured when the form is built; a language changed while this form is open is not
	    /// picked up.
	    /// </summary>
	    private string Language = kACARS_Free.Properties.Settings.Default.Language;
	    private GroupBox FSUIPC_Group;
		
	    private Button Test_Button;
	    private Button Cancel_Button;
	    private Label Note1_Label;
	    private TextBox FSUIPC_Flight_No_TextBox;
	    private CheckBox Return_Enabled_CheckBox;
	    private ComboBox Return_Times_Comboxox;

	    public SetupForm()
	    {
		    this.InitializeComponent();
		    // Runs after InitializeComponent because it writes text into controls that must
		    // already exist.
		    this.InitializeLanguage();
	    }

	    protected override void Dispose(bool disposing)
	    {
		    // Only release components on an explicit Dispose; on the finalizer path they may
		    // already be gone.
		    if (disposing && this.components != null)
		    {
			    this.components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
    }
}

/*
 * Tests the simulator link. The button opens an FSUIPC connection, runs one Process round, closes
 * it and shows the localized Connected text, or the exception message if any step throws. Captions
 * come from the language file named by the saved Language setting.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FSUIPC;

namespace kACARS_Free
{
    public sealed partial class SetupForm : Form
    {
	    private System.ComponentModel.IContainer components;
	    private System.Xml.XmlDocument sim_XML = new System.Xml.XmlDocument();
	    private string Language = kACARS_Free.Properties.Settings.Default.Language;
	    private GroupBox FSUIPC_Group;
		
	    private Button Test_Button;
	    private Button Cancel_Button;
	    private Label Note1_Label;
	    private TextBox FSUIPC_Flight_No_TextBox;
	    private CheckBox Return_Enabled_CheckBox;
	    private ComboBox Return_Times_ComboBox;

	    public SetupForm()
	    {
		    this.InitializeComponent();
		    this.InitializeLanguage();
	    }

	    private void InitializeLanguage()
	    {
		    this.sim_XML.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", this.Language + ".xml"));
		    Captions.Apply(this, this.sim_XML);
	    }

	    private void Test_Button_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    // If Open or Process throws, Close is skipped and the FSUIPCException message goes
			    // to the same label; other exception types are not caught.
			    FSUIPCConnection.Open();
			    FSUIPCConnection.Process();
			    FSUIPCConnection.Close();
			    this.Note1_Label.Text = this.sim_XML.DocumentElement[this.Name]["Connected"].InnerText;
		    }
		    catch (FSUIPCException ex)
		    {
			    this.Note1_Label.Text = ex.Message;
		    }
	    }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && this.components != null)
		    {
			    this.components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
    }
}

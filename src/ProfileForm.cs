/*
 * Shows the client version next to a server list. The constructor applies language captions, fills
 * Server_ComboBox from Profiles.xml in the program folder and writes the running product version
 * into a text box. LoadProfiles must run after InitializeComponent because it fills a designer
 * control.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using kACARS_Free.Properties;

namespace kACARS_Free
{
    public sealed partial class ProfileForm : Form
    {
	    private IContainer components;
	    private ToolTip Error_Messages;
	
	    private GroupBox Version_Information_Group;
	    private Label Client_Version_Label;
	    private Button Detect_Button;
	    private Button Cancel_Button;
	    private Label Last_Version_Label;
	    private TextBox Client_Version_TextBox;
	    private Label Test_Version_Label;
	    private TextBox Last_Version_TextBox;
	    private Label Last_Test_Version_Label;
	    private TextBox Last_Test_Version_TextBox;
	    private ComboBox Server_ComboBox;
	
	    private XmlDocument XML = new XmlDocument();
	    private string Language = Settings.Default.Language;

	    public ProfileForm()
	    {
		    InitializeComponent();
		    InitializeLanguage();
		    LoadProfiles();
		    Client_Version_TextBox.Text = Application.ProductVersion;
	    }

	    private void InitializeLanguage()
	    {
		    XML.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", Language + ".xml"));
		    Captions.Apply(this, XML);
	    }

	    private void LoadProfiles()
	    {
		    XmlDocument profiles = new XmlDocument();
		    profiles.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles.xml"));
		    // The foreach casts every child of the root to XmlElement, so a comment or text node
		    // there throws InvalidCastException. Each element's InnerText becomes one list item.
		    foreach (XmlElement profile in profiles.DocumentElement.ChildNodes)
		    {
			    Server_ComboBox.Items.Add(profile.InnerText);
		    }
		    // Selects the first profile, so Profiles.xml must have at least one entry or setting
		    // index 0 throws.
		    Server_ComboBox.SelectedIndex = 0;
	    }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && (components != null))
		    {
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
    }
}

/*
 * Edits the application settings. The constructor copies the URL, alert, flight-number search and
 * ignore-check values into controls, lists each .xml file in the Language folder as a language
 * choice and selects the current one. Save writes the controls back and persists them with
 * Settings.Save. The other forms read these settings when they are created, so changes take effect
 * in forms opened after saving.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace kACARS_Free
{
    public sealed partial class PreferencesForm : Form
    {
	    private IContainer components;
		
	    private TextBox URL_TextBox;
	    private Label kACARS_URL_Label;
	    private Label Remark1_Label;
	    private Label Remark2_Label;
	    private TextBox New_Version_TextBox;
	    private Label Remark3_Label;
	    private TextBox Remark_TextBox;
	    private CheckBox View_Alert_Box_CheckBox;
	    private GroupBox FSUIPC_Group;
	    private Button Save_Button;
	    private Button Cancel_Button;
	    private CheckBox Search_Flight_Number_CheckBox;
	    private Label Search_Flight_Number_Label;
	    private CheckBox Ignore_Check_CheckBox;
	    private Label Ignore_Check_Label;
	    private ComboBox Language_ComboBox;
	    private Label Language_Label;
		
	    private XmlDocument XML=new XmlDocument();
	    /// <summary>
	    /// Read once, at construction; it picks the caption file for this dialog, not the value
	    /// being edited.
	    /// </summary>
	    private string Language=kACARS_Free.Properties.Settings.Default.Language;

	    public PreferencesForm()
	    {
		    InitializeComponent();
		    InitializeLanguage();
		    URL_TextBox.Text = Properties.Settings.Default.URL;
		    View_Alert_Box_CheckBox.Checked = Properties.Settings.Default.View_Error;
		    Search_Flight_Number_CheckBox.Checked = Properties.Settings.Default.Search_Flight_Number;
		    Ignore_Check_CheckBox.Checked = Properties.Settings.Default.Ignore_Check;
		    // Each file name without its extension becomes one item, so English.xml and
		    // Deutsch.xml give the items English and Deutsch. The Language folder must exist or
		    // GetFiles throws.
		    foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"), "*.xml"))
		    {
			    Language_ComboBox.Items.Add(Path.GetFileNameWithoutExtension(file));
		    }
		    // Matched against the file names listed above, so the saved language must equal one of
		    // them exactly to be shown as selected.
		    Language_ComboBox.SelectedItem = Language;
		    New_Version_TextBox.Text = Application.ProductVersion;
	    }

	    private void InitializeLanguage()
	    {
		    XML.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", Language + ".xml"));
		    Captions.Apply(this, XML);
	    }

	    private void Save_Button_Click(object sender, EventArgs e)
	    {
		    Properties.Settings.Default.URL = URL_TextBox.Text;
		    Properties.Settings.Default.View_Error = View_Alert_Box_CheckBox.Checked;
		    Properties.Settings.Default.Search_Flight_Number = Search_Flight_Number_CheckBox.Checked;
		    Properties.Settings.Default.Ignore_Check = Ignore_Check_CheckBox.Checked;
		    // With nothing selected, SelectedItem is null and the cast stores null as the
		    // language.
		    Properties.Settings.Default.Language = (string)Language_ComboBox.SelectedItem;
		    // Persists all five values together; the dialog stays open afterwards.
		    Properties.Settings.Default.Save();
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

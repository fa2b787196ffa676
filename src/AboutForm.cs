/*
 * Builds the About dialog. Once the designer controls exist, the constructor loads the language
 * XML named by the saved Language setting and passes it with the form to Captions.Apply. It then
 * writes the running product version and a resolved program name into two labels.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace kACARS_Free
{
    public sealed partial class AboutForm: Form
    {
	    private IContainer components;
		
	    private XmlDocument XML = new XmlDocument();
	    /// <summary>
	    /// Read once, when the dialog is created, so a language saved later applies only to dialogs
	    /// opened after that.
	    /// </summary>
	    private string Language = Properties.Settings.Default.Language;
	    private string Program = StringResolver.GetString(16388187);
		
	    private GroupBox kACARS_Group;
	    private Label The_Next_User_Label;
	    private Label Version_Number_Label;
	    private Label ReleaseDate_Number_Label;
	    private GroupBox Update_Information_Group;
	    private Label Company_Label;
	    private LinkLabel Home_Link;
	    private Label kACARS_Free_Label;
	    private PictureBox kACARS_Picture;
	    private Label kACARS_Version_Label;
	
	    public AboutForm()
	    {
		    this.InitializeComponent();
		    this.InitializeLanguage();
		    // These two label texts are set after InitializeLanguage, so they are the last values
		    // written to those labels in the constructor.
		    this.Version_Number_Label.Text = Application.ProductVersion;
		    this.kACARS_Free_Label.Text = this.Program;
	    }
		
	    private void InitializeLanguage()
	    {
		    // Reads <base directory>\Language\<Language>.xml, so a Language of English reads
		    // Language\English.xml from the program folder. A missing file makes Load throw out of
		    // the constructor.
		    this.XML.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", this.Language + ".xml"));
		    Captions.Apply(this, this.XML);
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

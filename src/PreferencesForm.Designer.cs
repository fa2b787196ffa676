using System.Drawing;
using System.Windows.Forms;

namespace kACARS_Free
{
    partial class PreferencesForm
    {
	    private void InitializeComponent()
	    {
		    FSUIPC_Group = new GroupBox { Name = "FSUIPC_Group", Parent = this, Bounds = new Rectangle(6, 6, 356, 243) };
		    kACARS_URL_Label = new Label { Name = "kACARS_URL_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 20, 110, 20) };
		    URL_TextBox = new TextBox { Name = "URL_TextBox", Parent = FSUIPC_Group, Bounds = new Rectangle(126, 20, 220, 20) };
		    Remark1_Label = new Label { Name = "Remark1_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 47, 336, 20) };
		    Remark2_Label = new Label { Name = "Remark2_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 74, 110, 20) };
		    New_Version_TextBox = new TextBox { Name = "New_Version_TextBox", Parent = FSUIPC_Group, Bounds = new Rectangle(126, 74, 220, 20) };
		    Remark3_Label = new Label { Name = "Remark3_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 101, 110, 20) };
		    Remark_TextBox = new TextBox { Name = "Remark_TextBox", Parent = FSUIPC_Group, Bounds = new Rectangle(126, 101, 220, 20) };
		    View_Alert_Box_CheckBox = new CheckBox { Name = "View_Alert_Box_CheckBox", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 128, 336, 20) };
		    Search_Flight_Number_CheckBox = new CheckBox { Name = "Search_Flight_Number_CheckBox", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 155, 20, 20) };
		    Search_Flight_Number_Label = new Label { Name = "Search_Flight_Number_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(36, 155, 310, 20) };
		    Ignore_Check_CheckBox = new CheckBox { Name = "Ignore_Check_CheckBox", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 182, 20, 20) };
		    Ignore_Check_Label = new Label { Name = "Ignore_Check_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(36, 182, 310, 20) };
		    Language_Label = new Label { Name = "Language_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 209, 110, 20) };
		    Language_ComboBox = new ComboBox { Name = "Language_ComboBox", Parent = FSUIPC_Group, Bounds = new Rectangle(126, 209, 220, 21), DropDownStyle = ComboBoxStyle.DropDownList };
		    Save_Button = new Button { Name = "Save_Button", Parent = this, Bounds = new Rectangle(184, 255, 86, 23), DialogResult = DialogResult.OK };
		    Cancel_Button = new Button { Name = "Cancel_Button", Parent = this, Bounds = new Rectangle(276, 255, 86, 23), DialogResult = DialogResult.Cancel };
		    Save_Button.Click += Save_Button_Click;
		    Name = "PreferencesForm";
		    ClientSize = new Size(368, 284);
	    }
    }
}

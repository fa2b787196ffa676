using System.Drawing;
using System.Windows.Forms;

namespace kACARS_Free
{
    partial class ProfileForm
    {
	    private void InitializeComponent()
	    {
		    components = new System.ComponentModel.Container();
		    Error_Messages = new ToolTip(components);
		    Version_Information_Group = new GroupBox { Name = "Version_Information_Group", Parent = this, Bounds = new Rectangle(6, 6, 346, 162) };
		    Server_ComboBox = new ComboBox { Name = "Server_ComboBox", Parent = Version_Information_Group, Bounds = new Rectangle(10, 20, 326, 21), DropDownStyle = ComboBoxStyle.DropDownList };
		    Client_Version_Label = new Label { Name = "Client_Version_Label", Parent = Version_Information_Group, Bounds = new Rectangle(10, 48, 120, 20) };
		    Client_Version_TextBox = new TextBox { Name = "Client_Version_TextBox", Parent = Version_Information_Group, Bounds = new Rectangle(136, 48, 200, 20) };
		    Last_Version_Label = new Label { Name = "Last_Version_Label", Parent = Version_Information_Group, Bounds = new Rectangle(10, 75, 120, 20) };
		    Last_Version_TextBox = new TextBox { Name = "Last_Version_TextBox", Parent = Version_Information_Group, Bounds = new Rectangle(136, 75, 200, 20) };
		    Test_Version_Label = new Label { Name = "Test_Version_Label", Parent = Version_Information_Group, Bounds = new Rectangle(10, 102, 326, 20) };
		    Last_Test_Version_Label = new Label { Name = "Last_Test_Version_Label", Parent = Version_Information_Group, Bounds = new Rectangle(10, 129, 120, 20) };
		    Last_Test_Version_TextBox = new TextBox { Name = "Last_Test_Version_TextBox", Parent = Version_Information_Group, Bounds = new Rectangle(136, 129, 200, 20) };
		    Detect_Button = new Button { Name = "Detect_Button", Parent = this, Bounds = new Rectangle(174, 174, 86, 23) };
		    Cancel_Button = new Button { Name = "Cancel_Button", Parent = this, Bounds = new Rectangle(266, 174, 86, 23), DialogResult = DialogResult.Cancel };
		    Name = "ProfileForm";
		    ClientSize = new Size(358, 203);
	    }
    }
}

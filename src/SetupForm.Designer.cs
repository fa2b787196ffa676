using System.Drawing;
using System.Windows.Forms;

namespace kACARS_Free
{
    partial class SetupForm
    {
	    private void InitializeComponent()
	    {
		    FSUIPC_Group = new GroupBox { Name = "FSUIPC_Group", Parent = this, Bounds = new Rectangle(6, 6, 346, 128) };
		    FSUIPC_Flight_No_TextBox = new TextBox { Name = "FSUIPC_Flight_No_TextBox", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 20, 326, 20) };
		    Return_Enabled_CheckBox = new CheckBox { Name = "Return_Enabled_CheckBox", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 47, 200, 20) };
		    Return_Times_ComboBox = new ComboBox { Name = "Return_Times_ComboBox", Parent = FSUIPC_Group, Bounds = new Rectangle(216, 47, 120, 21) };
		    Note1_Label = new Label { Name = "Note1_Label", Parent = FSUIPC_Group, Bounds = new Rectangle(10, 75, 326, 40) };
		    Test_Button = new Button { Name = "Test_Button", Parent = this, Bounds = new Rectangle(174, 140, 86, 23) };
		    Cancel_Button = new Button { Name = "Cancel_Button", Parent = this, Bounds = new Rectangle(266, 140, 86, 23), DialogResult = DialogResult.Cancel };
		    Test_Button.Click += Test_Button_Click;
		    Name = "SetupForm";
		    ClientSize = new Size(358, 169);
	    }
    }
}

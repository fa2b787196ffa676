using System.Drawing;
using System.Windows.Forms;

namespace kACARS_Free
{
    partial class AboutForm
    {
	    private void InitializeComponent()
	    {
		    kACARS_Group = new GroupBox { Name = "kACARS_Group", Parent = this, Bounds = new Rectangle(6, 6, 330, 140) };
		    kACARS_Picture = new PictureBox { Name = "kACARS_Picture", Parent = kACARS_Group, Bounds = new Rectangle(10, 20, 64, 64) };
		    kACARS_Free_Label = new Label { Name = "kACARS_Free_Label", Parent = kACARS_Group, Bounds = new Rectangle(84, 20, 230, 20) };
		    kACARS_Version_Label = new Label { Name = "kACARS_Version_Label", Parent = kACARS_Group, Bounds = new Rectangle(84, 47, 110, 20) };
		    Version_Number_Label = new Label { Name = "Version_Number_Label", Parent = kACARS_Group, Bounds = new Rectangle(200, 47, 114, 20) };
		    ReleaseDate_Number_Label = new Label { Name = "ReleaseDate_Number_Label", Parent = kACARS_Group, Bounds = new Rectangle(84, 74, 230, 20) };
		    The_Next_User_Label = new Label { Name = "The_Next_User_Label", Parent = kACARS_Group, Bounds = new Rectangle(84, 101, 230, 20) };
		    Update_Information_Group = new GroupBox { Name = "Update_Information_Group", Parent = this, Bounds = new Rectangle(6, 152, 330, 53) };
		    Company_Label = new Label { Name = "Company_Label", Parent = Update_Information_Group, Bounds = new Rectangle(10, 20, 150, 20) };
		    Home_Link = new LinkLabel { Name = "Home_Link", Parent = Update_Information_Group, Bounds = new Rectangle(166, 20, 154, 20) };
		    Name = "AboutForm";
		    ClientSize = new Size(342, 211);
	    }
    }
}

using System.Windows.Forms;
using System.Xml;

namespace kACARS_Free
{
    /// <summary>
    /// Sets the captions of a form from its group in a language file: each element names the
    /// control, tool strip item or form whose text it holds.
    /// </summary>
    internal static class Captions
    {
	    internal static void Apply(Form form, XmlDocument language)
	    {
		    Apply(form, language.DocumentElement[form.Name]);
	    }

	    private static void Apply(Control control, XmlElement captions)
	    {
		    XmlElement caption = captions[control.Name];
		    if (caption != null) control.Text = caption.InnerText;
		    foreach (Control child in control.Controls) Apply(child, captions);
		    ToolStrip strip = control as ToolStrip;
		    if (strip != null) Apply(strip.Items, captions);
	    }

	    private static void Apply(ToolStripItemCollection items, XmlElement captions)
	    {
		    foreach (ToolStripItem item in items)
		    {
			    XmlElement caption = captions[item.Name];
			    if (caption != null) item.Text = caption.InnerText;
			    ToolStripMenuItem menu = item as ToolStripMenuItem;
			    if (menu != null) Apply(menu.DropDownItems, captions);
		    }
	    }
    }
}

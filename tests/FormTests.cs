/*
 * Drives the application's forms from xUnit tests by reaching their private fields, clicking
 * buttons and menu items by reflection, and checking captions, saved settings and the flight-phase
 * monitor. The simulator is a temporary text file of address=value lines; Simulator rewrites it
 * and points FSUIPC_STANDIN at it, so a test can change the simulated state between steps. Tests
 * run one at a time because they share that file, the environment variable, Settings.Default and
 * the static FSUIPC connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FSUIPC;
using kACARS_Free;
using kACARS_Free.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Acars.Tests
{
    public class FormTests
    {
	    /// <summary>
	    /// Looks up a non-public field by name on the object's own type. A wrong name makes
	    /// GetField return null, so the call throws and the test fails.
	    /// </summary>
	    private static T Get<T>(object form, string name)
	    {
		    const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;
		    return (T)form.GetType().GetField(name, flags).GetValue(form);
	    }

	    /// <summary>
	    /// Button.PerformClick does nothing unless the button can be selected, so tests that click
	    /// a button show the form first.
	    /// </summary>
	    private static void Click(object form, string name)
	    {
		    object control = Get<object>(form, name);
		    control.GetType().GetMethod("PerformClick").Invoke(control, null);
	    }

	    /// <summary>
	    /// Polls for up to ten seconds, pumping the message loop so work posted to the UI thread
	    /// can run. The final assert fails the test if the condition never held.
	    /// </summary>
	    private static void WaitFor(Func<bool> done)
	    {
		    DateTime end = DateTime.Now.AddSeconds(10);
		    while (!done() && DateTime.Now < end)
		    {
			    Application.DoEvents();
			    Thread.Sleep(20);
		    }
		    Assert.True(done());
	    }

	    /// <summary>
	    /// Writes to a side file and swaps it in, so a reader of the path never sees a half-written
	    /// state. Spaces become line breaks, so "716=6.7 870=2000" yields two lines.
	    /// </summary>
	    private static string Simulator(string state)
	    {
		    string path = Path.Combine(Path.GetTempPath(), "fsuipc-test.txt");
		    File.WriteAllText(path + ".new", state.Replace(' ', '\n'));
		    if (File.Exists(path)) File.Replace(path + ".new", path, null);
		    else File.Move(path + ".new", path);
		    Environment.SetEnvironmentVariable("FSUIPC_STANDIN", path);
		    return path;
	    }

	    [Fact]
	    public void MainWindowShowsCaptionsAndVersion()
	    {
		    using (MainForm form = new MainForm())
		    {
			    Assert.Equal("ACARS", Get<Button>(form, "ACARS_Button").Text);
			    Assert.Equal("Preferences", Get<ToolStripMenuItem>(form, "Start_Set_ToolStripMenuItem").Text);
			    Assert.Equal("1.0.0", Get<Label>(form, "Version_Label").Text);
		    }
	    }

	    [Fact]
	    public void MainWindowOpensEachDialog()
	    {
		    using (MainForm form = new MainForm())
		    {
			    form.Show();
			    foreach (var opener in new[] { Tuple.Create("About_ToolStripMenuItem", typeof(AboutForm)),
				    Tuple.Create("Start_Set_ToolStripMenuItem", typeof(PreferencesForm)),
				    Tuple.Create("Start_Help_ToolStripMenuItem", typeof(SetupForm)),
				    Tuple.Create("Update_Button", typeof(ProfileForm)) })
			    {
				    Form opened = null;
				    // A modal dialog keeps PerformClick from returning while its own loop runs.
				    // This Idle handler runs inside that loop, records the modal form and closes
				    // it.
				    EventHandler close = (sender, e) =>
				    {
					    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal);
					    if (dialog != null) (opened = dialog).Close();
				    };
				    Application.Idle += close;
				    Click(form, opener.Item1);
				    Application.Idle -= close;
				    // If no modal form appeared, opened stays null and IsType fails.
				    Assert.IsType(opener.Item2, opened);
			    }
		    }
	    }

	    [Fact]
	    public void PreferencesSaveOnlyOnSave()
	    {
		    // A fresh GUID and an inverted flag guarantee values that differ from anything stored
		    // earlier.
		    string url = "http://localhost/" + Guid.NewGuid();
		    bool viewError = !Settings.Default.View_Error;
		    // Cancel runs first so its check sees unsaved values; after Save they would already
		    // match.
		    foreach (string button in new[] { "Cancel_Button", "Save_Button" })
		    {
			    using (PreferencesForm form = new PreferencesForm())
			    {
				    form.Show();
				    Assert.Equal("English", Get<ComboBox>(form, "Language_ComboBox").SelectedItem);
				    Get<TextBox>(form, "URL_TextBox").Text = url;
				    Get<CheckBox>(form, "View_Alert_Box_CheckBox").Checked = viewError;
				    Click(form, button);
			    }
			    // Reload discards in-memory values, so the checks see only what the form
			    // persisted.
			    Settings.Default.Reload();
			    Assert.Equal(button == "Save_Button", Settings.Default.URL == url);
			    Assert.Equal(button == "Save_Button", Settings.Default.View_Error == viewError);
		    }
		    using (PreferencesForm form = new PreferencesForm())
		    {
			    Assert.Equal(url, Get<TextBox>(form, "URL_TextBox").Text);
		    }
	    }

	    [Fact]
	    public void ProfileListHoldsTheShippedServer()
	    {
		    using (ProfileForm form = new ProfileForm())
		    {
			    Assert.Equal("http://localhost/", Get<ComboBox>(form, "Server_ComboBox").SelectedItem);
		    }
	    }

	    [Fact]
	    public void LinkCheckSaysConnectedOrShowsTheError()
	    {
		    string simulator = Simulator("3016=1");
		    using (SetupForm form = new SetupForm())
		    {
			    form.Show();
			    Label note = Get<Label>(form, "Note1_Label");
			    Click(form, "Test_Button");
			    Assert.Equal("Connected to the simulator.", note.Text);
			    File.Delete(simulator);
			    Click(form, "Test_Button");
			    // After the file is deleted, the note must show the same message that Open now
			    // throws.
			    Assert.Equal(Assert.Throws<FSUIPCException>(() => FSUIPCConnection.Open()).Message, note.Text);
		    }
	    }

	    [Fact]
	    public void MonitorFollowsAWholeFlight()
	    {
		    // Each rewrite below must move the phase on one step; WaitFor lets the monitor read
		    // each state before the next rewrite.
		    string simulator = Simulator("716=6.7 870=2000 1400=1 3016=1");
		    using (MainForm form = new MainForm())
		    {
			    form.Show();
			    TextBox phase = Get<TextBox>(form, "Flight_Phase_TextBox");
			    Click(form, "ACARS_Button");
			    WaitFor(() => phase.Text == "At the gate");
			    Simulator("716=6.7 870=1900 1400=1 3016=1 2944=1");
			    WaitFor(() => phase.Text == "Engines started");
			    Simulator("716=6.7 870=1500 3016=0 2944=1");
			    WaitFor(() => phase.Text == "Airborne");
			    Simulator("716=6.7 870=1000 1400=1 3016=1 2944=1");
			    WaitFor(() => phase.Text == "Landed");
			    Simulator("716=6.7 870=990 1400=1 3016=1");
			    WaitFor(() => phase.Text == "Parked");
			    Assert.Equal("6767", Get<TextBox>(form, "CommFuel_TextBox").Text);
			    // Read before Cancel so the test can check that Cancel stops the monitor.
			    System.Timers.Timer monitor = Get<System.Timers.Timer>(form, "Second_Timer_ver");
			    Click(form, "Cancel_Button");
			    Assert.False(monitor.Enabled);

			    Click(form, "ACARS_Button");
			    // With the file gone, the monitor must stop itself and put the lost-link message
			    // in the status bar.
			    File.Delete(simulator);
			    WaitFor(() => !monitor.Enabled);
			    WaitFor(() => Get<ToolStripStatusLabel>(form, "Status1_Label").Text == "The link to the flight simulator is lost.");
		    }
	    }
    }
}

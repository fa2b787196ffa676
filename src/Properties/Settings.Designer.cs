using System.Configuration;

namespace kACARS_Free.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
	    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

	    public static Settings Default
	    {
		    get { return defaultInstance; }
	    }

	    [UserScopedSetting, DefaultSettingValue("")]
	    public string URL
	    {
		    get { return (string)this["URL"]; }
		    set { this["URL"] = value; }
	    }

	    [UserScopedSetting, DefaultSettingValue("False")]
	    public bool Search_Flight_Number
	    {
		    get { return (bool)this["Search_Flight_Number"]; }
		    set { this["Search_Flight_Number"] = value; }
	    }

	    [UserScopedSetting, DefaultSettingValue("False")]
	    public bool View_Error
	    {
		    get { return (bool)this["View_Error"]; }
		    set { this["View_Error"] = value; }
	    }

	    [UserScopedSetting, DefaultSettingValue("")]
	    public string PilotID
	    {
		    get { return (string)this["PilotID"]; }
		    set { this["PilotID"] = value; }
	    }

	    [UserScopedSetting, DefaultSettingValue("")]
	    public string Password
	    {
		    get { return (string)this["Password"]; }
		    set { this["Password"] = value; }
	    }

	    [UserScopedSetting, DefaultSettingValue("False")]
	    public bool Ignore_Check
	    {
		    get { return (bool)this["Ignore_Check"]; }
		    set { this["Ignore_Check"] = value; }
	    }

	    [UserScopedSetting, DefaultSettingValue("English")]
	    public string Language
	    {
		    get { return (string)this["Language"]; }
		    set { this["Language"] = value; }
	    }
    }
}

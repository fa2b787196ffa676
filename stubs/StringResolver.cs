// Stand-in for the program's hidden string table, which these sources do not hold.
// It decodes nothing and holds no text: each id comes back as its own digits.
namespace kACARS_Free
{
    internal static class StringResolver
    {
	    internal static string GetString(int id)
	    {
		    return id.ToString();
	    }
    }
}

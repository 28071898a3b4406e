/// <summary>
/// Flags of the build: whether the data comes in an expansion file, and whether the build is the
/// Nook one. Both are off by default.
/// </summary>
public static class AndroidInfo
{
	public static bool NEEDS_OBB_FILE = false;
	public static bool NOOK = false;
}

// Stand-in: Windows Forms has Application.SetHighDpiMode and HighDpiMode only from .NET Core 3.0;
// net48 and Mono have neither. Mono has no per-process DPI awareness to set, so the call does
// nothing and reports that the mode was not applied.
namespace System.Windows.Forms
{
	public enum HighDpiMode
	{
		SystemAware
	}

	public static class HighDpiModeApplication
	{
		extension(Application)
		{
			public static bool SetHighDpiMode(HighDpiMode highDpiMode) => false;
		}
	}
}

/*
 * Sets process-wide Windows Forms rendering and DPI defaults, which must run before any window is
 * created.
 */
namespace EmailClient.Monolith;

static class ApplicationConfiguration
{
	public static void Initialize()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.SetHighDpiMode(HighDpiMode.SystemAware);
	}
}

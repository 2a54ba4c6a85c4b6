namespace EmailClient.MVC
{
	internal static class ApplicationConfiguration
	{
		public static void Initialize()
		{
			// To customize application configuration such as set high DPI settings or default font
			Application.EnableVisualStyles();
			// Must run before any form is created, since text rendering cannot be switched once a
			// window exists.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.SetHighDpiMode(HighDpiMode.SystemAware);
		}
	}
}

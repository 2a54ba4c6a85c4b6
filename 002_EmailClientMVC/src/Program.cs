using System;
using EmailClient.MVC.Controller;
using EmailClient.MVC.View;

namespace EmailClient.MVC
{
  internal static class Program
  {
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // To customize application configuration such as set high DPI settings or default font,
      // see https://aka.ms/applicationconfiguration.
      ApplicationConfiguration.Initialize();

			// The controller owns the account data; the view reads its model through the
			// controller instead of creating one.
			var accountController = new AccountController(
				new Data.MailServer("user@mail.example")
			);

			Application.Run(new AccountView(accountController));
		}
  }
}

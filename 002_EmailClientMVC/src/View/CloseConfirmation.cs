/*
 * Asks, with the owner form as parent, whether to keep an unsent draft, and returns Yes, No or
 * Cancel.
 */
namespace EmailClient.MVC.View
{
	public class CloseConfirmation
	{
		private readonly Form _owner;
		public CloseConfirmation(Form owner)
		{
			_owner = owner;
		}

		public DialogResult Show()
		{
			return MessageBox.Show(_owner,
				"Do you want to preserve the email draft?",
				"Unsent Email Draft",
				MessageBoxButtons.YesNoCancel
				);
		}
	}
}

/*
 * Immutable result of a dialog: which button was chosen plus any entered text and password.
 */
namespace SharedLogic.Classes
{
	public class DisplayDialogResponse
    {
        /// <summary>
        /// All arguments are optional; with none, the result is OK with null text and password.
        /// </summary>
        public DisplayDialogResponse(
            DialogResponseEnum response = DialogResponseEnum.OK,
            string responseText = null,
            string passwordText = null)
        {
            Text = responseText;
            Password = passwordText;
            Response = response;
        }

        public string Text { get; private set; }

        public string Password { get; private set; }

        public DialogResponseEnum Response { get; private set; }
    }
}

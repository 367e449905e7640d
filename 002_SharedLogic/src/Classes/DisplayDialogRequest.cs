/*
 * Options for showing a dialog: its texts, alert type, input style and which buttons appear.
 */
using SharedLogic.Enums;

namespace SharedLogic.Classes
{
	public class DisplayDialogRequest
    {
        public string Title { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Button captions default to Ok and Cancel, so callers set only the ones they change.
        /// </summary>
        public string ConfirmButtonTitle { get; set; } = "Ok";

        public string CancelButtonTitle { get; set; } = "Cancel";

        public AlertTypeEnum AlertType { get; set; }

        public bool IsTextArea { get; set; }

        public bool IsSecureTextField { get; set; }

        public bool ShowCancelButton { get; set; }

        public bool ShowSkipButton { get; set; }

        public bool IsModal { get; set; } = false;

        public string DefaultText { get; set; } = null;

        public bool IsTextAndSecure { get; set; } = false;
    }
}

/*
 * Shared base class for each platform's dialogs. A platform subclass implements the abstract
 * alert, text, file, folder and download-progress dialogs and hands itself to Setup; shared code
 * then reaches it through Instance. On top of the abstract alert dialog, the class builds the two
 * can't-connect dialogs, which differ only in their message.
 */
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.Utilities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SharedLogic.PlatformSpecificManagers
{
	public abstract class DialogManager
	{
		private const string CANT_CONNECT_TO_HOST_TITLE = "Unable to Connect";
		private const string CANT_CONNECT_TO_HOST_MESSAGE = "The server could not be reached. Check your internet connection and try again.";
		private const string RETRY_CONNECT_TO_HOST_FAILED_MESSAGE = "The server still could not be reached. Check your internet connection and try again.";
		private const string RETRY_BUTTON_TITLE = "Retry";
		private const string QUIT_BUTTON_TITLE = "Quit";

		/// <summary>
		/// Null until Setup runs, so every shared caller of Instance depends on Setup having been
		/// called first; a later Setup replaces the earlier instance.
		/// </summary>
		public static DialogManager Instance { get; private set; }

		public static void Setup(DialogManager dialogManager)
		{
			Instance = dialogManager;
		}

		public abstract Task<DisplayDialogResponse> DisplayAlertDialogAsync(DisplayDialogRequest dialogRequest);

		public abstract Task<DisplayDialogResponse> DisplayTextDialogAsync(DisplayDialogRequest dialogRequest);

		public abstract Task<IEnumerable<string>> DisplayFileSelectDialogAsync(bool allowMultipleSelection = true);

		public abstract Task<IEnumerable<string>> DisplayFolderSelectDialogAsync(bool allowMultipleSelection = false);

		public abstract void DisplayUpdateDownloadProgressDialog(ProgressStream progressStream, long sizeInBytes);

		/// <summary>
		/// OK retries the connection; the other button lets the caller shut the app down.
		/// </summary>
		public Task<DisplayDialogResponse> DisplayCantConnectToHostDialogAsync()
		{
			return DisplayConnectToHostDialogAsync(CANT_CONNECT_TO_HOST_MESSAGE);
		}

		public Task<DisplayDialogResponse> DisplayRetryConnectToToHostFailedDialogAsync()
		{
			return DisplayConnectToHostDialogAsync(RETRY_CONNECT_TO_HOST_FAILED_MESSAGE);
		}

		/// <summary>
		/// Both can't-connect dialogs share the title, the error style and modality. Retry is the
		/// confirm button and Quit the cancel button, so the caller reads the response to decide
		/// between retrying and shutting down.
		/// </summary>
		private Task<DisplayDialogResponse> DisplayConnectToHostDialogAsync(string message)
		{
			return DisplayAlertDialogAsync(new DisplayDialogRequest
			{
				Title = CANT_CONNECT_TO_HOST_TITLE,
				Message = message,
				ConfirmButtonTitle = RETRY_BUTTON_TITLE,
				CancelButtonTitle = QUIT_BUTTON_TITLE,
				ShowCancelButton = true,
				AlertType = AlertTypeEnum.Error,
				IsModal = true
			});
		}
	}
}

/*
 * Shows macOS alerts, text prompts, open panels and an update-progress window for shared code,
 * turning AppKit responses into the shared response types. Each async method builds its UI on the
 * main thread through BeginInvokeOnMainThread and waits on a one-slot SemaphoreSlim. The slot is
 * taken before the UI is queued and released by the modal return or the sheet callback, so the
 * second wait resumes only after the user answers. Alerts and text prompts share GenerateAlert for
 * their buttons and DetermineDialogResponseEnum for mapping the clicked button. Non-modal dialogs
 * and panels attach as sheets to the main window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BellaTo.ExtensionMethods;
using BellaTo.Utilities;
using SharedLogic.Classes;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilities;
using AppKit;
using CoreGraphics;
using Foundation;

namespace BellaTo.PlatformSpecificManagers
{
	public class MacDialogManager : DialogManager
	{
		/// <summary>
		/// These are AppKit's return codes for the first, second and third buttons added to an
		/// NSAlert.
		/// </summary>
		const int BUTTON_1_MODAL_RESPONSE = 1000;
		const int BUTTON_2_MODAL_RESPONSE = 1001;
		const int BUTTON_3_MODAL_RESPONSE = 1002;
		const string DEFAULT_SKIP_BUTTON_LABEL = "Skip";

		static MacDialogManager _instance;

		MacDialogManager()
		{
		}

		/// <summary>
		/// Hides the base Instance with a MacDialogManager that is built on first read and reused
		/// afterwards.
		/// </summary>
		public static new MacDialogManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new MacDialogManager();
				}

				return _instance;
			}
		}

		public override async Task<DisplayDialogResponse> DisplayAlertDialogAsync(DisplayDialogRequest dialogRequest)
		{
			// Starts as the first-button code and is overwritten on the main thread before the
			// semaphore is released.
			int alertResponse = BUTTON_1_MODAL_RESPONSE;
			SemaphoreSlim waitingOnUserResponseLock = new SemaphoreSlim(1, 1);

			// Takes the only slot, so the wait after queuing the UI blocks until the main-thread
			// code releases it.
			await waitingOnUserResponseLock.WaitAsync();

			NSApplication.SharedApplication.BeginInvokeOnMainThread(() =>
			{
				NSAlert alert = GenerateAlert(dialogRequest.Title, dialogRequest.Message, dialogRequest.AlertType.ToNSAlertStyle(), dialogRequest.ConfirmButtonTitle, dialogRequest.ShowCancelButton, dialogRequest.CancelButtonTitle, dialogRequest.ShowSkipButton);

				if (dialogRequest.IsModal)
				{
					// RunModal blocks the main thread until a button is clicked and returns that
					// button's code.
					alertResponse = (int)alert.RunModal();
					waitingOnUserResponseLock.Release();
				}
				else
				{
					alert.BeginSheet(NSWindowUtilities.MainWindow, (response) =>
					{
						alertResponse = (int)response;
						waitingOnUserResponseLock.Release();
					});
				}
			});

			await waitingOnUserResponseLock.WaitAsync();

			return new DisplayDialogResponse(DetermineDialogResponseEnum(alertResponse, dialogRequest.ShowCancelButton));
		}

		public override async Task<DisplayDialogResponse> DisplayTextDialogAsync(DisplayDialogRequest dialogRequest)
		{
			DisplayDialogResponse displayDialogResponse = null;
			SemaphoreSlim waitingOnUserResponseLock = new SemaphoreSlim(1, 1);

			await waitingOnUserResponseLock.WaitAsync();

			NSApplication.SharedApplication.BeginInvokeOnMainThread(() =>
			{
				NSAlert alert = GenerateAlert(dialogRequest.Title, dialogRequest.Message, dialogRequest.AlertType.ToNSAlertStyle(), dialogRequest.ConfirmButtonTitle, dialogRequest.ShowCancelButton, dialogRequest.CancelButtonTitle, dialogRequest.ShowSkipButton);

				// A text area gets 94 points of height against 48 for a single field, both 300
				// wide.
				float heightOfTextField = dialogRequest.IsTextArea ? 94 : 48;

				NSTextField textField = dialogRequest.IsSecureTextField
					? new NSSecureTextField(new CGRect(0, 0, 300, heightOfTextField))
					: new NSTextField(new CGRect(0, 0, 300, heightOfTextField));

				textField.StringValue = dialogRequest.DefaultText ?? string.Empty;

				alert.AccessoryView = textField;

				if (dialogRequest.IsModal)
				{
					nint returnResponse = alert.RunModal();
					// The text is read after RunModal returns and is handed back with whichever
					// button was clicked, Cancel included.
					displayDialogResponse = new DisplayDialogResponse(DetermineDialogResponseEnum((int)returnResponse, dialogRequest.ShowCancelButton), textField.StringValue);
					waitingOnUserResponseLock.Release();
				}
				else
				{
					alert.BeginSheet(NSWindowUtilities.MainWindow, (response) =>
					{
						displayDialogResponse = new DisplayDialogResponse(DetermineDialogResponseEnum((int)response, dialogRequest.ShowCancelButton), textField.StringValue);
						waitingOnUserResponseLock.Release();
					});
				}
			});

			await waitingOnUserResponseLock.WaitAsync();

			return displayDialogResponse;
		}

		public override async Task<IEnumerable<string>> DisplayFileSelectDialogAsync(bool allowMultipleSelection = true)
		{
			List<string> response = new List<string>();
			SemaphoreSlim waitingOnUserResponseLock = new SemaphoreSlim(1, 1);

			await waitingOnUserResponseLock.WaitAsync();

			NSApplication.SharedApplication.BeginInvokeOnMainThread(() =>
			{
				NSOpenPanel openPanel = new NSOpenPanel();
				openPanel.CanChooseFiles = true;
				openPanel.AllowsMultipleSelection = allowMultipleSelection;

				openPanel.BeginSheet(NSWindowUtilities.MainWindow, (result) =>
				{
					// 1 is the panel's OK response; on cancel the list stays empty, so callers get
					// an empty sequence rather than null.
					if (result == 1)
					{
						response.AddRange(openPanel.Urls.Select(i => i.Path));
					}

					waitingOnUserResponseLock.Release();
				});
			});

			await waitingOnUserResponseLock.WaitAsync();

			return response;
		}

		public override async Task<IEnumerable<string>> DisplayFolderSelectDialogAsync(bool allowMultipleSelection = false)
		{
			// Forwards to the Mac overload with file selection off and no message.
			return await DisplayFolderSelectDialogAsync(allowMultipleSelection, false);
		}

		// allowFileSelection and message, which is displayed as a label, are specific to Mac.
		public async Task<IEnumerable<string>> DisplayFolderSelectDialogAsync(bool allowMultipleSelection = false, bool allowFileSelection = false, string message = null)
		{
			List<string> response = new List<string>();
			SemaphoreSlim waitingOnUserResponseLock = new SemaphoreSlim(1, 1);

			await waitingOnUserResponseLock.WaitAsync();

			NSApplication.SharedApplication.BeginInvokeOnMainThread(() =>
			{
				NSOpenPanel openPanel = new NSOpenPanel();
				openPanel.Message = message ?? string.Empty;
				openPanel.CanChooseFiles = allowFileSelection;
				openPanel.CanChooseDirectories = true;
				openPanel.AllowsMultipleSelection = allowMultipleSelection;
				// With multiple selection the title and button read "Select Folder(s)", otherwise
				// "Select Folder".
				openPanel.Title = $"Select Folder{(allowMultipleSelection ? "(s)" : "")}";
				openPanel.Prompt = $"Select Folder{(allowMultipleSelection ? "(s)" : "")}";

				openPanel.BeginSheet(NSWindowUtilities.MainWindow, (result) =>
				{
					if (result == 1)
					{
						response.AddRange(openPanel.Urls.Select(i => i.Path));
					}

					waitingOnUserResponseLock.Release();
				});
			});

			await waitingOnUserResponseLock.WaitAsync();

			return response;
		}

		public override void DisplayUpdateDownloadProgressDialog(ProgressStream progressStream, long sizeInBytes)
		{
			NSApplication.SharedApplication.BeginInvokeOnMainThread(() =>
			{
				NSStoryboard storyboard = NSStoryboard.FromName("Main", null);

				// The controller is looked up by identifier in the Main storyboard, and its
				// content view controller is given the stream and total size before the window is
				// shown.
				NSWindowController windowController = storyboard.InstantiateControllerWithIdentifier("UpdateDownloadProgressWindowController") as NSWindowController;

				(windowController.ContentViewController as UpdateDownloadProgressViewController).SetProgressStream(progressStream, sizeInBytes);

				windowController.ShowWindow(NSWindowUtilities.MainWindow);
			});
		}

		NSAlert GenerateAlert(string title, string message, NSAlertStyle alertType, string confirmButtonTitle, bool showCancelButton, string cancelButtonTitle, bool showSkipButton)
		{
			NSAlert alert = new NSAlert
			{
				AlertStyle = alertType,
				MessageText = title,
				InformativeText = message
			};

			// Buttons are added in the order confirm, cancel, skip, so their return codes depend
			// on which optional buttons are present; DetermineDialogResponseEnum relies on this
			// order.
			alert.AddButton(confirmButtonTitle);

			if (showCancelButton)
			{
				alert.AddButton(cancelButtonTitle);
			}

			if (showSkipButton)
			{
				alert.AddButton(DEFAULT_SKIP_BUTTON_LABEL);
			}

			return alert;
		}

		DialogResponseEnum DetermineDialogResponseEnum(int response, bool cancelButtonShowing)
		{
			switch (response)
			{
				case BUTTON_1_MODAL_RESPONSE:
					return DialogResponseEnum.OK;

				case BUTTON_2_MODAL_RESPONSE:
					// The second button is Cancel only when it is shown; otherwise Skip takes that
					// slot. For example, with ShowCancelButton false and ShowSkipButton true,
					// clicking Skip returns 1001, which maps to Skip.
					return cancelButtonShowing ? DialogResponseEnum.Cancel : DialogResponseEnum.Skip;

				case BUTTON_3_MODAL_RESPONSE:
					return DialogResponseEnum.Skip;

				// Any code other than the three button codes counts as Cancel.
				default:
					return DialogResponseEnum.Cancel;
			}
		}
	}
}

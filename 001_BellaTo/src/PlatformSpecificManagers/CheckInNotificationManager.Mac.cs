/*
 * Turns check-in events into macOS user notifications and acts on clicks on them. Initialize
 * builds one instance. Its constructor subscribes to the check-in and checked-out-file events and
 * to the default notification center's activation event. Each event builds a notification whose
 * identifier carries the node id, and DeliverNotification puts it in place of any older one with
 * that identifier. On a click the node id is read back out of the identifier, so the app can open
 * that node or, for the ready notification's action button, check the file in; success
 * notifications are removed after ten seconds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using BellaTo.Utilities;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.Managers;
using SharedLogic.PlatformSpecificManagers;

namespace BellaTo.PlatformSpecificManagers
{
	public class CheckInNotificationManager
	{
		const int CHECK_IN_SUCCESS_NOTIFICATION_HIDE_TIME_IN_MS = 10000;

		static CheckInNotificationManager _instance;

		CheckInNotificationManager()
		{
			// Two handlers are added to the same activation event, so clicking "Check In Now" on a
			// ready notification both starts the check-in and navigates to the node.
			NSUserNotificationCenter.DefaultUserNotificationCenter.DidActivateNotification += OnNotificationClick;
			// Returning true asks the center to show notifications even while the app is
			// frontmost, where it would otherwise hold them back.
			NSUserNotificationCenter.DefaultUserNotificationCenter.ShouldPresentNotification = (NSUserNotificationCenter userNotificationCenter, NSUserNotification userNotification) =>
			{
				return true;
			};
			NSUserNotificationCenter.DefaultUserNotificationCenter.DidActivateNotification += RouteToNodeOnNodeNotificationClicks;

			CheckInManager.Instance.OnFileCheckedInWithChanges += OnFileCheckedInWithChanges;
			CheckedOutFilesManager.Instance.OnFileReadyForCheckIn += OnFileReadyForCheckIn;
		}

		/// <summary>
		/// Only the first call builds the instance, so the event subscriptions are made once; later
		/// calls do nothing.
		/// </summary>
		public static void Initialize()
		{
			if (_instance == null)
			{
				_instance = new CheckInNotificationManager();
			}
		}

		void OnFileCheckedInWithChanges(CheckedOutFileInfo checkedOutFileInfo)
		{
			NSUserNotification notification = CreateCheckInSuccessfulNotification(checkedOutFileInfo);

			DeliverNotification(notification);
			HideNotificationAfterSpecifiedTimeLimit(notification);
		}

		void OnFileReadyForCheckIn(CheckedOutFileInfo checkedOutFileInfo)
		{
			NSUserNotification notification = CreateReadyForCheckInNotification(checkedOutFileInfo);

			DeliverNotification(notification);
		}

		void OnNotificationClick(object sender, UNCDidActivateNotificationEventArgs eventArgs)
		{
			// Only the action button of a ready notification starts a check-in; a plain click or
			// Dismiss reaches only the navigation handler.
			if (eventArgs.Notification.ActivationType == NSUserNotificationActivationType.ActionButtonClicked && eventArgs.Notification.Identifier.Contains(UserNotificationUtilities.CHECK_IN_READY_IDENTIFIER_PREFIX))
			{
				// The lookup and check-in run on a worker thread so the notification callback
				// returns at once.
				Task.Run(async () => {
					string nodeId = UserNotificationUtilities.GetNodeIdFromIdentifier(eventArgs.Notification.Identifier);

					CheckedOutFileInfo checkedOutFileInfo = await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo(nodeId);

					// A null lookup means the node is no longer among the checked-out files, so an
					// error dialog is shown instead of a check-in.
					if (checkedOutFileInfo == null)
					{
						await DisplayFileNoLongerCheckedOutAlert();
					}
					else
					{
						await CheckInManager.Instance.CheckInWithChangesAsync(checkedOutFileInfo.Node);
					}

				});
			}
		}

		static void RouteToNodeOnNodeNotificationClicks(object sender, UNCDidActivateNotificationEventArgs e)
		{
			if (e.Notification.Identifier.Contains(UserNotificationUtilities.CHECK_IN_READY_IDENTIFIER_PREFIX) || e.Notification.Identifier.Contains(UserNotificationUtilities.CHECK_IN_SUCCESSFUL_IDENTIFIER_PREFIX))
			{
				string nodeId = UserNotificationUtilities.GetNodeIdFromIdentifier(e.Notification.Identifier);

				WebClientInteropManager.Instance?.NavigateToNode(nodeId);
			}
		}

		async Task DisplayFileNoLongerCheckedOutAlert()
		{
			await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest()
			{
				Title = "Error Checking In File",
				Message = "This file is no longer available for check in",
				AlertType = AlertTypeEnum.Error,
			});
		}

		void HideNotificationAfterSpecifiedTimeLimit(NSUserNotification checkInSuccessfulNotification)
		{
			Task.Run(async () => {
				// 10000 ms means the success notification is taken off screen ten seconds after
				// delivery.
				await Task.Delay(CHECK_IN_SUCCESS_NOTIFICATION_HIDE_TIME_IN_MS);

				NSUserNotificationCenter.DefaultUserNotificationCenter.RemoveDeliveredNotification(checkInSuccessfulNotification);
			});
		}

		NSUserNotification CreateCheckInSuccessfulNotification(CheckedOutFileInfo checkedOutFileInfo)
		{
			return new NSUserNotification()
			{
				Identifier = UserNotificationUtilities.GetIdentifierForCheckInSuccessfulNotification(checkedOutFileInfo.Node.Id),
				Title = checkedOutFileInfo.Node.Name ?? "",
				InformativeText = "Your file was checked in successfully.",
				HasActionButton = false,
				OtherButtonTitle = "Dismiss",
			};
		}

		static NSUserNotification CreateReadyForCheckInNotification(CheckedOutFileInfo checkedOutFileInfo)
		{
			return new NSUserNotification()
			{
				Identifier = UserNotificationUtilities.GetIdentifierForCheckInReadyNotification(checkedOutFileInfo.Node.Id),
				Title = checkedOutFileInfo.Node.Name ?? "",
				InformativeText = "Your file is available for check in.",
				HasActionButton = true,
				ActionButtonTitle = "Check In Now",
				OtherButtonTitle = "Dismiss",
			};
		}

		void DeliverNotification(NSUserNotification notification)
		{
			// Identifiers are built from the node id, so removing the delivered notification with
			// the same identifier first makes the new one replace it rather than sit beside it.
			NSUserNotification existingNotification = NSUserNotificationCenter.DefaultUserNotificationCenter.DeliveredNotifications.FirstOrDefault(i => i.Identifier == notification.Identifier);
			if (existingNotification != null)
			{
				NSUserNotificationCenter.DefaultUserNotificationCenter.RemoveDeliveredNotification(existingNotification);
			}

			NSUserNotificationCenter.DefaultUserNotificationCenter.DeliverNotification(notification);
		}
	}
}

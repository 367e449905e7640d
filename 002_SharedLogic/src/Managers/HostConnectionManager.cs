/*
 * Checks at startup that the configured endpoint is reachable. If it is not, the user is asked to
 * retry until a connection succeeds or they decline, and declining shuts the app down.
 */
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilties;
using System.Threading.Tasks;

namespace SharedLogic.Managers
{
	public abstract class HostConnectionManager
	{
		public static HostConnectionManager Instance { get; private set; }

		public static void Setup(HostConnectionManager hostConnectionManager)
		{
			Instance = hostConnectionManager;
		}

		public abstract Task ShutDownAppAsync();

		public virtual async Task EstablishConnectionToHost()
		{
			if (!await AppHealthUtilities.CanConnectAsync(SettingsManager.Instance.EndpointUrl))
			{
				var response = await DialogManager.Instance.DisplayCantConnectToHostDialogAsync();
				// The loop ends only on a non-OK answer, which leads to shutdown, or on a
				// successful retry, which returns first.
				while (response.Response == Classes.DialogResponseEnum.OK)
				{
					if (!await AppHealthUtilities.CanConnectAsync(SettingsManager.Instance.EndpointUrl))
					{
						response = await DialogManager.Instance.DisplayRetryConnectToToHostFailedDialogAsync();
					}
					else
					{
						return;
					}
				}

				await ShutDownAppAsync();
			}
		}
	}
}

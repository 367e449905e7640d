/*
 * Steps a stored zoom level in tenths, inside the limits 0.5 and 1.5, and pushes each new value to
 * the web client when one exists.
 */
using SharedLogic.Managers;

namespace BellaTo.PlatformSpecificManagers
{
	public class ZoomManager
	{
		const double MAX_ZOOM = 1.5;
		const double MIN_ZOOM = 0.5;
		const double ZOOM_INCREMENT = 0.1;

		static ZoomManager _instance;

		ZoomManager()
		{
		}

		public bool CanZoomIn => SettingsManager.Instance.Zoom < MAX_ZOOM;

		public bool CanZoomOut => SettingsManager.Instance.Zoom > MIN_ZOOM;

		public bool IsDefaultZoom => SettingsManager.Instance.Zoom == 1;

		public static ZoomManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ZoomManager();
				}

				return _instance;
			}
		}

		public void ZoomIn()
		{
			if (CanZoomIn)
			{
				// Rounding to two places stops floating drift. For example, 1.1 + 0.1 gives 1.2
				// rather than 1.2000000000000002, which keeps IsDefaultZoom's exact comparison and
				// the limit checks working.
				SettingsManager.Instance.Zoom = System.Math.Round(SettingsManager.Instance.Zoom + ZOOM_INCREMENT, 2);

				WebClientInteropManager.Instance?.SetZoom(SettingsManager.Instance.Zoom);
			}
		}

		public void ZoomOut()
		{
			if (CanZoomOut)
			{
				SettingsManager.Instance.Zoom = System.Math.Round(SettingsManager.Instance.Zoom - ZOOM_INCREMENT, 2);

				WebClientInteropManager.Instance?.SetZoom(SettingsManager.Instance.Zoom);
			}
		}

		public void SetZoomToDefault()
		{
			SettingsManager.Instance.Zoom = 1;

			WebClientInteropManager.Instance?.SetZoom(SettingsManager.Instance.Zoom);
		}
	}
}

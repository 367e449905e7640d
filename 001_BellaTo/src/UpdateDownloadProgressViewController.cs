/*
 * Shows installer download progress as a value from 0 to 1, fed by a ProgressStream's events, and
 * closes its window when the stream is disposed.
 */
using System;
using Foundation;
using AppKit;
using SharedLogic.Utilities;

namespace BellaTo
{
	[Register("UpdateDownloadProgressViewController")]
	public class UpdateDownloadProgressViewController : NSViewController
	{
		#region Properties

		double _sizeInBytes;

		[Outlet]
		private NSProgressIndicator ProgressIndicator { get; set; }

		#endregion

		#region Constructors

		public UpdateDownloadProgressViewController(IntPtr handle) : base(handle) { }

		#endregion

		#region Override Methods

		public override void ViewWillAppear()
		{
			base.ViewWillAppear();
			ProgressIndicator.MinValue = 0.0d;
			ProgressIndicator.MaxValue = 1.0d;
			ProgressIndicator.DoubleValue = 0.0d;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Must be given the total byte count, which becomes the divisor for every progress update.
		/// </summary>
		public void SetProgressStream(ProgressStream installerFileStream, long sizeInBytes)
		{
			_sizeInBytes = sizeInBytes;
			installerFileStream.BytesMoved += ProgressStream_BytesMoved;
			installerFileStream.Disposed += ProgressStream_Disposed;
		}

		#endregion

		#region Private Methods

		private void ProgressStream_Disposed(object sender, EventArgs e)
		{
			InvokeOnMainThread(() =>
			{
				View.Window.Close();
			});
		}

		private void ProgressStream_BytesMoved(object sender, ProgressStreamReportEventArgs args)
		{
			// Stream events may arrive off the main thread, so the UI update is marshalled to it.
			InvokeOnMainThread(() =>
			{
				// For example, 5,000,000 of 20,000,000 bytes gives 0.25. Because _sizeInBytes is a
				// double, this is a floating-point division.
				ProgressIndicator.DoubleValue = args.StreamPosition / _sizeInBytes;
			});
		}

		private void ReleaseDesignerOutlets()
		{
			if (ProgressIndicator != null)
			{
				ProgressIndicator.Dispose();
				ProgressIndicator = null;
			}
		}

		#endregion
	}
}

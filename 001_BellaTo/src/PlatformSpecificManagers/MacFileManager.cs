using System;
using System.IO;
using AppKit;
using Foundation;
using SharedLogic.Managers;

namespace BellaTo.PlatformSpecificManagers
{
    /// <summary>
    /// This class is for cross-platform management of files.
    /// </summary>
    public class MacFileManager : FileManager
    {
        /// <summary>
        /// Gets the shared instance of <see cref="MacFileManager"/>
        /// </summary>
        /// <value>The instance.</value>
        public new static MacFileManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MacFileManager();
                }
                return _instance;
            }
        }
        private static MacFileManager _instance;

        #region Instance
        /// <summary>
        /// Initializes a new instance of the <see cref="MacFileManager"/> class.
        /// This constructor is made private because we are using a Singleton Repository pattern.
        /// Call <see cref="MacFileManager.Instance"/> to access instead.
        /// </summary>
        private MacFileManager ()
        {}
        #endregion

        #region Managers
        /// <summary>
        /// Get whether a given file is a watchable file on mac
        /// </summary>
        /// <returns><c>true</c>, If it is watchable, <c>false</c> otherwise.</returns>
        /// <param name="filePath">File path.</param>
        public override bool IsWatchableFileOnPlatform(string filePath)
        {
            // Files whose name starts with a tilde are never watched. Office writes its lock and
            // temporary files with that prefix next to an open document. A path ending in a
            // separator has an empty name and stays watchable.
            var isWatchableOnPlatform = true;

            // is a Microsoft Word doc is open and then saved without this it will be flagged as a new file being added and auto uploaded
			if (Path.GetFileName(filePath).StartsWith("~"))
			{
				isWatchableOnPlatform = false;
			}

            return isWatchableOnPlatform;
        }
        #endregion
    }
}

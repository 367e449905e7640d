using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SharedLogic.Classes;
using SharedLogic.Managers;
using System.Threading;
using BellaTo.Utilities;

namespace BellaTo.PlatformSpecificManagers
{
    /// <summary>
    /// An expression of a cross-platform implementation of HostConnectionManager
	/// Handles connecting to the application host on mac
    /// </summary>
    public class MacHostConnectionManager : HostConnectionManager
    {
        /// <summary>
        /// Gets the instance of <see cref="MacHostConnectionManager"/>
        /// </summary>
        /// <value>The instance.</value>
        public static new HostConnectionManager Instance
        {
            // Created on first access.
            get
            {
                if (_instance == null)
                {
                    _instance = new MacHostConnectionManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// The instance of the connection manager
        /// </summary>
        private static HostConnectionManager _instance;

        /// <summary>
        /// Semaphore that insures that only 1 attempt to connect to the host is made at a time.
        /// </summary>
        private SemaphoreSlim _establishingConnectionLock = new SemaphoreSlim(1, 1);

        #region Instance
        /// <summary>
        /// Initializes a new instance of the <see cref="MacHostConnectionManager"/> class.
        /// </summary>
        private MacHostConnectionManager ()
        {}
        #endregion

        #region Authentication

        /// <summary>
        /// Ensures connection to the application host, allowing only one attempt at a time.
        /// </summary>
        public override async Task EstablishConnectionToHost()
        {
            try
            {
                // Concurrent callers, such as a lost-connection message and Refresh, queue here.
                // Each runs the base connection in turn instead of sharing one attempt.
                await _establishingConnectionLock.WaitAsync();

                await base.EstablishConnectionToHost();
            }
            finally
            {
                // Released in finally so a failed attempt does not block later ones.
                _establishingConnectionLock.Release();
            }
        }
        #endregion

        #region Share
        /// <summary>
        /// Shuts down the app async.
        /// </summary>
        /// <returns>The down app async.</returns>
        public async override Task ShutDownAppAsync()
        {
            // Call AppLifecycleUtilities to handle the app shutdown
            await AppLifecycleUtilities.ShutDownAppAsync();
        }
        #endregion
    }
}

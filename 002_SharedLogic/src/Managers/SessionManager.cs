/*
 * Holds the signed-in session: the token info and the account settings loaded at login, plus
 * events that tell other managers when a session starts or ends. Token refresh is driven from
 * outside through PrepareForTokenInfoUpdate, followed by UpdateAccessTokenFromRefresh or
 * RefreshTokenFailed. While a refresh is under way, GetAccessTokenAsync waits, and a timer clears
 * the refreshing flag after ten seconds if neither follow-up call arrives. A session counts as
 * authenticated exactly when token info is present.
 */
using Serilog;
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.Managers
{
    public class SessionManager
    {
        private const int MAX_WEB_CLIENT_TOKEN_REFRESH_TIME_IN_MS = 10000;

        /// <summary>
        /// Both events start with an empty handler, so they are never null when raised.
        /// </summary>
        public event Action OnAuthenticated = () => { };
        public event Action OnLogout = () => { };

        private static SessionManager _instance;

        private TokenInfo _tokenInfo;

        /// <summary>
        /// Refresh flag stored as an int, where 1 means refreshing, so that the timer thread and
        /// callers can read and set it through Interlocked.
        /// </summary>
        int _threadSafeIsRefreshing = 0;
        private bool IsRefreshing
        {
            get
            {
                // Comparing 1 with 1 writes back the same value, so this reads the flag atomically
                // without changing it.
                return Interlocked.CompareExchange(ref _threadSafeIsRefreshing, 1, 1) == 1;
            }
            set
            {
                if (value)
                    Interlocked.CompareExchange(ref _threadSafeIsRefreshing, 1, 0);
                else
                    Interlocked.CompareExchange(ref _threadSafeIsRefreshing, 0, 1);
            }
        }

        // If refreshing doesn't complete in the time limit, this will call "IsRefreshing = false" to stop the web calls from waiting
        private System.Timers.Timer _externalTokenRefreshTimer = new System.Timers.Timer(MAX_WEB_CLIENT_TOKEN_REFRESH_TIME_IN_MS);
        private IEnumerable<AccountSettings> _accountSettings = new List<AccountSettings>();

        private SessionManager()
        {
            _externalTokenRefreshTimer.Elapsed += (object source, ElapsedEventArgs args) =>
            {
                IsRefreshing = false;
            };
        }

        public static SessionManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SessionManager();
                return _instance;
            }
        }

        public bool IsAuthenticated // don't rename, used in vue
        {
            get
            {
                return _tokenInfo != null;
            }
        }

        public AccountSettings GetAccountSettings(int accountID)
        {
            return _accountSettings.FirstOrDefault(i => i.AccountID == accountID);
        }

        public async Task OnSuccessfulLoginAsync(TokenInfo tokenInfo)
        {
            // The token is set before the account settings call, so IsAuthenticated is already
            // true during that call. If loading the settings throws, the token stays set but
            // OnAuthenticated is not raised.
            _tokenInfo = tokenInfo;
            _accountSettings = await new AccountSettingController().GetAsync();
            OnAuthenticated?.Invoke();
        }

        public void LoggedOut()
        {
            _tokenInfo = null;
            _accountSettings = new List<AccountSettings>();
            OnLogout?.Invoke();
        }

        public async Task<string> GetAccessTokenAsync()
        {
            ValidateAuthenticated();
            // Polls every 250 ms; the timer clears the flag about ten seconds after
            // PrepareForTokenInfoUpdate, which ends the wait.
            await WaitForRefreshFinishAsync();
            // A refresh that failed while waiting has signed the session out.
            ValidateAuthenticated();
            return _tokenInfo.AccessToken;
        }

        public TokenInfo GetTokenInfo()
        {
            return IsAuthenticated ? _tokenInfo : null;
        }

        public void PrepareForTokenInfoUpdate() // Called by webclient in js
        {
            IsRefreshing = true;
            _externalTokenRefreshTimer.Start();
        }

        public void UpdateAccessTokenFromRefresh(string accessToken, int expiresIn) // Called by webclient in js
        {
            _externalTokenRefreshTimer.Stop();
            if (IsAuthenticated)
            {
                _tokenInfo.AccessToken = accessToken;
                // Expiry is set one minute early: an expiresIn of 3600 gives a time 59 minutes
                // from now.
                _tokenInfo.Expiration = DateTime.UtcNow.AddSeconds(expiresIn).AddMinutes(-1);
            }
            IsRefreshing = false;
        }

        public void RefreshTokenFailed() // Called by webclient in js
        {
            _externalTokenRefreshTimer.Stop();
            // Clearing the token signs the session out without raising OnLogout, and any caller
            // waiting in GetAccessTokenAsync then throws at its second check.
            _tokenInfo = null;
            IsRefreshing = false;
        }

        private async Task WaitForRefreshFinishAsync()
        {
            while (IsRefreshing)
            {
                await Task.Delay(250);
            }
        }

        private void ValidateAuthenticated()
        {
            if (!IsAuthenticated)
            {
                UtopiaException e = new UtopiaException(ExceptionTypeEnum.InvalidRequestParameters);
                Log.Fatal("SESSION_MANAGER_NOT_AUTHENTICATED_ERROR", e);
                throw e;
            }
        }

    }
}

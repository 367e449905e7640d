/*
 * Asks the user for a file's password through a text dialog and returns the dialog's response
 * unchanged, so callers check for OK and read the entered text, as CheckOutManager does before
 * downloading.
 */
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.PlatformSpecificManagers;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.Managers
{
    public class FilePasswordManager
    {
        private static FilePasswordManager _instance;
        private FilePasswordManager()
        {
        }
        public static FilePasswordManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FilePasswordManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Requests a secure text field with a cancel button and, unlike the failure alerts in the
        /// other managers, a non-modal dialog.
        /// </summary>
        public async Task<DisplayDialogResponse> GetFilePasswordFromUserAsync(Node node) => 
            await DialogManager.Instance.DisplayTextDialogAsync(new DisplayDialogRequest
            {
                Title = "File Password Required",
                Message = $"Please enter password for { node.Name }.",
                AlertType = AlertTypeEnum.Information,
                IsSecureTextField = true,
                ShowCancelButton = true,
                IsModal = false
            });
    }
}

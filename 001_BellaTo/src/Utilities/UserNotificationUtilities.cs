using System;
using System.Linq;

namespace BellaTo.Utilities
{
    /// <summary>
    /// Utilities for making notifications for Mac Bellato
    /// </summary>
    public static class UserNotificationUtilities
    {
        /// <summary>
        /// This string constant determines what the identifier prefix is for a notification telling the user that their file is ready to check in.
        /// </summary>
        public const string CHECK_IN_READY_IDENTIFIER_PREFIX = "CHECK_IN_READY";

        /// <summary>
        /// This string constant determines what the identifier prefix is for a notification telling the user that their file has checked in successfully.
        /// </summary>
        public const string CHECK_IN_SUCCESSFUL_IDENTIFIER_PREFIX = "CHECK_IN_SUCCESSFUL";

        public static string GetNodeIdFromIdentifier(string identifier)
        {
            // Takes the text after the last underscore, so "CHECK_IN_READY_123" gives "123". Node
            // IDs containing underscores come back cut short.
            return identifier.Split("_").Last();
        }

        public static string GetIdentifierForCheckInReadyNotification(string nodeID)
        {
            // Prefix, underscore, then node ID, which is the shape GetNodeIdFromIdentifier takes
            // apart.
            return CHECK_IN_READY_IDENTIFIER_PREFIX + "_" + nodeID;
        }

        public static string GetIdentifierForCheckInSuccessfulNotification(string nodeID)
        {
            return CHECK_IN_SUCCESSFUL_IDENTIFIER_PREFIX + "_" + nodeID;
        }
    }
}

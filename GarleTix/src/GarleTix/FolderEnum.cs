/*
 * String constants named after Outlook default folders.
 */
using Microsoft.Office.Interop.Outlook;

namespace GarleTix
{
    public class FolderEnum
    {
        /// <summary>
        /// Each is a const, so its value is copied into calling assemblies at compile time.
        /// </summary>
        public const string olFolderInBox = @"82800000";
        public const string olFolderDrafts = @"A2810000";
        public const string olFolderOutbox = @"A2800000";
        public const string olFolderSentMail = @"C2800000";
        public const string olFolderDeletedItems = @"62800000";
        public const string olFolderJunk = @"42810000";
    }
}

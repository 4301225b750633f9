/*
 * The switchboard, the entity that the user has selected, and this run's temp folder.
 */
using System;
using System.IO;

namespace IMSCore.Core.Shared
{
    public static class Globals
    {
        /// <summary>
        /// One switchboard serves the whole process; it is made when Globals is first used, and the
        /// customer edit form sends its CUST message through it.
        /// </summary>
        public static MessageSwitchboard MessageSwitchboard { get; } = new MessageSwitchboard();

        public static string SelectedEntityType { get; private set; }
        public static Guid SelectedEntityUID { get; private set; }

        public static string TempPath => Path.Combine(Path.GetTempPath(), "IMS");

        /// <summary>
        /// This is the only way to change the selection, so the type and the UID are always set
        /// together.
        /// </summary>
        public static void SetSelectedEntity(string type, Guid uid)
        {
            SelectedEntityType = type;
            SelectedEntityUID = uid;
        }
    }

    public static class Cleanup
    {
        /// <summary>Empties the temp folder.</summary>
        public static void CleanOnStartupShutdown()
        {
            // Deleting recursively and then creating again leaves an empty folder, whether or not
            // the folder existed.
            if (Directory.Exists(Globals.TempPath))
                Directory.Delete(Globals.TempPath, true);
            Directory.CreateDirectory(Globals.TempPath);
        }
    }
}

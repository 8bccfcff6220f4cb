/*
 * Keeps the program's global state in static fields, shared by argument parsing, the window and
 * the archive runner. These hold the application's identity and update address, the results of
 * command-line parsing, the program's working folders, the compression profiles, and the chosen
 * operation.
 */
using System;
using System.Configuration;
using System.IO;

namespace S7Z {
    public static class Setting {
        public static class Application {
            public static string sName = "S7Z", sVersion = "1.0";
            /// <summary>
            /// The file name comes from the first command-line element, the program's own path.
            /// </summary>
            public static string sFileName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
            public static string sUpdate = ConfigurationManager.AppSettings["sUpdate"];
        }

        public static class Inits {
            public static int iNumArgs;
            /// <summary>
            /// Auto-check starts on; every other flag starts off until parsing sets it.
            /// </summary>
            public static Boolean bAutoCheck = true, bVerbose, bAutoExit, bBeneath, bHide;
            public static string sOS = Environment.OSVersion.ToString();
            public static string[] saFiles;
        }

        public static class Paths {
            public static string sUser = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            public static string sS7Z = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

            /// <summary>
            /// Runs the first time Paths is touched and creates Lists and Output beside the
            /// program; existing folders are left as they are.
            /// </summary>
            static Paths() {
                Directory.CreateDirectory(sS7Z + "/Lists");
                Directory.CreateDirectory(sS7Z + "/Output");
            }
        }

        // Indices as Input.Arguments.Inspect sets them: 2 Default, 3 Flash, 4 Local, 5 Remote, 7 Storage.
        public static class Profiles {
            public static int iActive;
            /// <summary>
            /// saNames and iaLevels are parallel arrays indexed by profile number, so Local at
            /// index 4 compresses at level 3. Null names and zero levels fill the unused slots.
            /// </summary>
            public static string[] saNames = { null, null, "Default", "Flash", "Local", "Remote", null, "Storage" };
            public static int[] iaLevels = { 0, 0, 5, 1, 3, 7, 0, 9 };
        }

        // 0 none, 1 create, 2 extract, 3 test.
        public static class Operations {
            public static int iActive;
        }
    }
}

/*
 * xUnit tests that drive the shared static settings through argument parsing, list saving and
 * loading, the 7z runner and the update check. Parallel runs are turned off because every test
 * reads and writes the same static fields. The archive tests call the real 7z on files in fresh
 * temporary folders, and Temp creates each folder under a new GUID without ever deleting it.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace S7Z {
    public class S7ZTests {
        private static string Temp() {
            string sPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(sPath);
            return sPath;
        }

        /// <summary>
        /// Statics carry over between tests, so the flags are cleared first to make the assertions
        /// see only what Inspect sets.
        /// </summary>
        [Fact]
        public void Inspect_applies_switch_rules() {
            Setting.Inits.bAutoExit = Setting.Inits.bBeneath = Setting.Inits.bHide = false;
            Assert.True(Input.Arguments.Inspect(new[] { "t", "\"a.7z\"" }));
            // "t" gives operation 3 with profile 2, and the quotes around the path are stripped.
            Assert.Equal(new[] { 3, 2 }, new[] { Setting.Operations.iActive, Setting.Profiles.iActive });
            Assert.Equal("a.7z", Setting.Inits.saFiles[0]);
            Assert.False(Setting.Inits.bAutoExit);

            Assert.True(Input.Arguments.Inspect(new[] { "ebdi", "a.7z", "b.7z" }));
            // Letters combine in one argument: "ebdi" gives extract with profile 2 and two
            // entries, and also sets three flags while leaving auto-check on.
            Assert.Equal(new[] { 2, 2, 2 }, new[] { Setting.Operations.iActive, Setting.Profiles.iActive, Setting.Inits.saFiles.Length });
            Assert.True(Setting.Inits.bBeneath && Setting.Inits.bAutoExit && Setting.Inits.bHide && Setting.Inits.bAutoCheck);

            Setting.Inits.bAutoExit = false;
            Input.Arguments.Inspect(new[] { "cslp", "a" });
            // "cslp" gives create with profile 4, sets auto-exit and clears auto-check. The next
            // step restores auto-check for the later tests.
            Assert.Equal(new[] { 1, 4 }, new[] { Setting.Operations.iActive, Setting.Profiles.iActive });
            Assert.True(Setting.Inits.bAutoExit);
            Assert.False(Setting.Inits.bAutoCheck);
            Setting.Inits.bAutoCheck = true;
        }

        [Fact]
        public void Verbose_writes_the_log() {
            Input.Arguments.Inspect(new[] { "v", "a" });
            // Verbose is switched back off so later tests do not keep logging. The log file is
            // named after today's date, formatted yyyy-M-d.
            Setting.Inits.bVerbose = false;
            string sLog = File.ReadAllText(Setting.Paths.sS7Z + "/Output/" + DateTime.Today.ToString("yyyy-M-d") + ".log");
            Assert.Contains("OS = " + Setting.Inits.sOS, sLog);
            Assert.Contains("$HOME = " + Setting.Paths.sUser, sLog);
        }

        [Fact]
        public void Saved_list_loads_through_L_keeping_existing_entries() {
            string sDir = Temp();
            // The saved list holds a quoted existing folder and a path that does not exist. After
            // loading through "L", only the unquoted folder remains.
            Setting.Inits.saFiles = new[] { "\"" + sDir + "\"", sDir + "/missing" };
            Assert.True(List.Save(new List.Info() { sName = "test" }));

            Setting.Inits.saFiles = null;
            Assert.True(Input.Arguments.Inspect(new[] { "L", "test" }));
            Assert.Equal(new[] { sDir }, Setting.Inits.saFiles);

            // Help still stops the run when the list loads; the timer closes the help boxes.
            using (new System.Threading.Timer(o => { foreach (System.Windows.Forms.Form oF in System.Windows.Forms.Application.OpenForms) { oF.BeginInvoke(new Action(oF.Close)); } }, null, 500, 500)) {
                // The timer fires every 500 ms and closes each open form through BeginInvoke on
                // that form's own thread.
                Assert.False(Input.Arguments.Inspect(new[] { "hL", "test" }));
            }
        }

        [Fact]
        public void Archive_creates_tests_and_extracts_beneath() {
            string sDir = Temp(), sOutput;
            File.WriteAllText(sDir + "/notes.txt", "notes");
            Input.Arguments.Inspect(new[] { "cs", sDir + "/notes.txt" });
            Assert.True(Archive.Run(out sOutput));
            // "cs" names the archive notes.txt.7z and compresses at level 9.
            Assert.Contains("-mx9", sOutput);

            Input.Arguments.Inspect(new[] { "td", sDir + "/notes.txt.7z" });
            Assert.True(Archive.Run(out sOutput));
            File.Delete(sDir + "/notes.txt");
            Input.Arguments.Inspect(new[] { "ebd", sDir + "/notes.txt.7z" });
            Assert.True(Archive.Run(out sOutput));
            // After the test pass the original is deleted, so the file read back must come from
            // extracting beneath into the notes.txt folder.
            Assert.Equal("notes", File.ReadAllText(sDir + "/notes.txt/notes.txt"));
        }

        [Fact]
        public void Archive_test_fails_on_a_damaged_archive() {
            string sDir = Temp(), sOutput;
            File.WriteAllText(sDir + "/bad.7z", "not an archive");
            Input.Arguments.Inspect(new[] { "t", sDir + "/bad.7z" });
            // Text that is not an archive makes 7z exit with a nonzero code.
            Assert.False(Archive.Run(out sOutput));
        }

        [Fact]
        public void Update_check_finds_only_a_newer_version() {
            // A file URI lets WebClient read version.txt from disk. The missing folder checked at
            // the end throws, which makes the result false.
            string sDir = Temp(), sAddress = new Uri(sDir + "/").AbsoluteUri;
            File.WriteAllText(sDir + "/version.txt", "9.9\n");
            Assert.True(Help.Update.Newer(sAddress));
            File.WriteAllText(sDir + "/version.txt", Setting.Application.sVersion);
            Assert.False(Help.Update.Newer(sAddress));
            Assert.False(Help.Update.Newer(sAddress + "missing/"));
        }
    }
}

/*
 * Set-up shared by the tests that read or write the user's files: Utility's folder members point
 * into a fresh temporary folder, laid out as the user's own (nothing is created there, so the
 * program's set-up step or the test makes what it needs), the diagnostics log starts empty, and
 * the folder is deleted afterwards.
 */
using System;
using System.IO;
using FSFO_V6.Classes;

namespace FSFO_V6.Tests
{
    public abstract class TempUserFolders : IDisposable
    {
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "fsfo-tests-" + Guid.NewGuid().ToString("N"));

        protected TempUserFolders()
        {
            Utility.userBaseDir = Root;
            Utility.userDataFolder = Path.Combine(Root, "UserData");
            Utility.flowsChkFolder = Path.Combine(Root, "FlowsChecklists");
            Utility.navDataFolder = Path.Combine(Root, "NavData");
            Utility.soundFolder = Path.Combine(Root, "Sounds");
            Utility.companyFolder = Path.Combine(Root, "Company");
            Logs.CurrentFsfoLog = new Logs.FSFO_Log();
        }

        public virtual void Dispose()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
        }
    }
}

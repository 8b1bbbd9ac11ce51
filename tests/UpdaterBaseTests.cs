/*
 * Tests the updater's two file-system steps against real files: reading the pending update from
 * the store beside the test binaries, and copying an update folder into an app folder. The first
 * test deletes the shared store before and after its run; the second works in a fresh random temp
 * folder and removes it when done.
 */
using System;
using System.IO;
using UBoardRecorder.AutoUpdater.Lib;
using Xunit;

namespace UBoardRecorder.AutoUpdater.Tests
{
    public class UpdaterBaseTests
    {
        [Fact]
        public void LoadUpdateInfoReadsTheStoreOrNullWithoutIt()
        {
            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.json");
            // File.Delete does nothing when the file is absent, so the null case below holds
            // either way.
            File.Delete(store);
            Assert.Null(UpdaterBase.LoadUpdateInfo());

            File.WriteAllText(store, @"{
  ""UpdateFileDir"": ""C:\\Temp\\Update"",
  ""AppDir"": ""C:\\App"",
  ""AppName"": ""Recorder"",
  ""AppVersion"": ""2.1.0"",
  ""RequiredMinVersion"": ""1.5.0"",
  ""Descriptions"": { ""en-US"": ""Faster start"", ""zh-CN"": ""启动更快"" }
}");
            try
            {
                UpdateInfo info = UpdaterBase.LoadUpdateInfo();
                Assert.Equal(@"C:\Temp\Update", info.UpdateFileDir);
                Assert.Equal(@"C:\App", info.AppDir);
                Assert.Equal("Recorder", info.AppName);
                // Json.NET reads the "2.1.0" string into a Version, which is why it equals
                // Version(2, 1, 0).
                Assert.Equal(new Version(2, 1, 0), info.AppVersion);
                Assert.Equal("1.5.0", info.RequiredMinVersion.ToString());
                Assert.Equal("Faster start", info.GetDesc("en-US"));
                Assert.Equal("启动更快", info.GetDesc("zh-CN"));
                // No de-DE text is stored, so GetDesc falls back to the first stored value, en-US
                // here.
                Assert.Equal("Faster start", info.GetDesc("de-DE"));
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void CopyUpdateFilesKeepsSubFoldersAndOverwrites()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string updateDir = Path.Combine(root, "update");
            string appDir = Path.Combine(root, "app");
            // Plugins has no counterpart in appDir, so the copy must create it.
            Directory.CreateDirectory(Path.Combine(updateDir, "Plugins"));
            Directory.CreateDirectory(appDir);
            File.WriteAllText(Path.Combine(updateDir, "Plugins", "a.dll"), "new plugin");
            File.WriteAllText(Path.Combine(updateDir, "main.exe"), "new main");
            // An older main.exe already in appDir shows the copy overwrites rather than fails.
            File.WriteAllText(Path.Combine(appDir, "main.exe"), "old main");
            try
            {
                UpdaterBase.CopyUpdateFiles(updateDir, appDir);
                Assert.Equal("new plugin", File.ReadAllText(Path.Combine(appDir, "Plugins", "a.dll")));
                Assert.Equal("new main", File.ReadAllText(Path.Combine(appDir, "main.exe")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}

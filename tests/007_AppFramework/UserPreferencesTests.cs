using System;
using System.IO;
using AppFramework.Helpers;
using Xunit;

namespace Tests.AppFramework
{
    // Both classes set XDG_DATA_HOME, so they run one after the other.
    [Collection("XDG_DATA_HOME")]
    public class UserPreferencesTests
    {
        [Fact]
        public void SavedPlacementIsReadBackAndSizeKeptAtLeastTheMinimum()
        {
            string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string dataHome = Path.Combine(Path.GetTempPath(), "appframework-prefs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            try
            {
                UserPreferences prefs = new UserPreferences(300, 400);
                Assert.Equal(300, prefs.WindowHeight);
                prefs.WindowHeight = 200;
                prefs.WindowWidth = 800.5;
                prefs.WindowTop = 12;
                prefs.WindowLeft = 34;
                prefs.Save();

                UserPreferences read = new UserPreferences(300, 400);
                Assert.Equal(300, read.WindowHeight);
                Assert.Equal(800.5, read.WindowWidth);
                Assert.Equal(12, read.WindowTop);
                Assert.Equal(34, read.WindowLeft);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
                if (Directory.Exists(dataHome))
                {
                    Directory.Delete(dataHome, true);
                }
            }
        }
    }
}

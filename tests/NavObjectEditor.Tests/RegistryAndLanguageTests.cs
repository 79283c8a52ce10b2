/*
 * Checks that RegistryManager adds and removes the autostart entry under the current user's Run
 * key, and that LanguageReader lists the available language files.
 */
using selsanex.NavObjectEditor;
using selsanex.NavObjectEditor.Language;
using Xunit;

namespace NavObjectEditor.Tests
{
    public class RegistryAndLanguageTests
    {
        [Fact]
        public void AutoStartIsSetCheckedAndUnset()
        {
            // Creating the Run key first lets the test run on a profile that lacks it; Close
            // releases the returned handle.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").Close();
            // Unsetting first puts the test in a known state whatever a previous run left behind.
            RegistryManager.UnSetAutoStart();
            Assert.False(RegistryManager.IsAutoStartEnabled());

            RegistryManager.SetAutoStart();
            Assert.True(RegistryManager.IsAutoStartEnabled());

            RegistryManager.UnSetAutoStart();
            Assert.False(RegistryManager.IsAutoStartEnabled());
        }

        [Fact]
        public void LanguageFilesAreListedWithoutExtension()
        {
            // Names are listed without their file extension, and English must be among them.
            Assert.Contains("English", LanguageReader.GetLanguageFiles());
        }
    }
}

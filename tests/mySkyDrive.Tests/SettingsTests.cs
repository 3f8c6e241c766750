/*
 * Checks that settings changed in the settings dialog survive a restart of the main window. The
 * dialog is given the window's own config and the config.dat path, and its controls are set
 * directly. OK is clicked, and then a fresh window must read every changed value back.
 */
using System.Windows.Forms;
using SkyDriveManager;
using Xunit;

namespace mySkyDrive.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsChangedInTheDialogHoldAfterARestart()
        {
            Window.Clean();
            mainGUI gui = Window.Open(null);
            config before = Window.Get<config>(gui, "_config");
            settingGUI dialog = new settingGUI();
            dialog.setCurrentConfig(before, Window.Beside("config.dat"));
            dialog.Show();
            Window.Get<RadioButton>(dialog, "customProxyRadioButton").Checked = true;
            Window.Get<TextBox>(dialog, "proxyAddressTextBox").Text = "http://127.0.0.1:1";
            // The value 25 reads back as 20 after the restart, so the stored download thread limit
            // is held to 20.
            Window.Get<NumericUpDown>(dialog, "maxDownloadThreadNumericUpDown").Value = 25;
            Window.Get<NumericUpDown>(dialog, "maxLoginThreadNumericUpDown").Value = 3;
            Window.Get<CheckBox>(dialog, "autoMoveCompleteUploadCheckBox").Checked = true;
            Window.Get<Button>(dialog, "okButton").PerformClick();
            dialog.Close();
            // The dialog leaves the config object it was given unchanged, so the new values can
            // only reach the next window through the saved file.
            Assert.Equal(0, before.ProxyMode);
            gui.Close();

            gui = Window.Open(null);
            config after = Window.Get<config>(gui, "_config");
            Assert.Equal(2, after.ProxyMode);
            Assert.Equal("http://127.0.0.1:1", after.ProxyAddress);
            Assert.Equal(20, after.MaxDownloadThread);
            Assert.Equal(3, after.MaxLoginThread);
            Assert.True(after.AutoMoveCompleteUpload);
            gui.Close();
            Window.Clean();
        }
    }
}

/*
 * Drives the main window through a helper that resets every setting to its default, applies
 * per-test changes before the window is built, and answers each message box while recording its
 * text. The tests cover the startup language, settings kept across a close and reopen, refusing to
 * close during recording, opening the readme for the chosen language in an external viewer, and
 * the version window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BT3562PCapp.Tests
{
    public class SessionTests
    {
        [Fact]
        public void Each_language_setting_starts_the_ui_in_that_language()
        {
            // Each tuple pairs a language setting with the expected Start caption and readme
            // suffix; setting 2 is not listed here but is run by the help test.
            var starts = new[] { Tuple.Create(1, "記録開始", "ja"), Tuple.Create(3, "기록 시작", "ko"), Tuple.Create(4, "开始记录", "cn") };
            foreach (var s in starts)
            {
                using (var ui = new Ui(settings => settings.Language = s.Item1))
                {
                    Assert.Equal(s.Item2, ui.Text("Btn_start"));
                    // The monitor caption is expected to equal the resource value for every listed
                    // language.
                    Assert.Equal(Properties.Resources.Monitor_meas, ui.Text("Btn_monitor"));
                    Assert.Equal(s.Item3, ui.Form.readme);
                    Assert.Empty(ui.Messages);
                }
            }
        }

        [Fact]
        public void Choices_are_saved_on_close_and_restored_on_the_next_start()
        {
            using (var ui = new Ui())
            {
                ui.Check("Rbtn_LAN");
                ui.Get<TextBox>("Tbx_LANipaddress").Text = "localhost";
                ui.Get<TextBox>("Tbx_LANport").Text = "5025";
                // Index 2 of the speed list must read back as 38400 after the restart.
                ui.Get<ComboBox>("Cbx_RSspeed").SelectedIndex = 2;
                ui.Get<TextBox>("Tbx_sanshou").Text = "/tmp/kept.csv";
                ui.Check("Rbtn_auto");
                ui.Get<NumericUpDown>("Num_byou").Value = 5;
                ui.Get<NumericUpDown>("Num_kai").Value = 7;
                ui.Get<CheckBox>("Ckbx_day").Checked = true;
                ui.Click("KoreanToolStripMenuItem");
                // Switching language raises exactly one restart notice, in Korean, which the Ui
                // timer dismisses.
                Assert.Equal(new[] { "설정을 적용하려면 프로그램을 다시 시작해야 합니다." }, ui.Messages);
                ui.Form.Close();
            }
            // The new Ui first puts every setting back to its default, so Reload must bring back
            // the values stored when the first window closed.
            using (var ui = new Ui(settings => settings.Reload()))
            {
                Assert.Equal("기록 시작", ui.Text("Btn_start"));
                Assert.True(ui.Get<ToolStripMenuItem>("KoreanToolStripMenuItem").Checked);
                Assert.True(ui.Get<RadioButton>("Rbtn_LAN").Checked);
                Assert.Equal("localhost", ui.Text("Tbx_LANipaddress"));
                Assert.Equal("5025", ui.Text("Tbx_LANport"));
                Assert.Equal("38400", ui.Text("Cbx_RSspeed"));
                Assert.Equal("/tmp/kept.csv", ui.Text("Tbx_sanshou"));
                Assert.True(ui.Get<RadioButton>("Rbtn_auto").Checked);
                Assert.Equal("5", ui.Text("Num_byou"));
                Assert.Equal("7", ui.Text("Num_kai"));
                Assert.True(ui.Get<CheckBox>("Ckbx_day").Checked);
                Assert.False(ui.Get<CheckBox>("Ckbx_time").Checked);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void Closing_is_refused_while_recording()
        {
            using (var ui = new Ui())
            {
                // Connects over LAN to a local listener on a free port so that Start can begin
                // recording.
                ui.ConnectLan();
                ui.Get<TextBox>("Tbx_sanshou").Text = Path.Combine(Path.GetTempPath(), "refused.csv");
                ui.Click("Btn_start");
                // Close is expected to be refused: the window stays visible and a single box joins
                // the two exit lines with CRLF; Dispose presses Stop afterwards.
                ui.Form.Close();
                Assert.True(ui.Form.Visible);
                Assert.Equal(new[] { Properties.Resources.Meas_exit1 + "\r\n" + Properties.Resources.Meas_exit2 }, ui.Messages);
            }
        }

        [Fact]
        public void Help_hands_the_readme_of_the_language_beside_the_program_to_the_viewer()
        {
            // A viewer named xdg-open, first on PATH, writes down the file it is asked to open.
            string viewer = Path.Combine(Path.GetTempPath(), "viewer");
            string opened = Path.Combine(viewer, "opened");
            Directory.CreateDirectory(viewer);
            File.WriteAllText(Path.Combine(viewer, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(viewer, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", viewer + ":" + path);
            try
            {
                foreach (int language in new[] { 1, 2, 3, 4 })
                {
                    using (var ui = new Ui(settings => settings.Language = language))
                    {
                        File.Delete(opened);
                        ui.Click("TSM_help");
                        // The script writes its argument followed by a newline, so waiting for the
                        // newline avoids reading a half-written file; Until gives up after five
                        // seconds.
                        Assert.True(ui.Until(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n")), "nothing opened");
                        string readme = Path.Combine(Environment.CurrentDirectory, "readme_" + ui.Form.readme + ".txt");
                        Assert.Equal(readme, Path.GetFullPath(File.ReadAllText(opened).TrimEnd('\n')));
                        Assert.True(File.Exists(readme), readme);
                        Assert.True(ui.Form.Visible);
                    }
                }
            }
            finally
            {
                // PATH is restored even when an assertion fails, so later tests do not pick up the
                // recording script.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void Version_window_shows_name_and_version()
        {
            using (var ui = new Ui())
            {
                ui.Click("TSM_version");
                // Single throws unless exactly one version window is open.
                Form version = Application.OpenForms.Cast<Form>().Single(f => f is Form_Version);
                Assert.Equal("BT3562PCapp  Ver.1.0.0", version.Controls[0].Text);
                version.Close();
            }
        }
    }
}

/*
 * Drives measuring and recording through Ui. The tests cover the monitor's label formatting and
 * close guard, and a recorded row per Start press, per external trigger and per timer interval.
 * They also cover a failing write, the CSV save dialog, file stamp renewal and decimal-comma
 * cultures. Each test writes its own temporary CSV and reads it back. Some clicks return only when
 * the run ends; OnTick actions run on ticks in the meantime, feed the instrument and end the run.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BT3562PCapp.Tests
{
    public class MeasureTests
    {
        /// <summary>
        /// A GUID in N format, 32 hex digits with no hyphens, gives each test its own file in the
        /// temp folder.
        /// </summary>
        static string NewCsv()
        {
            return Path.Combine(Path.GetTempPath(), "bt_" + Guid.NewGuid().ToString("N") + ".csv");
        }

        /// <summary>
        /// Checks the number, date and time columns, so each row starts with n, date and time
        /// before the readings.
        /// </summary>
        static void Columns(Ui ui, string file)
        {
            ui.Get<TextBox>("Tbx_sanshou").Text = file;
            ui.Get<CheckBox>("Ckbx_datanum").Checked = true;
            ui.Get<CheckBox>("Ckbx_day").Checked = true;
            ui.Get<CheckBox>("Ckbx_time").Checked = true;
        }

        /// <summary>
        /// A file that has not been created yet counts as no rows, so runs that record nothing can
        /// be checked too.
        /// </summary>
        static string[] Lines(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        [Fact]
        public void Monitor_shows_units_and_over_range_and_holds_the_window_until_stopped()
        {
            using (var ui = new Ui())
            {
                // With headers on, MODE? answers :MODE RV and IO:IN? carries an :IO:IN prefix.
                var inst = ui.ConnectLan(new Instrument.Instrument { Header = true });
                // Each step holds an input line for the instrument and the two labels it must
                // produce: exponents become unit prefixes, as 1.2345E+3 to 1.2345kΩ, while 1.0E+9
                // and -1.0E+9 show as OF and -OF.
                string[][] steps =
                {
                    new[] { "12.345E-3 4.12345E+0", "12.345mΩ", "4.12345V" },
                    new[] { "1.2345E+3 1.0E+9", "1.2345kΩ", "OF" },
                    new[] { "3.0000E+0 -1.0E+9", "3.0000Ω", "-OF" },
                };
                int i = 0;
                var sw = Stopwatch.StartNew();
                inst.Input(steps[0][0]);
                // On each tick, a match on both labels moves to the next step and feeds its
                // reading; after the last step, or after 10 seconds, the window is closed during
                // monitoring and the monitor is then stopped.
                ui.OnTick = () =>
                {
                    if (i < steps.Length && ui.Text("Lab_FETCHr") == steps[i][1] && ui.Text("Lab_FETCHv") == steps[i][2])
                    {
                        if (++i < steps.Length) inst.Input(steps[i][0]);
                    }
                    else if (i == steps.Length || sw.ElapsedMilliseconds > 10000)
                    {
                        ui.OnTick = null;
                        // Posted, so that the timer can answer the message box that closing shows.
                        ui.Form.BeginInvoke(new Action(() =>
                        {
                            ui.Form.Close();
                            ui.Click("Btn_monitor");
                        }));
                    }
                };
                ui.Click("Btn_monitor");
                // All three steps were seen, and closing showed one two-line message without
                // hiding the window.
                Assert.Equal(steps.Length, i);
                Assert.Equal(new[] { Properties.Resources.Monitor_exit1 + "\r\n" + Properties.Resources.Monitor_exit2 }, ui.Messages);
                Assert.True(ui.Form.Visible);
                // Stopping restores the button caption and re-enables Start and Disconnect.
                Assert.Equal(Properties.Resources.Monitor_meas, ui.Text("Btn_monitor"));
                Assert.True(ui.Get<Button>("Btn_start").Enabled);
                Assert.True(ui.Get<Button>("Btn_Disconnect").Enabled);
            }
        }

        [Fact]
        public void Key_press_records_one_row_a_press_until_stopped()
        {
            using (var ui = new Ui())
            {
                // Mode R makes FETCH? return only the resistance, so the voltage label keeps its
                // dashes.
                var inst = ui.ConnectLan(new Instrument.Instrument { Mode = "R" });
                string file = NewCsv();
                Columns(ui, file);
                // The first press only arms recording and changes the caption to Record; no row is
                // written yet.
                ui.Click("Btn_start");
                Assert.Equal(Properties.Resources.Record, ui.Text("Btn_start"));
                Assert.Empty(Lines(file));
                // The second and third presses each record one row: first the default 12.345E-3,
                // then the 1.2345E+0 just set.
                ui.Click("Btn_start");
                inst.Input("1.2345E+0");
                ui.Click("Btn_start");
                Assert.Equal("1.2345Ω", ui.Text("Lab_FETCHr"));
                Assert.Equal("-.-----V", ui.Text("Lab_FETCHv"));
                ui.Click("Btn_stop");
                Assert.Equal(Properties.Resources.Start, ui.Text("Btn_start"));
                Assert.False(ui.Get<Button>("Btn_stop").Enabled);
                string[] lines = Lines(file);
                Assert.Equal(2, lines.Length);
                string[] first = lines[0].Split(',');
                Assert.Equal("1", first[0]);
                // The date column uses the current culture's short date, and the time column uses
                // two-digit hours, minutes and seconds.
                Assert.Equal(DateTime.Now.ToString("d"), first[1]);
                Assert.Matches(@"^\d\d:\d\d:\d\d$", first[2]);
                Assert.Equal("12.345E-3", first[3]);
                Assert.Equal("2", lines[1].Split(',')[0]);
                Assert.Equal("1.2345E+0", lines[1].Split(',')[3]);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void External_trigger_records_a_row_a_trigger_under_imm_and_ext()
        {
            // Under IMM, ESR0? always answers 1; under EXT it answers 1 once after each TRIG
            // input, so both sources must give the same two rows.
            foreach (string source in new[] { "IMM", "EXT" })
            {
                using (var ui = new Ui())
                {
                    // DataOut starts on; the run shows one three-line message and ends with data
                    // output off.
                    var inst = ui.ConnectLan(new Instrument.Instrument { TriggerSource = source, DataOut = true });
                    string file = NewCsv();
                    Columns(ui, file);
                    ui.Check("Rbtn_trigger");
                    // sent counts the triggers given. A new reading and TRIG go out only when the
                    // rows written equal the triggers sent and Stop is enabled, so each trigger
                    // yields one row. For example, at n 0 it sends 1.0000E-3, at n 1 it sends
                    // 2.0000E-3, and at n 2 it clicks Stop.
                    int sent = 0;
                    var sw = Stopwatch.StartNew();
                    ui.OnTick = () =>
                    {
                        int n = Lines(file).Length;
                        if (n >= 2 || sw.ElapsedMilliseconds > 10000)
                        {
                            ui.OnTick = null;
                            ui.Click("Btn_stop");
                        }
                        else if (n == sent && ui.Get<Button>("Btn_stop").Enabled)
                        {
                            inst.Input((n + 1) + ".0000E-3 4.00000E+0");
                            inst.Input("TRIG");
                            sent++;
                        }
                    };
                    ui.Click("Btn_start");
                    Assert.Equal(new[] { string.Join("\r\n", Properties.Resources.Trigger_dataout1, Properties.Resources.Trigger_dataout2, Properties.Resources.Trigger_dataout3) }, ui.Messages);
                    Assert.False(inst.DataOut);
                    string[] lines = Lines(file);
                    Assert.Equal(2, lines.Length);
                    Assert.StartsWith("1,", lines[0]);
                    Assert.EndsWith(",1.0000E-3,4.00000E+0", lines[0]);
                    Assert.StartsWith("2,", lines[1]);
                    Assert.EndsWith(",2.0000E-3,4.00000E+0", lines[1]);
                    Assert.True(ui.Get<Button>("Btn_start").Enabled);
                }
            }
        }

        [Fact]
        public void External_trigger_run_ends_when_the_user_gives_up_after_a_failed_write()
        {
            using (var ui = new Ui())
            {
                var inst = ui.ConnectLan(new Instrument.Instrument { TriggerSource = "EXT" });
                string file = NewCsv();
                ui.Get<TextBox>("Tbx_sanshou").Text = file;
                ui.Check("Rbtn_trigger");
                // The lock opens the file with FileMode.Open, so it relies on the run having
                // created the file; finally releases it even if the click throws.
                FileStream locked = null;
                bool timedOut = false;
                var sw = Stopwatch.StartNew();
                ui.OnTick = () =>
                {
                    // The 10-second limit only guards the test; timedOut must stay false because
                    // the run has to end by itself.
                    if (sw.ElapsedMilliseconds > 10000)
                    {
                        ui.OnTick = null;
                        timedOut = true;
                        ui.Click("Btn_stop");
                    }
                    else if (locked == null && ui.Get<Button>("Btn_stop").Enabled)
                    {
                        // Another program opens the file after the start's check and locks it.
                        locked = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                        inst.Input("TRIG");
                    }
                };
                try
                {
                    ui.Click("Btn_start");
                }
                finally
                {
                    locked?.Dispose();
                }
                // The run ended after one failure message ending in Record_fail2, with stop back
                // at 0 and the buttons idle.
                Assert.False(timedOut);
                Assert.Single(ui.Messages);
                Assert.EndsWith("\r\n" + Properties.Resources.Record_fail2, ui.Messages[0]);
                Assert.Equal(0, ui.Form.stop);
                Assert.True(ui.Get<Button>("Btn_start").Enabled);
                Assert.False(ui.Get<Button>("Btn_stop").Enabled);
            }
        }

        [Fact]
        public void Timer_records_the_given_count_then_stops()
        {
            using (var ui = new Ui())
            {
                ui.ConnectLan(new Instrument.Instrument { Mode = "V" });
                string file = NewCsv();
                Columns(ui, file);
                // Timer mode with a 1-second interval and a count of 2, so the run ends by itself
                // after two rows.
                ui.Check("Rbtn_auto");
                ui.Get<NumericUpDown>("Num_byou").Value = 1;
                ui.Get<NumericUpDown>("Num_kai").Value = 2;
                var sw = Stopwatch.StartNew();
                ui.Click("Btn_start");
                string[] lines = Lines(file);
                Assert.Equal(2, lines.Length);
                // The two rows are one interval apart, so at least 1000 ms pass.
                Assert.True(sw.ElapsedMilliseconds >= 1000);
                // Mode V records only the voltage, the instrument's default 4.12345E+0.
                Assert.EndsWith(",4.12345E+0", lines[1]);
                Assert.Equal("4.12345V", ui.Text("Lab_FETCHv"));
                Assert.True(ui.Get<Button>("Btn_start").Enabled);
                Assert.False(ui.Get<Button>("Btn_stop").Enabled);
            }
        }

        [Fact]
        public void Csv_file_is_chosen_in_the_dialog_and_its_stamp_renewed()
        {
            using (var ui = new Ui())
            {
                string dir = Path.GetTempPath();
                string stamp = null;
                // data.txt comes first and must be refused with the CSV-format message; data.csv
                // is then accepted into the text box.
                foreach (string name in new[] { "data.txt", "data.csv" })
                {
                    // Each tick looks for a form whose type is named DialogForm. Once found, it
                    // keeps the prefilled name from the editable plain ComboBox, types the full
                    // path there and presses Save.
                    ui.OnTick = () =>
                    {
                        Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                        if (dlg == null) return;
                        ui.OnTick = null;
                        var box = dlg.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
                        stamp = box.Text;
                        box.Text = Path.Combine(dir, name);
                        dlg.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    };
                    ui.Click("Btn_sanshou");
                }
                // The prefilled name is a stamp of six digits, an underscore and six digits.
                Assert.Matches(@"^\d{6}_\d{6}$", stamp);
                Assert.Equal(new[] { Properties.Resources.Format_csv1 + "\r\n" + Properties.Resources.Format_csv2 }, ui.Messages);
                Assert.Equal(Path.Combine(dir, "data.csv"), ui.Text("Tbx_sanshou"));

                // A name without such a stamp cannot be renewed and gives Browse_fail.
                ui.Click("Btn_filekousin");
                Assert.Equal(Properties.Resources.Browse_fail, ui.Messages.Last());
                // With a stamped name, renewing replaces only the stamp and keeps the prefix and
                // the upper-case extension.
                ui.Get<TextBox>("Tbx_sanshou").Text = "/tmp/run_010101_000000.CSV";
                ui.Click("Btn_filekousin");
                Assert.Matches(@"^/tmp/run_\d{6}_\d{6}\.CSV$", ui.Text("Tbx_sanshou"));
                Assert.NotEqual("/tmp/run_010101_000000.CSV", ui.Text("Tbx_sanshou"));
            }
        }

        [Fact]
        public void Comma_culture_uses_decimal_comma_and_semicolon_separator()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a decimal comma, so rows are separated by semicolons and the labels show
            // comma decimals too.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var ui = new Ui())
                {
                    // Before connecting, the resistance label already shows its dashes with the
                    // culture's comma.
                    Assert.Equal("-,----Ω", ui.Text("Lab_FETCHr"));
                    ui.ConnectLan();
                    string file = NewCsv();
                    ui.Get<TextBox>("Tbx_sanshou").Text = file;
                    ui.Get<CheckBox>("Ckbx_datanum").Checked = true;
                    // Arm, record one row, then stop: the file holds number;R;V, since the number
                    // is the only column checked.
                    ui.Click("Btn_start");
                    ui.Click("Btn_start");
                    ui.Click("Btn_stop");
                    Assert.Equal(new[] { "1;12,345E-3;4,12345E+0" }, Lines(file));
                    Assert.Equal("12,345mΩ", ui.Text("Lab_FETCHr"));
                    Assert.Equal("4,12345V", ui.Text("Lab_FETCHv"));
                }
            }
            finally
            {
                // The thread's culture is restored, so later tests on this thread see the old one.
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}

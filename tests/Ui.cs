using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BT3562PCapp;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BT3562PCapp.Tests
{
    /// <summary>
    /// Drives Form_Main as a user does: the window is created as Program creates it and shown,
    /// controls are pressed, and every message box is answered and its text kept.
    /// </summary>
    sealed class Ui : IDisposable
    {
        public readonly Form_Main Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to give to Yes/No boxes.</summary>
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>Runs on each timer tick while a handler is running, e.g. to press Stop.</summary>
        public Action OnTick;
        readonly Timer timer = new Timer { Interval = 50 };

        /// <param name="settings">Runs on the default settings before the window is created.</param>
        public Ui(Action<Properties.Settings> settings = null)
        {
            // Mono's Settings.Reset() keeps the values, so the defaults are put back one by one.
            foreach (System.Configuration.SettingsProperty p in Properties.Settings.Default.Properties)
                Properties.Settings.Default[p.Name] = Convert.ChangeType(p.DefaultValue, p.PropertyType);
            settings?.Invoke(Properties.Settings.Default);
            Form = new Form_Main();
            Form.Show();
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null) continue;
                Messages.Add((string)text.GetValue(f));
                var buttons = (Button[])f.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Button pick = buttons[0];
                foreach (Button b in buttons)
                    if (b != null && b.DialogResult == Answer) pick = b;
                pick.PerformClick();
            }
            OnTick?.Invoke();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form_Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public string Text(string name) => Get<Control>(name).Text;

        public void Click(string name)
        {
            object c = Get<object>(name);
            if (c is ToolStripItem item) item.PerformClick();
            else ((Button)c).PerformClick();
        }

        public void Check(string name)
        {
            Get<RadioButton>(name).Checked = true;
        }

        /// <summary>Pumps messages until the condition holds; false after the timeout.</summary>
        public bool Until(Func<bool> condition, int timeoutMs = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Starts an instrument stand-in on a free port and connects to it over LAN.</summary>
        public Instrument.Instrument ConnectLan(Instrument.Instrument inst = null)
        {
            Instrument = inst ?? new Instrument.Instrument();
            int port = Instrument.Listen(0);
            Check("Rbtn_LAN");
            Get<TextBox>("Tbx_LANipaddress").Text = "127.0.0.1";
            Get<TextBox>("Tbx_LANport").Text = port.ToString();
            Click("Btn_Connect");
            return Instrument;
        }

        public Instrument.Instrument Instrument;

        public void Dispose()
        {
            timer.Stop();
            OnTick = null;
            if (Get<Button>("Btn_stop").Enabled) Click("Btn_stop");
            Form.Close();
            Form.Dispose();
            Instrument?.Stop();
        }
    }
}

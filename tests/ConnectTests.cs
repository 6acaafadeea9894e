/*
 * Drives the main window through Ui against Instrument objects on the loopback address: a
 * connection reads the identity and both ranges, bad addresses and wrong peers are refused,
 * disconnecting restores the idle window, and range choices reach the instrument.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BT3562PCapp.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void Connects_over_lan_and_reads_identity_and_ranges()
        {
            using (var ui = new Ui())
            {
                // RRange 5 and VRange 2 select 30.000E-3 and 100.000E+0 in RTexts and VTexts,
                // which the boxes show as 30 mΩ and 100 V.
                var inst = new Instrument.Instrument { RRange = 5, VRange = 2 };
                ui.ConnectLan(inst);
                Assert.Empty(ui.Messages);
                // The whole *IDN? reply follows the full-width colon.
                Assert.Equal("ID：BRILAVEL,BT3562,000001,V1.00", ui.Text("Lab_SerialNumber"));
                Assert.Equal("30 mΩ", ui.Text("Cbx_r"));
                Assert.Equal("100 V", ui.Text("Cbx_v"));
                Assert.True(ui.Get<Button>("Btn_Disconnect").Enabled);
                Assert.False(ui.Get<Button>("Btn_Connect").Enabled);
                Assert.True(ui.Get<Button>("Btn_monitor").Enabled);
            }
        }

        [Fact]
        public void Connects_over_rs232c_through_the_bridge()
        {
            using (var ui = new Ui())
            {
                ui.Instrument = new Instrument.Instrument { Auto = true };
                // Listens on the fixed port 5025 rather than a free one, because the connection
                // below is chosen by serial device name and the test has no way to pass it a port.
                ui.Instrument.Listen(5025);
                ui.Click("Btn_kousin");
                var port = ui.Get<ComboBox>("Cbx_RSport");
                Assert.Contains("/dev/ttyUSB0", port.Items.Cast<string>());
                port.SelectedItem = "/dev/ttyUSB0";
                ui.Get<ComboBox>("Cbx_RSspeed").SelectedIndex = 1;
                // Repeats the Connect click until the Disconnect button is enabled or 10000 ms
                // pass; on failure the assert shows every message joined by |.
                Assert.True(ui.Until(() =>
                {
                    ui.Click("Btn_Connect");
                    return ui.Get<Button>("Btn_Disconnect").Enabled;
                }, 10000), string.Join("|", ui.Messages));
                Assert.StartsWith("ID：BRILAVEL,BT3562", ui.Text("Lab_SerialNumber"));
                // Auto was set before connecting, so both boxes read back AUTO.
                Assert.Equal("AUTO", ui.Text("Cbx_r"));
                Assert.Equal("AUTO", ui.Text("Cbx_v"));
                ui.Click("Btn_Disconnect");
            }
        }

        [Fact]
        public void Refuses_empty_address_silent_peer_other_maker_and_other_model()
        {
            using (var ui = new Ui())
            {
                ui.Check("Rbtn_LAN");
                ui.Click("Btn_Connect");
                Assert.Equal(new[] { Properties.Resources.Value_empty }, ui.Messages);
            }
            // Each pair is an identity and the resource key that the one message must start with;
            // an empty identity leaves *IDN? unanswered, so the query times out.
            foreach (var c in new[] { new[] { "", "Fail_connect" }, new[] { "OTHER,BT3562,1,V1", "Only_brilavel" }, new[] { "BRILAVEL,3554,1,V1", "Only_BT" } })
            {
                using (var ui = new Ui())
                {
                    ui.ConnectLan(new Instrument.Instrument { Idn = c[0] });
                    Assert.Single(ui.Messages);
                    Assert.StartsWith(Properties.Resources.ResourceManager.GetString(c[1]), ui.Messages[0]);
                    Assert.True(ui.Get<Button>("Btn_Connect").Enabled);
                    Assert.Equal("ID：", ui.Text("Lab_SerialNumber"));
                }
            }
        }

        [Fact]
        public void Disconnect_restores_the_idle_window()
        {
            using (var ui = new Ui())
            {
                ui.ConnectLan();
                ui.Click("Btn_Disconnect");
                Assert.Equal("ID：", ui.Text("Lab_SerialNumber"));
                Assert.True(ui.Get<Button>("Btn_Connect").Enabled);
                Assert.False(ui.Get<Button>("Btn_monitor").Enabled);
                Assert.False(ui.Get<GroupBox>("Gbx_range").Enabled);
                Assert.True(ui.Get<GroupBox>("Gbx_Interface").Enabled);
            }
        }

        [Fact]
        public void Range_change_is_sent_and_read_back()
        {
            using (var ui = new Ui())
            {
                var inst = ui.ConnectLan(new Instrument.Instrument { Auto = true });
                // Index 4 leaves the instrument at RRange 4, 300E-3 in RRanges, and RES:RANG
                // clears Auto, so the voltage box reads back VRange 6 as 6 V.
                ui.Get<ComboBox>("Cbx_r").SelectedIndex = 4;
                Assert.False(inst.Auto);
                Assert.Equal(4, inst.RRange);
                Assert.Equal("300 mΩ", ui.Text("Cbx_r"));
                Assert.Equal("6 V", ui.Text("Cbx_v"));
                ui.Get<ComboBox>("Cbx_v").SelectedIndex = 0;
                Assert.Equal(0, inst.VRange);
                Assert.Equal("1000 V", ui.Text("Cbx_v"));
                // Index 7, one past the seven voltage ranges, turns Auto back on; Until waits for
                // that, after which the resistance box also reads AUTO.
                ui.Get<ComboBox>("Cbx_v").SelectedIndex = 7;
                Assert.True(ui.Until(() => inst.Auto));
                Assert.Equal("AUTO", ui.Text("Cbx_r"));
            }
        }
    }
}

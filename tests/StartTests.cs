/*
 * With every setting back at its default, checks that the window opens with RS at 9600, file
 * output selected, the Excel option disabled, an English Start caption, and no message box.
 */
using Xunit;

namespace BT3562PCapp.Tests
{
    public class StartTests
    {
        [Fact]
        public void Starts_with_default_settings_and_csv_output()
        {
            using (var ui = new Ui())
            {
                Assert.True(ui.Form.Visible);
                Assert.True(ui.Get<System.Windows.Forms.RadioButton>("Rbtn_RS").Checked);
                Assert.Equal("9600", ui.Text("Cbx_RSspeed"));
                Assert.True(ui.Get<System.Windows.Forms.RadioButton>("Rbtn_file").Checked);
                Assert.False(ui.Get<System.Windows.Forms.RadioButton>("Rbtn_Excel").Enabled);
                Assert.Equal("Start", ui.Text("Btn_start"));
                Assert.Empty(ui.Messages);
            }
        }
    }
}

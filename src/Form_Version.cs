/*
 * Fills the version dialog's label with the product name and the first three assembly version
 * numbers, as in Ver.1.2.3.
 */
using System.Windows.Forms;

namespace BT3562PCapp
{
    /// <summary>
    /// バージョン表示画面
    /// </summary>
    public partial class Form_Version : Form
    {
        public Form_Version()
        {
            InitializeComponent();
            Lab_version.Text = Application.ProductName + "  Ver." + GetType().Assembly.GetName().Version.ToString(3);
        }
    }
}

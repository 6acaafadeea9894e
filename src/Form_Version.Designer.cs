namespace BT3562PCapp
{
    partial class Form_Version
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Lab_version = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Lab_version
            // 
            this.Lab_version.AutoSize = true;
            this.Lab_version.Location = new System.Drawing.Point(24, 24);
            this.Lab_version.Name = "Lab_version";
            // 
            // Form_Version
            // 
            this.ClientSize = new System.Drawing.Size(260, 70);
            this.Controls.Add(this.Lab_version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Version";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Version";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Lab_version;
    }
}

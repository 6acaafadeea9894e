namespace BT3562PCapp
{
    partial class Form_Main
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.Gbx_Interface = new System.Windows.Forms.GroupBox();
            this.Lab_RSspeed = new System.Windows.Forms.Label();
            this.Cbx_RSspeed = new System.Windows.Forms.ComboBox();
            this.Cbx_RSport = new System.Windows.Forms.ComboBox();
            this.Lab_RSport = new System.Windows.Forms.Label();
            this.Tbx_LANport = new System.Windows.Forms.TextBox();
            this.Tbx_LANipaddress = new System.Windows.Forms.TextBox();
            this.Lab_LANport = new System.Windows.Forms.Label();
            this.Lab_LANaddress = new System.Windows.Forms.Label();
            this.Rbtn_LAN = new System.Windows.Forms.RadioButton();
            this.Rbtn_RS = new System.Windows.Forms.RadioButton();
            this.Gbx_Save = new System.Windows.Forms.GroupBox();
            this.Btn_filekousin = new System.Windows.Forms.Button();
            this.Cbx_record = new System.Windows.Forms.ComboBox();
            this.Btn_sanshou = new System.Windows.Forms.Button();
            this.Tbx_sanshou = new System.Windows.Forms.TextBox();
            this.Rbtn_Excel = new System.Windows.Forms.RadioButton();
            this.Rbtn_file = new System.Windows.Forms.RadioButton();
            this.Gbx_Record = new System.Windows.Forms.GroupBox();
            this.Num_kai = new System.Windows.Forms.NumericUpDown();
            this.Num_byou = new System.Windows.Forms.NumericUpDown();
            this.Lab_kai = new System.Windows.Forms.Label();
            this.Lab_byou = new System.Windows.Forms.Label();
            this.Rbtn_auto = new System.Windows.Forms.RadioButton();
            this.Rbtn_trigger = new System.Windows.Forms.RadioButton();
            this.Rbtn_return = new System.Windows.Forms.RadioButton();
            this.Gbx_Meas = new System.Windows.Forms.GroupBox();
            this.Lab_FETCHv = new System.Windows.Forms.Label();
            this.Lab_FETCHr = new System.Windows.Forms.Label();
            this.Lab_V = new System.Windows.Forms.Label();
            this.Lab_R = new System.Windows.Forms.Label();
            this.Btn_kousin = new System.Windows.Forms.Button();
            this.Btn_Connect = new System.Windows.Forms.Button();
            this.Btn_Disconnect = new System.Windows.Forms.Button();
            this.Lab_SerialNumber = new System.Windows.Forms.Label();
            this.Btn_monitor = new System.Windows.Forms.Button();
            this.Btn_start = new System.Windows.Forms.Button();
            this.Btn_stop = new System.Windows.Forms.Button();
            this.Gbx_koumoku = new System.Windows.Forms.GroupBox();
            this.Ckbx_time = new System.Windows.Forms.CheckBox();
            this.Ckbx_day = new System.Windows.Forms.CheckBox();
            this.Ckbx_datanum = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.JapaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.KoreanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_help = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_version = new System.Windows.Forms.ToolStripMenuItem();
            this.Gbx_range = new System.Windows.Forms.GroupBox();
            this.Cbx_v = new System.Windows.Forms.ComboBox();
            this.Cbx_r = new System.Windows.Forms.ComboBox();
            this.Gbx_Interface.SuspendLayout();
            this.Gbx_Save.SuspendLayout();
            this.Gbx_Record.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_kai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_byou)).BeginInit();
            this.Gbx_Meas.SuspendLayout();
            this.Gbx_koumoku.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.Gbx_range.SuspendLayout();
            this.SuspendLayout();
            // 
            // Gbx_Interface
            // 
            resources.ApplyResources(this.Gbx_Interface, "Gbx_Interface");
            this.Gbx_Interface.Controls.Add(this.Lab_RSspeed);
            this.Gbx_Interface.Controls.Add(this.Cbx_RSspeed);
            this.Gbx_Interface.Controls.Add(this.Cbx_RSport);
            this.Gbx_Interface.Controls.Add(this.Lab_RSport);
            this.Gbx_Interface.Controls.Add(this.Tbx_LANport);
            this.Gbx_Interface.Controls.Add(this.Tbx_LANipaddress);
            this.Gbx_Interface.Controls.Add(this.Lab_LANport);
            this.Gbx_Interface.Controls.Add(this.Lab_LANaddress);
            this.Gbx_Interface.Controls.Add(this.Rbtn_LAN);
            this.Gbx_Interface.Controls.Add(this.Rbtn_RS);
            this.Gbx_Interface.Name = "Gbx_Interface";
            this.Gbx_Interface.TabStop = false;
            // 
            // Lab_RSspeed
            // 
            resources.ApplyResources(this.Lab_RSspeed, "Lab_RSspeed");
            this.Lab_RSspeed.Name = "Lab_RSspeed";
            // 
            // Cbx_RSspeed
            // 
            resources.ApplyResources(this.Cbx_RSspeed, "Cbx_RSspeed");
            this.Cbx_RSspeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_RSspeed.FormattingEnabled = true;
            this.Cbx_RSspeed.Items.AddRange(new object[] {
            resources.GetString("Cbx_RSspeed.Items"),
            resources.GetString("Cbx_RSspeed.Items1"),
            resources.GetString("Cbx_RSspeed.Items2")});
            this.Cbx_RSspeed.Name = "Cbx_RSspeed";
            // 
            // Cbx_RSport
            // 
            resources.ApplyResources(this.Cbx_RSport, "Cbx_RSport");
            this.Cbx_RSport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_RSport.FormattingEnabled = true;
            this.Cbx_RSport.Name = "Cbx_RSport";
            // 
            // Lab_RSport
            // 
            resources.ApplyResources(this.Lab_RSport, "Lab_RSport");
            this.Lab_RSport.Name = "Lab_RSport";
            // 
            // Tbx_LANport
            // 
            resources.ApplyResources(this.Tbx_LANport, "Tbx_LANport");
            this.Tbx_LANport.Name = "Tbx_LANport";
            // 
            // Tbx_LANipaddress
            // 
            resources.ApplyResources(this.Tbx_LANipaddress, "Tbx_LANipaddress");
            this.Tbx_LANipaddress.Name = "Tbx_LANipaddress";
            // 
            // Lab_LANport
            // 
            resources.ApplyResources(this.Lab_LANport, "Lab_LANport");
            this.Lab_LANport.Name = "Lab_LANport";
            // 
            // Lab_LANaddress
            // 
            resources.ApplyResources(this.Lab_LANaddress, "Lab_LANaddress");
            this.Lab_LANaddress.Name = "Lab_LANaddress";
            // 
            // Rbtn_LAN
            // 
            resources.ApplyResources(this.Rbtn_LAN, "Rbtn_LAN");
            this.Rbtn_LAN.Name = "Rbtn_LAN";
            this.Rbtn_LAN.UseVisualStyleBackColor = true;
            this.Rbtn_LAN.CheckedChanged += new System.EventHandler(this.Rbtn_LAN_CheckedChanged);
            // 
            // Rbtn_RS
            // 
            resources.ApplyResources(this.Rbtn_RS, "Rbtn_RS");
            this.Rbtn_RS.Checked = true;
            this.Rbtn_RS.Name = "Rbtn_RS";
            this.Rbtn_RS.TabStop = true;
            this.Rbtn_RS.UseVisualStyleBackColor = true;
            this.Rbtn_RS.CheckedChanged += new System.EventHandler(this.Rbtn_RS_CheckedChanged);
            // 
            // Gbx_Save
            // 
            resources.ApplyResources(this.Gbx_Save, "Gbx_Save");
            this.Gbx_Save.Controls.Add(this.Btn_filekousin);
            this.Gbx_Save.Controls.Add(this.Cbx_record);
            this.Gbx_Save.Controls.Add(this.Btn_sanshou);
            this.Gbx_Save.Controls.Add(this.Tbx_sanshou);
            this.Gbx_Save.Controls.Add(this.Rbtn_Excel);
            this.Gbx_Save.Controls.Add(this.Rbtn_file);
            this.Gbx_Save.Name = "Gbx_Save";
            this.Gbx_Save.TabStop = false;
            // 
            // Btn_filekousin
            // 
            resources.ApplyResources(this.Btn_filekousin, "Btn_filekousin");
            this.Btn_filekousin.Name = "Btn_filekousin";
            this.Btn_filekousin.UseVisualStyleBackColor = true;
            this.Btn_filekousin.Click += new System.EventHandler(this.Btn_filekousin_Click);
            // 
            // Cbx_record
            // 
            resources.ApplyResources(this.Cbx_record, "Cbx_record");
            this.Cbx_record.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_record.FormattingEnabled = true;
            this.Cbx_record.Items.AddRange(new object[] {
            resources.GetString("Cbx_record.Items"),
            resources.GetString("Cbx_record.Items1")});
            this.Cbx_record.Name = "Cbx_record";
            // 
            // Btn_sanshou
            // 
            resources.ApplyResources(this.Btn_sanshou, "Btn_sanshou");
            this.Btn_sanshou.Name = "Btn_sanshou";
            this.Btn_sanshou.UseVisualStyleBackColor = true;
            this.Btn_sanshou.Click += new System.EventHandler(this.Btn_sanshou_Click);
            // 
            // Tbx_sanshou
            // 
            resources.ApplyResources(this.Tbx_sanshou, "Tbx_sanshou");
            this.Tbx_sanshou.Name = "Tbx_sanshou";
            // 
            // Rbtn_Excel
            // 
            resources.ApplyResources(this.Rbtn_Excel, "Rbtn_Excel");
            this.Rbtn_Excel.Checked = true;
            this.Rbtn_Excel.Name = "Rbtn_Excel";
            this.Rbtn_Excel.TabStop = true;
            this.Rbtn_Excel.UseVisualStyleBackColor = true;
            this.Rbtn_Excel.CheckedChanged += new System.EventHandler(this.Rbtn_Excel_CheckedChanged);
            // 
            // Rbtn_file
            // 
            resources.ApplyResources(this.Rbtn_file, "Rbtn_file");
            this.Rbtn_file.Name = "Rbtn_file";
            this.Rbtn_file.UseVisualStyleBackColor = true;
            this.Rbtn_file.CheckedChanged += new System.EventHandler(this.Rbtn_file_CheckedChanged);
            // 
            // Gbx_Record
            // 
            resources.ApplyResources(this.Gbx_Record, "Gbx_Record");
            this.Gbx_Record.Controls.Add(this.Num_kai);
            this.Gbx_Record.Controls.Add(this.Num_byou);
            this.Gbx_Record.Controls.Add(this.Lab_kai);
            this.Gbx_Record.Controls.Add(this.Lab_byou);
            this.Gbx_Record.Controls.Add(this.Rbtn_auto);
            this.Gbx_Record.Controls.Add(this.Rbtn_trigger);
            this.Gbx_Record.Controls.Add(this.Rbtn_return);
            this.Gbx_Record.Name = "Gbx_Record";
            this.Gbx_Record.TabStop = false;
            // 
            // Num_kai
            // 
            resources.ApplyResources(this.Num_kai, "Num_kai");
            this.Num_kai.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.Num_kai.Name = "Num_kai";
            // 
            // Num_byou
            // 
            resources.ApplyResources(this.Num_byou, "Num_byou");
            this.Num_byou.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.Num_byou.Name = "Num_byou";
            // 
            // Lab_kai
            // 
            resources.ApplyResources(this.Lab_kai, "Lab_kai");
            this.Lab_kai.Name = "Lab_kai";
            // 
            // Lab_byou
            // 
            resources.ApplyResources(this.Lab_byou, "Lab_byou");
            this.Lab_byou.Name = "Lab_byou";
            // 
            // Rbtn_auto
            // 
            resources.ApplyResources(this.Rbtn_auto, "Rbtn_auto");
            this.Rbtn_auto.Name = "Rbtn_auto";
            this.Rbtn_auto.UseVisualStyleBackColor = true;
            this.Rbtn_auto.CheckedChanged += new System.EventHandler(this.Rbtn_auto_CheckedChanged);
            // 
            // Rbtn_trigger
            // 
            resources.ApplyResources(this.Rbtn_trigger, "Rbtn_trigger");
            this.Rbtn_trigger.Name = "Rbtn_trigger";
            this.Rbtn_trigger.UseVisualStyleBackColor = true;
            // 
            // Rbtn_return
            // 
            resources.ApplyResources(this.Rbtn_return, "Rbtn_return");
            this.Rbtn_return.Checked = true;
            this.Rbtn_return.Name = "Rbtn_return";
            this.Rbtn_return.TabStop = true;
            this.Rbtn_return.UseVisualStyleBackColor = true;
            // 
            // Gbx_Meas
            // 
            resources.ApplyResources(this.Gbx_Meas, "Gbx_Meas");
            this.Gbx_Meas.Controls.Add(this.Lab_FETCHv);
            this.Gbx_Meas.Controls.Add(this.Lab_FETCHr);
            this.Gbx_Meas.Controls.Add(this.Lab_V);
            this.Gbx_Meas.Controls.Add(this.Lab_R);
            this.Gbx_Meas.Name = "Gbx_Meas";
            this.Gbx_Meas.TabStop = false;
            // 
            // Lab_FETCHv
            // 
            resources.ApplyResources(this.Lab_FETCHv, "Lab_FETCHv");
            this.Lab_FETCHv.Name = "Lab_FETCHv";
            // 
            // Lab_FETCHr
            // 
            resources.ApplyResources(this.Lab_FETCHr, "Lab_FETCHr");
            this.Lab_FETCHr.Name = "Lab_FETCHr";
            // 
            // Lab_V
            // 
            resources.ApplyResources(this.Lab_V, "Lab_V");
            this.Lab_V.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Lab_V.ForeColor = System.Drawing.Color.Blue;
            this.Lab_V.Name = "Lab_V";
            // 
            // Lab_R
            // 
            resources.ApplyResources(this.Lab_R, "Lab_R");
            this.Lab_R.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Lab_R.ForeColor = System.Drawing.Color.Green;
            this.Lab_R.Name = "Lab_R";
            // 
            // Btn_kousin
            // 
            resources.ApplyResources(this.Btn_kousin, "Btn_kousin");
            this.Btn_kousin.Name = "Btn_kousin";
            this.Btn_kousin.UseVisualStyleBackColor = true;
            this.Btn_kousin.Click += new System.EventHandler(this.Btn_kousin_Click);
            // 
            // Btn_Connect
            // 
            resources.ApplyResources(this.Btn_Connect, "Btn_Connect");
            this.Btn_Connect.Name = "Btn_Connect";
            this.Btn_Connect.UseVisualStyleBackColor = true;
            this.Btn_Connect.Click += new System.EventHandler(this.Btn_Connect_Click);
            // 
            // Btn_Disconnect
            // 
            resources.ApplyResources(this.Btn_Disconnect, "Btn_Disconnect");
            this.Btn_Disconnect.Name = "Btn_Disconnect";
            this.Btn_Disconnect.UseVisualStyleBackColor = true;
            this.Btn_Disconnect.Click += new System.EventHandler(this.Btn_Disconnect_Click);
            // 
            // Lab_SerialNumber
            // 
            resources.ApplyResources(this.Lab_SerialNumber, "Lab_SerialNumber");
            this.Lab_SerialNumber.Name = "Lab_SerialNumber";
            // 
            // Btn_monitor
            // 
            resources.ApplyResources(this.Btn_monitor, "Btn_monitor");
            this.Btn_monitor.Name = "Btn_monitor";
            this.Btn_monitor.UseVisualStyleBackColor = true;
            this.Btn_monitor.Click += new System.EventHandler(this.Btn_monitor_Click);
            // 
            // Btn_start
            // 
            resources.ApplyResources(this.Btn_start, "Btn_start");
            this.Btn_start.Name = "Btn_start";
            this.Btn_start.UseVisualStyleBackColor = true;
            this.Btn_start.Click += new System.EventHandler(this.Btn_start_Click);
            // 
            // Btn_stop
            // 
            resources.ApplyResources(this.Btn_stop, "Btn_stop");
            this.Btn_stop.Name = "Btn_stop";
            this.Btn_stop.UseVisualStyleBackColor = true;
            this.Btn_stop.Click += new System.EventHandler(this.Btn_stop_Click);
            // 
            // Gbx_koumoku
            // 
            resources.ApplyResources(this.Gbx_koumoku, "Gbx_koumoku");
            this.Gbx_koumoku.Controls.Add(this.Ckbx_time);
            this.Gbx_koumoku.Controls.Add(this.Ckbx_day);
            this.Gbx_koumoku.Controls.Add(this.Ckbx_datanum);
            this.Gbx_koumoku.Name = "Gbx_koumoku";
            this.Gbx_koumoku.TabStop = false;
            // 
            // Ckbx_time
            // 
            resources.ApplyResources(this.Ckbx_time, "Ckbx_time");
            this.Ckbx_time.Name = "Ckbx_time";
            this.Ckbx_time.UseVisualStyleBackColor = true;
            // 
            // Ckbx_day
            // 
            resources.ApplyResources(this.Ckbx_day, "Ckbx_day");
            this.Ckbx_day.Name = "Ckbx_day";
            this.Ckbx_day.UseVisualStyleBackColor = true;
            // 
            // Ckbx_datanum
            // 
            resources.ApplyResources(this.Ckbx_datanum, "Ckbx_datanum");
            this.Ckbx_datanum.Name = "Ckbx_datanum";
            this.Ckbx_datanum.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.ToolStripMenuItem,
            this.ToolStripMenuItem2});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_exit});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // TSM_exit
            // 
            resources.ApplyResources(this.TSM_exit, "TSM_exit");
            this.TSM_exit.Name = "TSM_exit";
            this.TSM_exit.Click += new System.EventHandler(this.TSM_exit_Click);
            // 
            // ToolStripMenuItem
            // 
            resources.ApplyResources(this.ToolStripMenuItem, "ToolStripMenuItem");
            this.ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem3});
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            // 
            // ToolStripMenuItem3
            // 
            resources.ApplyResources(this.ToolStripMenuItem3, "ToolStripMenuItem3");
            this.ToolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AutoToolStripMenuItem,
            this.JapaneseToolStripMenuItem,
            this.EnglishToolStripMenuItem,
            this.KoreanToolStripMenuItem,
            this.ChineseToolStripMenuItem});
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            // 
            // AutoToolStripMenuItem
            // 
            resources.ApplyResources(this.AutoToolStripMenuItem, "AutoToolStripMenuItem");
            this.AutoToolStripMenuItem.Name = "AutoToolStripMenuItem";
            this.AutoToolStripMenuItem.CheckedChanged += new System.EventHandler(this.AutoToolStripMenuItem_CheckedChanged);
            this.AutoToolStripMenuItem.Click += new System.EventHandler(this.AutoToolStripMenuItem_Click);
            // 
            // JapaneseToolStripMenuItem
            // 
            resources.ApplyResources(this.JapaneseToolStripMenuItem, "JapaneseToolStripMenuItem");
            this.JapaneseToolStripMenuItem.Name = "JapaneseToolStripMenuItem";
            this.JapaneseToolStripMenuItem.CheckedChanged += new System.EventHandler(this.JapaneseToolStripMenuItem_CheckedChanged);
            this.JapaneseToolStripMenuItem.Click += new System.EventHandler(this.JapaneseToolStripMenuItem_Click);
            // 
            // EnglishToolStripMenuItem
            // 
            resources.ApplyResources(this.EnglishToolStripMenuItem, "EnglishToolStripMenuItem");
            this.EnglishToolStripMenuItem.Name = "EnglishToolStripMenuItem";
            this.EnglishToolStripMenuItem.CheckedChanged += new System.EventHandler(this.EnglishToolStripMenuItem_CheckedChanged);
            this.EnglishToolStripMenuItem.Click += new System.EventHandler(this.EnglishToolStripMenuItem_Click);
            // 
            // KoreanToolStripMenuItem
            // 
            resources.ApplyResources(this.KoreanToolStripMenuItem, "KoreanToolStripMenuItem");
            this.KoreanToolStripMenuItem.Name = "KoreanToolStripMenuItem";
            this.KoreanToolStripMenuItem.CheckedChanged += new System.EventHandler(this.KoreanToolStripMenuItem_CheckedChanged);
            this.KoreanToolStripMenuItem.Click += new System.EventHandler(this.KoreanToolStripMenuItem_Click);
            // 
            // ChineseToolStripMenuItem
            // 
            resources.ApplyResources(this.ChineseToolStripMenuItem, "ChineseToolStripMenuItem");
            this.ChineseToolStripMenuItem.Name = "ChineseToolStripMenuItem";
            this.ChineseToolStripMenuItem.CheckedChanged += new System.EventHandler(this.ChineseToolStripMenuItem_CheckedChanged);
            this.ChineseToolStripMenuItem.Click += new System.EventHandler(this.ChineseToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem2
            // 
            resources.ApplyResources(this.ToolStripMenuItem2, "ToolStripMenuItem2");
            this.ToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_help,
            this.TSM_version});
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            // 
            // TSM_help
            // 
            resources.ApplyResources(this.TSM_help, "TSM_help");
            this.TSM_help.Name = "TSM_help";
            this.TSM_help.Click += new System.EventHandler(this.TSM_help_Click);
            // 
            // TSM_version
            // 
            resources.ApplyResources(this.TSM_version, "TSM_version");
            this.TSM_version.Name = "TSM_version";
            this.TSM_version.Click += new System.EventHandler(this.TSM_version_Click);
            // 
            // Gbx_range
            // 
            resources.ApplyResources(this.Gbx_range, "Gbx_range");
            this.Gbx_range.Controls.Add(this.Cbx_v);
            this.Gbx_range.Controls.Add(this.Cbx_r);
            this.Gbx_range.Name = "Gbx_range";
            this.Gbx_range.TabStop = false;
            // 
            // Cbx_v
            // 
            resources.ApplyResources(this.Cbx_v, "Cbx_v");
            this.Cbx_v.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_v.FormattingEnabled = true;
            this.Cbx_v.Items.AddRange(new object[] {
            resources.GetString("Cbx_v.Items"),
            resources.GetString("Cbx_v.Items1"),
            resources.GetString("Cbx_v.Items2"),
            resources.GetString("Cbx_v.Items3"),
            resources.GetString("Cbx_v.Items4"),
            resources.GetString("Cbx_v.Items5"),
            resources.GetString("Cbx_v.Items6"),
            resources.GetString("Cbx_v.Items7")});
            this.Cbx_v.Name = "Cbx_v";
            this.Cbx_v.SelectedIndexChanged += new System.EventHandler(this.Cbx_v_SelectedIndexChanged);
            // 
            // Cbx_r
            // 
            resources.ApplyResources(this.Cbx_r, "Cbx_r");
            this.Cbx_r.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_r.FormattingEnabled = true;
            this.Cbx_r.Items.AddRange(new object[] {
            resources.GetString("Cbx_r.Items"),
            resources.GetString("Cbx_r.Items1"),
            resources.GetString("Cbx_r.Items2"),
            resources.GetString("Cbx_r.Items3"),
            resources.GetString("Cbx_r.Items4"),
            resources.GetString("Cbx_r.Items5"),
            resources.GetString("Cbx_r.Items6"),
            resources.GetString("Cbx_r.Items7")});
            this.Cbx_r.Name = "Cbx_r";
            this.Cbx_r.SelectedIndexChanged += new System.EventHandler(this.Cbx_r_SelectedIndexChanged);
            // 
            // Form_Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Gbx_range);
            this.Controls.Add(this.Gbx_koumoku);
            this.Controls.Add(this.Btn_stop);
            this.Controls.Add(this.Btn_start);
            this.Controls.Add(this.Btn_monitor);
            this.Controls.Add(this.Lab_SerialNumber);
            this.Controls.Add(this.Btn_kousin);
            this.Controls.Add(this.Gbx_Meas);
            this.Controls.Add(this.Gbx_Record);
            this.Controls.Add(this.Gbx_Save);
            this.Controls.Add(this.Btn_Disconnect);
            this.Controls.Add(this.Btn_Connect);
            this.Controls.Add(this.Gbx_Interface);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form_Main";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
            this.Gbx_Interface.ResumeLayout(false);
            this.Gbx_Interface.PerformLayout();
            this.Gbx_Save.ResumeLayout(false);
            this.Gbx_Save.PerformLayout();
            this.Gbx_Record.ResumeLayout(false);
            this.Gbx_Record.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_kai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_byou)).EndInit();
            this.Gbx_Meas.ResumeLayout(false);
            this.Gbx_Meas.PerformLayout();
            this.Gbx_koumoku.ResumeLayout(false);
            this.Gbx_koumoku.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.Gbx_range.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox Gbx_Interface;
        private System.Windows.Forms.GroupBox Gbx_Save;
        private System.Windows.Forms.GroupBox Gbx_Record;
        private System.Windows.Forms.GroupBox Gbx_Meas;
        private System.Windows.Forms.Label Lab_RSport;
        private System.Windows.Forms.TextBox Tbx_LANport;
        private System.Windows.Forms.TextBox Tbx_LANipaddress;
        private System.Windows.Forms.Label Lab_LANport;
        private System.Windows.Forms.Label Lab_LANaddress;
        private System.Windows.Forms.RadioButton Rbtn_LAN;
        private System.Windows.Forms.RadioButton Rbtn_RS;
        private System.Windows.Forms.Label Lab_RSspeed;
        private System.Windows.Forms.ComboBox Cbx_RSspeed;
        private System.Windows.Forms.Button Btn_Disconnect;
        private System.Windows.Forms.Button Btn_Connect;
        private System.Windows.Forms.Button Btn_kousin;
        private System.Windows.Forms.ComboBox Cbx_RSport;
        private System.Windows.Forms.Label Lab_SerialNumber;
        private System.Windows.Forms.Button Btn_sanshou;
        private System.Windows.Forms.TextBox Tbx_sanshou;
        private System.Windows.Forms.RadioButton Rbtn_Excel;
        private System.Windows.Forms.RadioButton Rbtn_file;
        private System.Windows.Forms.RadioButton Rbtn_auto;
        private System.Windows.Forms.RadioButton Rbtn_trigger;
        private System.Windows.Forms.RadioButton Rbtn_return;
        private System.Windows.Forms.Label Lab_kai;
        private System.Windows.Forms.Label Lab_byou;
        private System.Windows.Forms.Button Btn_monitor;
        private System.Windows.Forms.Button Btn_start;
        private System.Windows.Forms.Button Btn_stop;
        private System.Windows.Forms.Label Lab_V;
        private System.Windows.Forms.Label Lab_R;
        private System.Windows.Forms.Label Lab_FETCHv;
        private System.Windows.Forms.Label Lab_FETCHr;
        private System.Windows.Forms.GroupBox Gbx_koumoku;
        private System.Windows.Forms.CheckBox Ckbx_time;
        private System.Windows.Forms.CheckBox Ckbx_day;
        private System.Windows.Forms.CheckBox Ckbx_datanum;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem TSM_help;
        private System.Windows.Forms.ToolStripMenuItem TSM_version;
        private System.Windows.Forms.ToolStripMenuItem TSM_exit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem3;
        private System.Windows.Forms.ComboBox Cbx_record;
        private System.Windows.Forms.NumericUpDown Num_kai;
        private System.Windows.Forms.NumericUpDown Num_byou;
        private System.Windows.Forms.Button Btn_filekousin;
        private System.Windows.Forms.ToolStripMenuItem AutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem JapaneseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EnglishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem KoreanToolStripMenuItem;
        private System.Windows.Forms.GroupBox Gbx_range;
        private System.Windows.Forms.ComboBox Cbx_r;
        private System.Windows.Forms.ComboBox Cbx_v;
        private System.Windows.Forms.ToolStripMenuItem ChineseToolStripMenuItem;
    }
}

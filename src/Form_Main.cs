/*
 * Runs the main window of a desktop tool that talks to a measuring instrument over a serial port
 * or TCP, shows its resistance and voltage readings, and records them to a CSV file or an Excel
 * worksheet. A successful Btn_Connect_Click creates comm, and every later query sends a command
 * and reads the reply from comm.RcvMsg. Btn_start_Click runs a recording session in manual,
 * trigger or timed mode. That session shares its state through fields: trigger as the row and
 * state counter, row and column as the start cell, the Excel object chain, and stop. The long
 * loops call Application.DoEvents, so a Stop click can run Stop_task mid-loop and the loop sees
 * its effects. Settings are restored in the constructor and saved when the form closes.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;    //Excelを参照

namespace BT3562PCapp
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// A connect attempt creates a new RS_232C or LAN object and stores it here. The
        /// measurement, range and recording controls are enabled only after a successful connect,
        /// so their handlers can use comm without a null check. Code reads each reply from RcvMsg
        /// after SendQueryMsg, and treats the text TIMEOUT as no answer.
        /// </summary>
        public Communication comm;  //LANかRSのインスタンス
        /// <summary>
        /// The Excel process this session uses. After Create_Excel it is the ID of the process that
        /// appeared during the launch. After attaching to an open workbook, it is the process whose
        /// window title contains the workbook name. Stop_Excel kills a process only when this ID,
        /// start_time and an empty window title all match.
        /// </summary>
        public int id;  //実行中のExcelのID
        /// <summary>
        /// Create_Excel leaves the process count before the launch minus the count after, so
        /// exactly one new Excel process gives -1. Attaching to an existing workbook sets -1
        /// directly. Stop_Excel looks for a process to kill only when this is -1.
        /// </summary>
        public int idnum;   //実行中のExcelの数
        public string start_time;   //現在実行中のExcelの開始時間

        /// <summary>
        /// Copy of id as set by Create_Excel. Stop_Excel clears it when the process it kills is
        /// this one.
        /// </summary>
        public int new_id;  //タスクマネージャに表示されないId(Exeを実行できない場合に使用する)

        /// <summary>
        /// Set to 1 only when the identity reply passes every check in Btn_Connect_Click.
        /// Disconnect and form closing call comm.Disconnect only while it is 1, then reset it to 0.
        /// </summary>
        public int connect; //測定器とつながったらtrue/つながっていないときはfalseでボタンを有効化・無効化する用

        /// <summary>
        /// Holds several meanings. 0 means no session; the setup pass in Btn_start_Click sets it to
        /// 1, and 2 is the first data row. Each record goes to row trigger and shows data number
        /// trigger - 1. Get_Excel briefly leaves 99 (user declined) or 999 (new Excel created), and
        /// external-trigger mode parks it at -1. Stop_task resets it to 0, which the running loops
        /// detect.
        /// </summary>
        public int trigger; //トリガモード(トリガ押した回数なのでstart時に0にしている)


        /// <summary>
        /// These seven fields form one chain: application, workbooks, workbook, sheets, worksheet,
        /// cells, range. Create_Excel, Get_Excel or Create_Sheet fill the chain. It is released
        /// from the range outward through Release_Object and then set to null by Stop_Excel.
        /// </summary>
        public Excel.Application excelApp; //Excelアプリケーションそのもの

        public Excel.Workbooks workbooks; //Excelブック

        public Excel.Workbook wb;    //対象ブック

        public Excel.Sheets sheets;   //対象ブック中にあるシートのリスト

        public Excel.Worksheet ws;   //対象シート

        public Excel.Range cells; //セル

        public Excel.Range rng;   //指定したセル


        /// <summary>
        /// Zero-based offsets of the start cell: A1 gives 0 and 0, and an active cell C5 gives row
        /// 4, column 2. Writes go to the one-based cells[row + trigger - 1, column + i + 1], so the
        /// first record, at trigger 2, lands exactly on the start cell.
        /// </summary>
        public int row; //どの行からから測定データを記載するか

        public int column;  //どの列から測定データを記載するか


        /// <summary>
        /// Read from the two NumericUpDown boxes when a timed run starts. byou runs from 0 to 3600
        /// seconds between readings. kai runs from 0 to 1000000 readings, and 0 means no limit.
        /// </summary>
        public int byou;    //自動測定時の時間間隔の入力値

        public int kai; //自動測定時の測定回数


        /// <summary>
        /// Each of these is either empty or the field text followed by csvformat. They are rebuilt
        /// for every record, so the checkboxes decide which leading columns a row gets.
        /// </summary>
        public string datanum;    //データ番号を記載する文字

        public string day;    //日付を記載する文字

        public string time;   //時間を記載する文字

        /// <summary>
        /// Set to 1 when the user chooses to end after a failed write; the code that acts on
        /// it resets it to 0.
        /// </summary>
        public int stop;    //Excel測定中に測定データ行の移動に失敗した場合にボタン無効化を判定するために使用する


        /// <summary>
        /// Chosen as a pair in the constructor: "." goes with ",", and "," goes with ";". This
        /// keeps the field separator from ever matching the decimal mark, which Record_measurements
        /// relies on when it splits a row into Excel cells.
        /// </summary>
        public string csvformat;    //Csvファイルの区切り文字(海外のバージョンだと変更が必要)

        public string decimalformat;    //Csvファイルの小数点(海外のバージョンだと変更が必要)

        /// <summary>
        /// Culture date and time patterns used for the day and time columns and by CurrentTime when
        /// it builds file names.
        /// </summary>
        public DateTimeFormatInfo dtformat;    //Csvファイルの年月日(海外のバージョンだと変更が必要)

        public NumberFormatInfo numformat;    //Csvファイルの小数点(海外のバージョンだと変更が必要)


        /// <summary>
        /// The Cbx_r index the range handler last acted on, where 7 is auto. The handlers send a
        /// range command only when the new index differs from this, so code that selects the
        /// already-recorded index sends nothing to the instrument.
        /// </summary>
        public int range_r;

        /// <summary>
        /// Voltage counterpart of range_r, kept by Cbx_v_SelectedIndexChanged and by the code that
        /// reads ranges after connecting.
        /// </summary>
        public int range_v;


        /// <summary>
        /// Set from the :HEADER? reply right after connecting. When it is ON, replies carry a
        /// prefix that the code strips: six characters for :MODE? and seven for :IO:IN?. Any other
        /// reply leaves the previous value.
        /// </summary>
        public string header = "";  //ヘッダ項目の設定値の確認用


        /// <summary>
        /// File-name code for the help text opened by TSM_help_Click: ja, en, ko or cn.
        /// </summary>
        public string readme;   //ReadMeファイルどちらのバージョンにするか(起動する前に言語判定をして決める)


        //コンストラクタ
        public Form_Main()
        {
            //--ReadMeファイルどちらのバージョンにするか決める準備(起動する前に言語判定をして決める)--
            if (Properties.Settings.Default.Language == 0)
            {
                //Excelで使用している言語を取得
                string lang = CultureInfo.CurrentCulture.Name;

                //日本語か取得
                if (lang.Contains("ja"))
                {
                    // With Language 0 the UI follows the current culture's name, so ja-JP contains
                    // ja; any culture matching none of the tests falls back to English. The same
                    // mapping as Save_setting applies elsewhere: 1 Japanese, 2 English, 3 Korean,
                    // and any other value Chinese.
                    CultureInfo ci = CultureInfo.GetCultureInfo("ja");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    readme = "ja";
                }

                //韓国語か取得
                else if (lang.Contains("ko"))
                {
                    CultureInfo ci = CultureInfo.GetCultureInfo("ko");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    readme = "ko";
                }

                //中国語か取得
                else if (lang.Contains("zh"))
                {
                    CultureInfo ci = CultureInfo.GetCultureInfo("zh");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    // The help-file code for Chinese is cn, even though the culture name tested is
                    // zh.
                    readme = "cn";
                }

                //それ以外(英語)
                else
                {
                    CultureInfo ci = CultureInfo.GetCultureInfo("en");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    readme = "en";
                }
            }
            //日本語 
            else if (Properties.Settings.Default.Language == 1)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("ja");
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                readme = "ja";
            }
            //英語
            else if (Properties.Settings.Default.Language == 2)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("en");
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                readme = "en";
            }
            //韓国語
            else if (Properties.Settings.Default.Language == 3)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("ko");
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                readme = "ko";
            }
            //中国語
            else
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("zh");
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                readme = "cn";
            }

            //小数点と区切り文字を決める
            numformat = CultureInfo.CurrentCulture.NumberFormat;
            // With n format, 0.5 renders as 0.50 in a culture using a point and as 0,50 in one
            // using a comma. The character at index 1 is therefore the decimal mark, and it picks
            // the decimal and separator pair.
            if (0.5.ToString("n",numformat).Substring(1, 1) == ".")
            {
                decimalformat = ".";    //小数点を.にする
                csvformat = ",";    //区切り文字を,にする
            }
            else
            {
                decimalformat = ",";    //小数点を,にする
                csvformat = ";";    //区切り文字を;にする
            }



            //年月日の解析系式を取得
            dtformat = CultureInfo.CurrentCulture.DateTimeFormat;


            // Runs only after CurrentUICulture is set above.
            // ComponentResourceManager.ApplyResources loads the localized text for the current UI
            // culture, and Properties.Resources messages follow the same culture.
            InitializeComponent();

            //起動するとすでにつながっているRSの名前を拾ってコンボボックスに入れる
            foreach (string s in SerialPort.GetPortNames())
            {
                // Collects the port names present at start-up, before Load_setting tries to
                // reselect the saved port among them.
                Cbx_RSport.Items.Add(s);  //接続されているシリアルポートを入れておく
            }
            //起動するとすでにつながっているRSがあったらコンボボックスの最初を登録する
            if (Cbx_RSport.Items.Count > 0)
            {
                // Preselects the first port so a connect attempt has a SelectedItem. With no ports
                // the list stays empty, and Btn_Connect_Click checks for that before reading the
                // selection.
                Cbx_RSport.SelectedIndex = 0;
            }

            //前回設定読み込み(前回設定していなければ読み込んでも無反応)
            Load_setting();

            //最大化・最小化ボタンを無効
            this.MaximizeBox = false;
            // The language menu handlers show their restart notice only while MaximizeBox is
            // false. Clearing it after Load_setting keeps the menu item checked from the saved
            // setting from raising that notice at start-up, provided it was still true then.
            this.MinimizeBox = false;

            //csvファイルで小数点が,だったら計測値の表示部分を,に直す(上で取得したのを使用)
            if (decimalformat == ",")   //海外は,になる
            {
                // The readout labels show dash text; in a comma-decimal culture the dashes use a
                // comma, matching later readings.
                Lab_FETCHr.Text = "-,----Ω";
                Lab_FETCHv.Text = "-,-----V";
            }

            // The range boxes send commands through comm, so they stay disabled until a connection
            // exists.
            Gbx_range.Enabled = false;

            //エクセルがインストールされていなかったらエクセルの出力の部分を無効化する
            Type excel_type;
            try
            {
                // On .NET this returns null when the ProgID is not registered, and the catch turns
                // the Mono exception into the same null.
                excel_type = Type.GetTypeFromProgID("Excel.Application");
            }
            catch (NotImplementedException)
            {
                // Mono throws instead of returning null: Excel.Application is not registered.
                excel_type = null;
            }
            // Runs after Load_setting, so a saved choice of Excel output is overridden when no
            // Excel is registered. The file option is then forced on.
            if (excel_type == null)
            {
                Rbtn_Excel.Checked = false;
                Rbtn_Excel.Enabled = false;
                Rbtn_file.Checked = true;
            }
        }


        /// <summary>
        /// RSを選択している場合の条件
        /// </summary>
        private void Rbtn_RS_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the port and speed controls only while serial is chosen. The LAN handler
            // does the opposite for its own fields, so switching radios leaves one interface's
            // inputs active.
            if (Rbtn_RS.Checked)
            {
                Lab_RSport.Enabled = true;
                Lab_RSspeed.Enabled = true;
                Cbx_RSport.Enabled = true;
                Cbx_RSspeed.Enabled = true;
            }
            else
            {
                Lab_RSport.Enabled = false;
                Lab_RSspeed.Enabled = false;
                Cbx_RSport.Enabled = false;
                Cbx_RSspeed.Enabled = false;
            }
        }

        /// <summary>
        /// LANを選択している場合の条件
        /// </summary>
        private void Rbtn_LAN_CheckedChanged(object sender, EventArgs e)
        {
            if (Rbtn_LAN.Checked)
            {
                Lab_LANaddress.Enabled = true;
                Lab_LANport.Enabled = true;
                Tbx_LANipaddress.Enabled = true;
                Tbx_LANport.Enabled = true;
            }
            else
            {
                Lab_LANaddress.Enabled = false;
                Lab_LANport.Enabled = false;
                Tbx_LANipaddress.Enabled = false;
                Tbx_LANport.Enabled = false;
            }
        }

        /// <summary>
        /// RSポートの更新
        /// </summary>
        private void Btn_kousin_Click(object sender, EventArgs e)
        {
            // Rebuilds the list from the ports present now. The old selection is lost, and the
            // first port, if any, is selected again.
            Cbx_RSport.Items.Clear();   //配下に追加されているアイテムをクリアして保存
            foreach (string s in SerialPort.GetPortNames())
            {
                Cbx_RSport.Items.Add(s);  //接続さえているシリアルポートを列挙して入れておく
            }
            if (Cbx_RSport.Items.Count > 0)
            {
                Cbx_RSport.SelectedIndex = 0;
            }

        }


        /// <summary>
        /// 測定器とのコネクション確立
        /// </summary>
        private void Btn_Connect_Click(object sender, EventArgs e)
        {
            // カーソルを砂時計にする
            Cursor.Current = Cursors.WaitCursor;

            // Result of the attempt. -1 means the required input is empty, 1 means Connect failed
            // or an exception was caught, 2 means no identity reply, 3 means the reply lacks the
            // expected maker prefix, and 4 means no accepted model string appears. Only when every
            // check passes does connect become 1.
            int error = 0;  //エラーの種類が分かるやつ

            try
            {
                //RSで接続を試行する
                if (Rbtn_RS.Checked)
                {
                    //指定ポートがない場合にはエラーになるので、ポート一覧を確認してから接続処理を行う
                    if (Cbx_RSport.Items.Count == 0)
                    {
                        // With no ports listed there is nothing to open; the empty-value message
                        // is shown below.
                        error = -1; //RSにもLANにも同時に接続できないので大丈夫
                    }
                    else
                    {
                        //RS232Cのインスタンスを作成
                        comm = new RS_232C();
                        // 接続処理を試行
                        if (comm.Connect(Cbx_RSport.SelectedItem.ToString(), Cbx_RSspeed.SelectedItem.ToString()))
                        {
                            // 入力が来るまで(2000msのタイムアウト)待ち、接続確認を行う
                            if (!comm.SendQueryMsg("*IDN?", 2000))
                            {
                                // The port opened but *IDN? got no answer within 2000 ms.
                                error = 2;  //接続できるけどIDNによる認証ができない
                            }
                            // 製造元の名前から始まらない場合にはNG
                            else if (!comm.RcvMsg.StartsWith("BRILAVEL"))
                            {
                                // The identity reply must start with the expected maker text,
                                // otherwise the device is rejected.
                                error = 3;  //メーカーが違う
                            }
                            // 3561でも動く
                            else if (!comm.RcvMsg.Contains("3561") && !comm.RcvMsg.Contains("3562") && !comm.RcvMsg.Contains("3563") && !comm.RcvMsg.Contains("3564"))
                            {
                                // The serial branch accepts a reply containing any of four model
                                // number strings.
                                error = 4;  //対象の測定器じゃない
                            }
                            //ここから成功
                            else
                            {
                                // Only this assignment marks success; the block after the message
                                // chain keys off connect, not off error.
                                connect = 1;
                            }

                        }
                        // 接続失敗
                        else
                        {
                            // Connect returned false, so nothing was opened.
                            error = 1;  //ポートが閉じている
                        }

                    }
                }
                //LANで接続を試行する
                else if (Rbtn_LAN.Checked)
                {

                    // Both the address and the port text must be non-empty before a LAN connection
                    // is tried.
                    if (Tbx_LANipaddress.Text == "" || Tbx_LANport.Text == "")
                    {
                        error = -1; //RSにもLANにも同時に接続できないので大丈夫
                    }
                    else
                    {
                        //LANのインスタンスを作成
                        comm = new LAN();
                        //接続処理を試行
                        if (comm.Connect(Tbx_LANipaddress.Text, Tbx_LANport.Text))
                        {
                            // 入力が来るまで(2000msのタイムアウト)待ち、接続確認を行う
                            if (!comm.SendQueryMsg("*IDN?", 2000))
                            {
                                error = 2;  //接続できるけどIDNによる認証ができない
                            }
                            // 製造元の名前から始まらない場合にはNG
                            else if (!comm.RcvMsg.StartsWith("BRILAVEL"))
                            {
                                error = 3;  //メーカーが違う
                            }
                            // 3561でも動く
                            else if (!comm.RcvMsg.Contains("3561") && !comm.RcvMsg.Contains("BT3562") && !comm.RcvMsg.Contains("BT3563") && !comm.RcvMsg.Contains("BT3564"))
                            {
                                // Unlike the serial branch, three of the four model tests here
                                // include a letter prefix, so the accepted reply texts differ
                                // between the two interfaces.
                                error = 4;  //対象の測定器じゃない
                            }
                            //ここから成功
                            else
                            {
                                connect = 1;
                            }
                        }
                        // 接続失敗
                        else
                        {
                            error = 1;  //ポートが閉じている
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the attempt, such as a null selected speed, is shown as its
                // message and counted as error 1.
                MessageBox.Show(ex.Message);
                error = 1;  //未定義の動作が起こった
            }


            // 接続失敗の場合にはエラーメッセージを表示して通信をクローズして処理を抜ける
            //IPアドレス未入力のエラー
            if(error == -1)    //接続できないとき
            {
                // Shown when no port exists or the LAN fields are empty.
                MessageBox.Show(Properties.Resources.Value_empty);
            }
            else if (error == 2)  //接続できるけどIDNによる認証ができないとき
            {
                MessageBox.Show(BT3562PCapp.Properties.Resources.Fail_connect);
                // For errors 2 to 4 the link was opened before the device was rejected, so it is
                // closed again here.
                comm.Disconnect();
            }
            else if (error == 3)  //メーカーが違うとき
            {
                MessageBox.Show(BT3562PCapp.Properties.Resources.Only_brilavel);
                comm.Disconnect();
            }
            else if (error == 4)  //対象の測定器じゃないとき
            {
                // Appends the accepted model list to the localized text so the user sees which
                // instruments are supported.
                MessageBox.Show(BT3562PCapp.Properties.Resources.Only_BT + "\r\n3561, BT3561A\r\nBT3562, BT3562A\r\nBT3563, BT3563A\r\nBT3564");
                comm.Disconnect();
            }

            //認証成功の時だけ以下の処理
            if (connect == 1)
            {
                //認証できたので各入力ボックスを無効化してコミニュケーション項目を整理する
                Btn_kousin.Enabled = false;
                // After a successful connect the interface inputs are locked, and measuring,
                // ranges and recording become available. Stop stays off until a session starts.
                Btn_Connect.Enabled = false;
                Btn_Disconnect.Enabled = true;
                //各データ取得して表記に反映する
                Lab_SerialNumber.Text += comm.RcvMsg;    //接続に成功したときは端末からの返答をログに表示
                Gbx_Interface.Enabled = false;
                Gbx_Meas.Enabled = true;
                Gbx_range.Enabled = true;
                Btn_monitor.Enabled = true;
                Btn_start.Enabled = true;
                Btn_stop.Enabled = false;


                //ヘッダ設定ONOFFを確認するよ
                comm.SendQueryMsg(":HEADER?", 1000);
                // Reads the header setting so later replies can be trimmed; the two reply forms
                // checked are OFF and :HEADER ON.
                if (comm.RcvMsg == "OFF")
                {
                    header = "OFF";
                }
                else if (comm.RcvMsg == ":HEADER ON")
                {
                    header = "ON";
                }


                //値を調べるよ
                comm.SendQueryMsg(":AUT?", 1000);
                // When the instrument reports auto range, both boxes move to index 7. Otherwise
                // each box is set from the instrument's reported range.
                if (comm.RcvMsg.Contains("ON")) //起動したらオート設定になっていた場合
                {
                    // Setting SelectedIndex raises Cbx_r_SelectedIndexChanged. Because range_r
                    // still holds its old value, the handler sends :AUT ON, puts AUTO in the
                    // voltage box and records 7 in range_r.
                    Cbx_r.SelectedIndex = 7;
                    Cbx_v.SelectedIndex = 7;

                }
                else //オートじゃない場合
                {
                    // Ask_Rrange selects the matching index, which raises the change handler. The
                    // handler sends that same range back and updates range_r. The assignment after
                    // it then stores the final index again.
                    Ask_Rrange();   //レンジを取得
                    range_r = Cbx_r.SelectedIndex;
                    Ask_Vrange();   //レンジを取得
                    range_v = Cbx_v.SelectedIndex;
                }

                Btn_Disconnect.Focus(); //接続中は切断にフォーカスをあてる


            }
        }


        /// <summary>
        /// 切断ボタン
        /// </summary>
        private void Btn_Disconnect_Click(object sender, EventArgs e)
        {
            //インスタンスあったら終了のために初期化する
            if(connect == 1)
            {
                // Disconnects only when a link was established. The rest of the handler resets the
                // UI either way.
                comm.Disconnect();
                connect = 0;
            }

            //一通り無効化して
            Btn_kousin.Enabled = true;
            Btn_Connect.Enabled = true;
            Btn_Disconnect.Enabled = false;
            Lab_SerialNumber.Text = "ID：";
            Gbx_Interface.Enabled = true;
            Gbx_Meas.Enabled = false;
            Gbx_range.Enabled = false;
            Btn_monitor.Enabled = false;
            Btn_start.Enabled = false;
            Btn_stop.Enabled = false;


            // Resets the group title, dropping any data number appended during recording.
            Gbx_Meas.Text = Properties.Resources.Meas_value;

            //csvファイルで小数点が,だったら計測値の表示部分を,に直す(上で取得したのを使用)
            if (decimalformat == ".")   //海外は,になる
            {
                // Restores the dash text in the culture's decimal form.
                Lab_FETCHr.Text = "-.----Ω";
                Lab_FETCHv.Text = "-.-----V";
            }
            else
            {
                Lab_FETCHr.Text = "-,----Ω";
                Lab_FETCHv.Text = "-,-----V";
            }
            Btn_Connect.Focus();    //未接続中は接続ボタンにフォーカスをあてる

        }

        /// <summary>
        /// CSVファイル出力先をダイアログから参照
        /// </summary>
        private void Btn_sanshou_Click(object sender, EventArgs e)
        {
            // Lets the user pick the CSV target; a name not ending in .csv in any letter case is
            // rejected and the text box keeps its old value.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = @"C:/";  //最上部を指定する
            dlg.Title = Properties.Resources.Browse;
            dlg.Filter = Properties.Resources.File_csv;  //フィルタで拡張子指定する
            dlg.DefaultExt = "csv"; //デフォルトの拡張子をcsvにする
            // The suggested name is CurrentTime's date and time text, which has the shape that
            // Btn_filekousin_Click later recognizes and renews.
            dlg.FileName = CurrentTime();  //初期表示のファイル名を指名する
            dlg.AddExtension = true;   //上で指定した拡張子を拾っている

            // ダイアログの表示
            if (dlg.ShowDialog() == DialogResult.OK) //Okだったら
            {
                if (!dlg.FileName.ToUpper().EndsWith(".CSV"))  //拡張子が大文字と小文字の問題だったとき
                {
                    MessageBox.Show(Properties.Resources.Format_csv1 + "\r\n" + Properties.Resources.Format_csv2);    //エラー吐く
                }
                else
                {
                    Tbx_sanshou.Text = dlg.FileName;
                }

            }

        }

        /// <summary>
        /// 自動測定の場合の条件
        /// </summary>
        private void Rbtn_auto_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the interval and count inputs only for timed recording.
            if (Rbtn_auto.Checked)
            {
                Lab_byou.Enabled = true;
                Lab_kai.Enabled = true;
                Num_byou.Enabled = true;
                Num_kai.Enabled = true;
            }
            else
            {
                Lab_byou.Enabled = false;
                Lab_kai.Enabled = false;
                Num_byou.Enabled = false;
                Num_kai.Enabled = false;
            }
        }


        /// <summary>
        /// 測定値モニタ
        /// </summary>
        private void Btn_monitor_Click(object sender, EventArgs e)
        {
            // These keep the last shown reading texts, so a label is redrawn only when a new reply
            // differs from the previous one.
            string inter_volt = "";

            string inter_res = "";

            string inter_ref = "";

            Gbx_Meas.Text = Properties.Resources.Meas_value;

            // Becomes 1 after the first pass, so the focus changes and the :MODE? query happen
            // once per monitoring run.
            int ok = 0; //ループ出るやつ

            // Immediate trigger is sent first on every click, including the click that stops
            // monitoring.
            comm.SendMsg(":TRIGger:SOURce IMM");  //トリガイメディエイトにしておく


            //測定値の取得
            if (Btn_monitor.Text == Properties.Resources.Monitor_meas)
            {
                // The reply is checked for ON; in that case a warning is shown, but monitoring
                // still starts.
                comm.SendQueryMsg(":SYST:DATA?", 1000);
                if (comm.RcvMsg == "TIMEOUT")
                {
                    MessageBox.Show(Properties.Resources.Fail_connect);
                    return;
                }
                else
                {
                    if (comm.RcvMsg.Contains("ON"))
                    {
                        MessageBox.Show(Properties.Resources.Trigger_warning1 + "\r\n" + Properties.Resources.Trigger_warning2 + "\r\n" + Properties.Resources.Trigger_warning3);
                    }
                }

                // The button text is the loop's running flag. A second click, processed during
                // DoEvents, re-enters this handler, takes the stop branch and changes the text,
                // which ends the loop.
                Btn_monitor.Text = Properties.Resources.Monitor_stop;
                Btn_Disconnect.Enabled = false;


                //測定値をどんどんとる
                while (Btn_monitor.Text == Properties.Resources.Monitor_stop)
                {

                    try
                    {
                        if (ok == 0)
                        {
                            Btn_start.Focus();  //記録タブ
                            Btn_start.Enabled = false;
                            Btn_monitor.Focus();    //自身取得ボタン
                            ok++;

                            //何から取得するか
                            comm.SendQueryMsg(":MODE?", 1000);

                            //:HEADER ONにしていたら値の前に:MEAS:RESがつくので対処
                            if (header == "ON")
                            {
                                // With headers on, the first six characters of the :MODE? reply
                                // are a prefix, and the rest is R, V or RV.
                                inter_ref = comm.RcvMsg.Substring(6);
                            }
                            else
                            {
                                inter_ref = comm.RcvMsg;
                            }


                        }

                        // Lets clicks, including the stop click, run between readings; without it
                        // the window would not respond while the loop runs.
                        Application.DoEvents();


                        //抵抗値から取得
                        if (inter_ref == "R")
                        {
                            comm.SendQueryMsg(":FETCH?", 1000);
                            if (comm.RcvMsg != "TIMEOUT")
                            {
                                // Spaces are removed before comparing, so a reply that differs
                                // only in spacing does not trigger a redraw.
                                comm.RcvMsg = comm.RcvMsg.Replace(" ", "");
                                if (comm.RcvMsg != inter_res)
                                {
                                    string[] array = new string[2];
                                    array[0] = comm.RcvMsg;
                                    // The unused voltage slot gets 1E+10, which Disp_measurements
                                    // renders as dashes.
                                    array[1] = "10000000000";

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        // In comma-decimal cultures the instrument's points become
                                        // commas, so double.Parse under the current culture reads
                                        // the value.
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }
                                    Disp_measurements(array);
                                    inter_res = array[0];
                                }
                            }

                        }
                        //電圧値から取得
                        else if (inter_ref == "V")
                        {
                            comm.SendQueryMsg(":FETCH?", 1000);
                            if (comm.RcvMsg != "TIMEOUT")
                            {
                                comm.RcvMsg = comm.RcvMsg.Replace(" ", "");
                                if (comm.RcvMsg != inter_volt)
                                {
                                    string[] array = new string[2];
                                    array[0] = "10000000000";
                                    array[1] = comm.RcvMsg;

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }
                                    Disp_measurements(array);
                                    inter_volt = array[1];
                                }
                            }

                        }
                        //両方から取得するモードだった場合
                        else if (inter_ref == "RV")
                        {
                            comm.SendQueryMsg(":FETCH?", 1000);
                            if (comm.RcvMsg != "TIMEOUT")
                            {
                                // In RV mode one reply carries both values separated by a comma.
                                // They are split before the comma-decimal conversion, so the split
                                // sees only the instrument's separator.
                                string[] array = comm.RcvMsg.Split(',');
                                array[0] = array[0].Replace(" ", "");
                                array[1] = array[1].Replace(" ", "");
                                // Redraws when either value changed, then remembers both values.
                                if (array[0] != inter_res || array[1] != inter_volt)
                                {
                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }
                                    Disp_measurements(array);
                                    inter_res = array[0];
                                    inter_volt = array[1];
                                }
                            }

                        }


                        // A timeout from the last query ends monitoring. The button text and
                        // buttons are restored, just as the stop branch does.
                        if (comm.RcvMsg == "TIMEOUT")
                        {
                            MessageBox.Show(Properties.Resources.Fail_connect);
                            Btn_monitor.Text = Properties.Resources.Monitor_meas;
                            Btn_Disconnect.Enabled = true;
                            Btn_start.Enabled = true;
                            return;
                        }
                    }
                    catch
                    {

                    }
                }
            }
            else if (Btn_monitor.Text == Properties.Resources.Monitor_stop) //値測定終了
            {
                // Reached on the re-entrant click. Changing the text makes the running loop end on
                // its next check.
                Btn_monitor.Text = Properties.Resources.Monitor_meas;
                Btn_Disconnect.Enabled = true;
                Btn_start.Enabled = true;
            }
        }


        /// <summary>
        /// ソフト終了時の条件
        /// </summary>
        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Closing is refused while monitoring runs, because the monitor loop is still
            // executing inside an earlier handler call.
            if (Btn_monitor.Text == Properties.Resources.Monitor_stop)   //値をモニタ中だった場合ストップするか聞く
            {
                MessageBox.Show(Properties.Resources.Monitor_exit1 + "\r\n" + Properties.Resources.Monitor_exit2);
                e.Cancel = true;
            }

            else if (Btn_stop.Enabled)  //測定記録中だったストップするか聞く
            {
                // Btn_stop is enabled only during a recording session, so its state marks an
                // active session that must be stopped first.
                MessageBox.Show(Properties.Resources.Meas_exit1 + "\r\n" + Properties.Resources.Meas_exit2);
                e.Cancel = true;
            }
            //それ以外はいったん切断して保存してとじる
            else
            {

                //インスタンスあったら終了のために初期化する
                if(connect == 1)
                {
                    // A normal close disconnects if connected and persists the current control
                    // values.
                    comm.Disconnect();
                    connect = 0;
                }
                //設定保存しに行く
                Save_setting();

            }


        }

        /// <summary>
        /// 測定開始ボタン
        /// </summary>
        private void Btn_start_Click(object sender, EventArgs e)
        {
            //取得してトリガモードか取得する
            comm.SendQueryMsg(":SYST:DATA?", 1000);
            // Asks whether the instrument's data output mode is on; without an answer the session
            // does not start.
            if (comm.RcvMsg == "TIMEOUT")
            {
                MessageBox.Show(Properties.Resources.Fail_connect);
                return;
            }
            else
            {
                //取得して連続のままだったら止めるか聞きに行く
                if (comm.RcvMsg.Contains("ON") && Rbtn_trigger.Checked)
                {
                    // Only in trigger mode: Yes switches data output off and continues, No cancels
                    // the start.
                    DialogResult result = MessageBox.Show(Properties.Resources.Trigger_dataout1 + "\r\n" + Properties.Resources.Trigger_dataout2 + "\r\n" + Properties.Resources.Trigger_dataout3, "", MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        comm.SendMsg(":SYST:DATA OFF");
                    }
                    else
                    {
                        return;
                    }
                }
            }

            //csvファイルで小数点が,だったら計測値の表示部分を,に直す(上で取得したのを使用)
            if (decimalformat == ",")   //海外は,になる
            {
                // Clears both readouts to dash text at every press, so a stale value is not taken
                // for a new reading.
                Lab_FETCHr.Text = "-,----Ω";
                Lab_FETCHv.Text = "-,-----V";
            }
            else
            {
                Lab_FETCHr.Text = "-.----Ω";
                Lab_FETCHv.Text = "-.-----V";
            }

            // The setup block runs only on the press that starts a session, when trigger is still
            // 0. Later presses in manual mode skip straight to reading.
            if (trigger == 0)
            {
                //ファイルの場合に使うよ
                if (Rbtn_file.Checked)
                {
                    //ファイル指定してない場合
                    if(Tbx_sanshou.Text == "")
                    {
                        // File output needs a path ending in .csv in any case before anything is
                        // measured.
                        MessageBox.Show(Properties.Resources.Path_Empty);
                        return;
                    }
                    //ファイルの拡張子がcsvかの判定(大文字小文字の対策を行う)
                    else if (!Tbx_sanshou.Text.ToUpper().EndsWith(".CSV"))
                    {
                        MessageBox.Show(Properties.Resources.Format_csv1 + "\r\n" + Properties.Resources.Format_csv2);
                        return;
                    }

                    //ファイル指定にエラーがないかのチェック
                    try
                    {
                        // Appending empty text creates a missing file and throws if the path
                        // cannot be written, without adding content; its message is shown and the
                        // start is cancelled.
                        File.AppendAllText(Tbx_sanshou.Text, "", System.Text.Encoding.Default);
                    }
                    catch (Exception myException)
                    {
                        System.Windows.Forms.MessageBox.Show(myException.Message);
                        return;
                    }
                }
                //Excelを使う場合の条件
                else if (Rbtn_Excel.Checked)
                {

                    //カーソルを砂時計にする
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    //対象の行と列指定するやつ

                    excelApp = null; //Excelアプリケーションそのもの

                    // The whole Excel chain is cleared, so nothing from an earlier session is
                    // reused by the code below.
                    workbooks = null; //Excelブック

                    wb = null; //対象ブック

                    sheets = null; //対象ブック中にあるシートのリスト

                    ws = null; //対象シート

                    cells = null; //セル

                    rng = null; //指定したセル

                    // Process-tracking fields start clean; Create_Excel or the attach path below
                    // fill them again.
                    id = 0;

                    idnum = 0;

                    start_time = "";



                    //A1セルからの新規記録が選ばれた場合Excelの既存プロセスに触らずに起動
                    if (Cbx_record.Text.Contains("A1"))
                    {

                        // A Cbx_record choice containing A1 always opens a new Excel instance and
                        // workbook and writes from cell A1.
                        Create_Excel();

                    }
                    //既存ボタンが押された場合Excelの既存プロセスを使用して起動
                    else
                    {
                        // Waits one second before looking for running Excel processes.
                        System.Threading.Thread.Sleep(1000); //1秒待つが開放が終わる前にぴんぽんするから


                        // With at least one EXCEL process running, the code tries to attach to the
                        // active workbook. Otherwise the user is offered a new instance.
                        if (System.Diagnostics.Process.GetProcessesByName("EXCEL").Length >= 1 )    //Excelが開いていた場合
                        {
                            //Excelの開いているプロセスの最後を取っていたりして対象のブックを取得するコードが長すぎて外に出した
                            Get_Excel();

                            // Get_Excel reports that the user declined a new instance by leaving
                            // 99. trigger is reset before the references are dropped and the start
                            // is cancelled.
                            if (trigger == 99)  //データ記録システム：測定器の設定どおりYES押した場合
                            {
                                trigger = 0;

                                //欠損するといやなので各Range変数を開放する
                                Release_Object(rng);
                                Release_Object(cells);
                                Release_Object(ws);
                                Release_Object(sheets);
                                Release_Object(wb);
                                Release_Object(workbooks);
                                Release_Object(excelApp);

                                return;

                            }
                            else if(trigger == 999) //いいえ押したので自動的に新規起動したので何もしない
                            {
                                // 999 means Get_Excel already created a new workbook, so no
                                // confirmation is needed.
                                trigger = 0;
                            }
                            else if (MessageBox.Show(Properties.Resources.Excel_record1 + "\r\n" + Properties.Resources.Excel_record2 + excelApp.ActiveWorkbook.Name + "\r\n" + Properties.Resources.Excel_record3 + excelApp.ActiveSheet.Name + "\r\n" + Properties.Resources.Excel_record4 + DecToAlphabet(column) + (row + 1).ToString() + "\r\n" + Properties.Resources.Excel_record5, "", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                //欠損するといやなので各Range変数を開放する
                                Release_Object(rng);
                                // Answering No to the confirmation releases the references and
                                // cancels. That dialog names the active workbook, the sheet and
                                // the start cell, built from DecToAlphabet(column) and row + 1;
                                // for example, column 2 and row 4 give C5.
                                Release_Object(cells);
                                Release_Object(ws);
                                Release_Object(sheets);
                                Release_Object(wb);
                                Release_Object(workbooks);
                                Release_Object(excelApp);

                                return;

                            }
                            else
                            {
                                //見つけたブックをActiveにしてあげる
                                foreach (var p in System.Diagnostics.Process.GetProcessesByName("EXCEL"))
                                {
                                    // Finds the process whose window title contains the workbook
                                    // name; if several match, the last one wins. idnum -1 marks
                                    // this attached case for Stop_Excel.
                                    if (p.MainWindowTitle.Contains(excelApp.ActiveWorkbook.Name))
                                    {
                                        this.id = p.Id;
                                        this.idnum = -1;
                                        this.start_time = p.StartTime.ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No Excel process is running: Yes opens a new one, No cancels the
                            // start.
                            if (MessageBox.Show(Properties.Resources.Excel_fail1 + "\r\n" + Properties.Resources.Excel_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Create_Excel();
                            }

                            else
                            {
                                return;
                            }
                        }
                    }

                    // カーソルをデフォルトに戻す
                    Cursor.Current = System.Windows.Forms.Cursors.Default;

                }



                //記録開始にしたので画面を無効化する
                Btn_stop.Enabled = true;
                // During a session everything that could change the output or the connection is
                // locked; only Stop remains.
                Btn_monitor.Enabled = false;
                Btn_Disconnect.Enabled = false;
                Gbx_Save.Enabled = false;
                Gbx_Record.Enabled = false;
                Gbx_koumoku.Enabled = false;
                Gbx_range.Enabled = false;


                // The group title shows No.- until the first record replaces it with a number.
                Gbx_Meas.Text = Properties.Resources.Meas_value + " No.-";

                // trigger becomes 1, marking the setup as done.
                trigger++;
            }

            //手動モードの場合
            if (Rbtn_return.Checked)
            {
                //一発目はトリガを入れに行くだけ次の押下から値を取得する
                if (trigger == 1)
                {
                    // In manual mode the first press only arms immediate triggering and relabels
                    // the button. trigger becomes 2, so the next press writes the first row.
                    comm.SendMsg(":TRIGger:SOURce IMM");
                    Btn_start.Text = Properties.Resources.Record;
                    trigger++;

                }
                //2発目以降で値の取得に行く
                else
                {

                    //何から測定する？
                    comm.SendQueryMsg(":MODE?", 1000);

                    string inter_ref;

                    //:HEADER ONにしていたら値の前に:MEAS:RESがつくので対処
                    if (header == "ON")
                    {
                        // The same six-character header prefix as in monitoring is removed from
                        // the mode reply.
                        inter_ref = comm.RcvMsg.Substring(6);
                    }
                    else
                    {
                        inter_ref = comm.RcvMsg;
                    }

                    //抵抗値
                    if (inter_ref == "R")
                    {
                        //取得してみる
                        comm.SendQueryMsg(":FETCH?", 1000);
                        if (comm.RcvMsg != "TIMEOUT")
                        {
                            string[] array = new string[2];
                            // The measured value goes in slot 0 and 1E+10 in the unused voltage
                            // slot.
                            array[0] = comm.RcvMsg.Replace(" ", "");
                            array[1] = "10000000000";

                            if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                            {
                                array[0] = array[0].Replace(".", ",");
                                array[1] = array[1].Replace(".", ",");
                            }

                            //上で用意した入れ物に測定値をいれて画面に表示して記録する
                            Disp_measurements(array);
                            // The current trigger picks the row, and data number trigger - 1 is
                            // shown and written. For example, the second record uses trigger 3,
                            // which is row offset 2 and number 2.
                            Record_measurements(array, trigger, inter_ref);
                            // Advances only after a reply. A timed-out press leaves the counter
                            // alone, so the next press writes the same row.
                            trigger++;
                        }
                    }

                    //電圧値
                    else if (inter_ref == "V")
                    {
                        comm.SendQueryMsg(":FETCH?", 1000);
                        if (comm.RcvMsg != "TIMEOUT")
                        {
                            string[] array = new string[2];
                            array[0] = "10000000000";
                            array[1] = comm.RcvMsg.Replace(" ", "");

                            if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                            {
                                array[0] = array[0].Replace(".", ",");
                                array[1] = array[1].Replace(".", ",");
                            }

                            //上で用意した入れ物に測定値をいれて画面に表示して記録する
                            Disp_measurements(array);
                            Record_measurements(array, trigger, inter_ref);
                            trigger++;
                        }
                    }

                    //抵抗値と電圧値の両方
                    else if (inter_ref == "RV")
                    {
                        comm.SendQueryMsg(":FETCH?", 1000);
                        if (comm.RcvMsg != "TIMEOUT")
                        {
                            string[] array = comm.RcvMsg.Split(',');
                            array[0] = array[0].Replace(" ", "");
                            array[1] = array[1].Replace(" ", "");

                            if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                            {
                                array[0] = array[0].Replace(".", ",");
                                array[1] = array[1].Replace(".", ",");
                            }

                            //上で用意した入れ物に測定値をいれて画面に表示して記録する
                            Disp_measurements(array);
                            Record_measurements(array, trigger, inter_ref);
                            trigger++;
                        }
                    }

                }

                //もし測定終了の指示が出ていたら,こっちに流れて終了
                if(stop == 1)
                {
                    // stop 1 here comes from a failed write that the user chose to end on.
                    stop = 0;
                    // After a failed write the user chose to end on, the session is closed and the
                    // UI restored.
                    Stop_task();
                    return;
                }
            }

            //外部からトリガモードの場合
            else if (Rbtn_trigger.Checked)
            {
                //動かなくなるので記録開始n押せなくしておく
                Btn_start.Enabled = false;


                //いろいろ変数読み込む
                comm.SendQueryMsg(":IO:IN?", 1000);
                // These replies are read and discarded before the mode query, so the stored RcvMsg
                // is the mode.
                comm.SendQueryMsg(":ESR0?", 1000);
                //何から測定する？
                comm.SendQueryMsg(":MODE?", 1000);

                string inter_ref;
                //:HEADER ONにしていたら値の前に:MEAS:RESがつくので対処
                if (header == "ON")
                {
                    // Header prefix removed as in the other modes.
                    inter_ref = comm.RcvMsg.Substring(6);
                }
                else
                {
                    inter_ref = comm.RcvMsg;
                }

                // The trigger-source reply decides the branch: IMM polls for finished readings,
                // EXT waits for externally started ones.
                comm.SendQueryMsg(":TRIGger:SOURce?", 1000);
                // trigger goes from 1 to 2, ready for the first data row.
                trigger++;

                //IMモード取得とend測定する
                if (comm.RcvMsg.Contains("IMM"))
                {
                    //記録する項目の数を数えておく
                    int koumoku = 0;


                    // koumoku counts the enabled leading columns. The erase step adds
                    // inter_ref.Length, so it clears one cell for R or V and two for RV.
                    if (Ckbx_datanum.Checked)
                    {
                        koumoku++;
                    }

                    if (Ckbx_day.Checked)
                    {
                        koumoku++;
                    }

                    if (Ckbx_time.Checked)
                    {
                        koumoku++;
                    }

                    //止める条件を告げるまで抜けられない以下略
                    while (true)
                    {
                        //IOの状態確認
                        if (!comm.SendQueryMsg(":IO:IN?", 1000))
                        {
                            // 開始のトリガが入らなかった場合の通知条件
                            if (MessageBox.Show(Properties.Resources.Fail_connect + "\r\n" + Properties.Resources.Record_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Yes on a lost query ends polling. Btn_start is still disabled,
                                // so Stop_task runs after the loop.
                                stop = 0;
                                break;
                            }
                            continue;
                        }


                        //外部との交信ができなかった場合への対処
                        try
                        {
                            //:HEADER ONにしていたら値の前に:MEAS:RESがつくので対処　
                            if (header == "ON")
                            {
                                // With headers on, the :IO:IN? reply has a seven-character prefix
                                // before the number.
                                comm.RcvMsg = comm.RcvMsg.Substring(7);
                            }

                            // Parses only to test the reply: a non-numeric answer skips this pass
                            // and polls again.
                            int.Parse(comm.RcvMsg);
                        }
                        catch
                        {
                            continue;
                        }

                        //測定終了条件抜けてきたかどうかを確認
                        if ((int.Parse(comm.RcvMsg) & 1) == 1)  //測定終了で1が入ってきた場合↑もし測定の終了に合わせて動く
                        {

                            //抵抗値から取得
                            if (inter_ref == "R")
                            {
                                // Bit 0 of the input state is treated as a finished reading: the
                                // value is fetched, shown and written to row trigger.
                                comm.SendQueryMsg(":FETCH?", 1000);
                                if (comm.RcvMsg != "TIMEOUT")
                                {
                                    string[] array = new string[2];
                                    array[0] = comm.RcvMsg.Replace(" ", "");
                                    array[1] = "10000000000";

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }

                                    Disp_measurements(array);
                                    Record_measurements(array, trigger, inter_ref);
                                    // Advances only after a successful fetch, so a timeout does
                                    // not leave an empty row.
                                    trigger++;

                                }

                            }
                            //電圧値から取得
                            else if (inter_ref == "V")
                            {
                                comm.SendQueryMsg(":FETCH?", 1000);
                                if (comm.RcvMsg != "TIMEOUT")
                                {
                                    string[] array = new string[2];
                                    array[0] = "10000000000";
                                    array[1] = comm.RcvMsg.Replace(" ", "");

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }

                                    Disp_measurements(array);
                                    Record_measurements(array, trigger, inter_ref);
                                    trigger++;

                                }
                            }
                            //両方から取得
                            else if (inter_ref == "RV")
                            {
                                comm.SendQueryMsg(":FETCH?", 1000);
                                if (comm.RcvMsg != "TIMEOUT")
                                {
                                    string[] array = comm.RcvMsg.Split(',');
                                    array[0] = array[0].Replace(" ", "");
                                    array[1] = array[1].Replace(" ", "");

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }

                                    Disp_measurements(array);
                                    Record_measurements(array, trigger, inter_ref);
                                    trigger++;

                                }

                            }

                        }

                        //暴走するとまずいので事故対策コードう
                        else if ((int.Parse(comm.RcvMsg) & 8) == 8 && Rbtn_Excel.Checked)
                        {
                            //測定値が1つも取れていない場合,表の部分を指定している部分で例外が出るかもなので対処する
                            if (trigger == 2)
                            {
                                // Bit 3 while writing to Excel with no rows yet (trigger still 2)
                                // only brings the window forward and warns.
                                Activate();
                                MessageBox.Show(Properties.Resources.Data_fail);
                            }
                            else
                            {
                                // Steps back to the last written row. The loop below blanks that
                                // row's cells and selects its first cell, so the next reading
                                // overwrites it. The title then shows the count without it.
                                trigger--;
                                try
                                {

                                    // Covers every cell a record in this mode fills: the optional
                                    // columns plus one or two value columns.
                                    for (int i = 0; i < koumoku + inter_ref.Length; i++)
                                    {
                                        //欠損するといやなので余れっぽいセルに空要素を入れて上書きしておく
                                        rng = ws.Range[cells[row + trigger - 1, column + i + 1], cells[row + trigger - 1, column + i + 1]];
                                        rng.Value = "";
                                    }
                                    //場所移動して選択開始する
                                    rng = ws.Range[cells[row + trigger - 1, column + 1], cells[row + trigger - 1, column + 1]];
                                    // Selecting the cleared row's first cell moves the visible
                                    // cursor to where the next write lands.
                                    rng.Select();

                                    // trigger - 2 is the number of rows that remain after the
                                    // erase.
                                    Gbx_Meas.Text = Properties.Resources.Meas_value + " No." + (trigger - 2).ToString();
                                }
                                catch
                                {
                                    Activate();
                                    DialogResult result;
                                    result = MessageBox.Show(Properties.Resources.Record_fail1 + "\r\n" + Properties.Resources.Record_fail2, "", MessageBoxButtons.YesNo);
                                    if (result == DialogResult.Yes)
                                    {
                                        // Yes asks for the session to end; the check after
                                        // DoEvents acts on it.
                                        stop = 1;

                                    }
                                }
                            }


                        }

                        //ここで測定停止条件を判定する
                        Application.DoEvents();
                        // Btn_start is enabled again only by Stop_task, which a stop button click
                        // runs during DoEvents. That is how a stop click ends this loop. stop 1
                        // comes from a failed write.
                        if (Btn_start.Enabled || stop == 1)
                        {
                            stop = 0;
                            break;

                        }

                    }
                    // A break after a failed query, or after stop was set by a failed write,
                    // leaves the button disabled, so the session is closed here.
                    if (!Btn_start.Enabled)
                    {

                        Stop_task();
                        return;


                    }

                }
                //EXTモード取得とend測定する
                else if (comm.RcvMsg.Contains("EXT"))
                {
                    // External mode counts rows in trg_row1, starting at 2 like trigger, because
                    // trigger is taken over as a flag.
                    int trg_row1 = 2;

                    // -1 means running. Stop_task, run by a stop click during DoEvents, sets
                    // trigger to 0, and the loop checks for that.
                    trigger = -1;

                    // Set when the user gives up while waiting for the finish flag, so the outer
                    // loop can end as well.
                    int give_up = 0;

                    //止める条件を告げるまで抜けられない以下略

                    while (true)
                    {


                        // Polls the input state; Yes on a lost query ends the session, and No
                        // retries.
                        if (!comm.SendQueryMsg(":IO:IN?", 1000))
                        {
                            // 開始のトリガが入らなかった場合の通知条件
                            if (MessageBox.Show(Properties.Resources.Fail_connect + "\r\n" + Properties.Resources.Record_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                stop = 0;
                                break;
                            }
                            continue;
                        }

                        //:HEADER ONにしていたら値の前に:MEAS:RESがつくので対処
                        if (header == "ON")
                        {
                            // Seven-character header prefix removed before the bit test.
                            comm.RcvMsg = comm.RcvMsg.Substring(7);
                        }

                        // Once bit 0 is seen, the inner loop waits for bit 0 of :ESR0? before
                        // fetching. A lost query with No keeps waiting.
                        if ((int.Parse(comm.RcvMsg) & 1) == 1 && trigger == -1)
                        {

                            while (true)
                            {
                                if (!comm.SendQueryMsg(":ESR0?", 1000))
                                {
                                    // 開始のトリガが入らなかった場合の通知条件
                                    if (MessageBox.Show(Properties.Resources.Fail_connect + "\r\n" + Properties.Resources.Record_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {

                                        stop = 0;
                                        give_up = 1;
                                        break;
                                    }
                                }
                                else if ((int.Parse(comm.RcvMsg) & 1) == 1)
                                {
                                    break;
                                }

                            }

                            // Giving up in the inner loop ends the outer loop too; Stop_task then
                            // runs below because Btn_start is still disabled.
                            if (give_up == 1)
                            {
                                break;
                            }

                            else
                            {
                                comm.SendQueryMsg(":IO:IN?", 1000);  //これしないと記録が始まらないのでここに入れておく

                                //抵抗値から取得
                                if (inter_ref == "R")
                                {
                                    comm.SendQueryMsg(":FETCH?", 1000);
                                    if (comm.RcvMsg != "TIMEOUT")
                                    {

                                        string[] array = new string[2];
                                        array[0] = comm.RcvMsg.Replace(" ", "");
                                        array[1] = "10000000000";

                                        if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                        {
                                            array[0] = array[0].Replace(".", ",");
                                            array[1] = array[1].Replace(".", ",");
                                        }

                                        Disp_measurements(array);
                                        // Rows come from trg_row1, so the first external reading
                                        // is written at the start cell and each later one goes one
                                        // row down.
                                        Record_measurements(array, trg_row1, inter_ref);
                                        trg_row1++;
                                    }

                                }
                                //電圧値から取得
                                else if (inter_ref == "V")
                                {
                                    comm.SendQueryMsg(":FETCH?", 1000);
                                    if (comm.RcvMsg != "TIMEOUT")
                                    {
                                        string[] array = new string[2];
                                        array[0] = "10000000000";
                                        array[1] = comm.RcvMsg.Replace(" ", "");

                                        if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                        {
                                            array[0] = array[0].Replace(".", ",");
                                            array[1] = array[1].Replace(".", ",");
                                        }

                                        Disp_measurements(array);
                                        Record_measurements(array, trg_row1, inter_ref);
                                        trg_row1++;
                                    }
                                }
                                //両方から取得
                                else if (inter_ref == "RV")
                                {
                                    comm.SendQueryMsg(":FETCH?", 1000);
                                    if (comm.RcvMsg != "TIMEOUT")
                                    {
                                        string[] array = comm.RcvMsg.Split(',');
                                        array[0] = array[0].Replace(" ", "");
                                        array[1] = array[1].Replace(" ", "");

                                        if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                        {
                                            array[0] = array[0].Replace(".", ",");
                                            array[1] = array[1].Replace(".", ",");
                                        }

                                        Disp_measurements(array);
                                        Record_measurements(array, trg_row1, inter_ref);
                                        trg_row1++;

                                    }

                                }
                            }

                        }

                        //暴走するとまずいので事故対策コード
                        else if (trigger == 0)   //トリガで0が入ってきた場合ループ抜ける
                        {
                            // trigger reaches 0 only when Stop_task has run, so a stop click ends
                            // the loop here.
                            break;

                        }

                        //ここで測定停止条件を判定する
                        Application.DoEvents();
                        // stop 1 comes from a failed write that the user chose to end on.
                        if (stop == 1)
                        {
                            stop = 0;
                            break;
                        }

                    }
                    // After a stop click Stop_task has already run and Btn_start is enabled, so
                    // this runs only when the loop was left after a failed query or write.
                    if (!Btn_start.Enabled)
                    {
                        Stop_task();
                        return;
                    }

                }
            }

            //自動モードの場合条件
            else if (Rbtn_auto.Checked)
            {
                //動かなくなるので動いている最中は記録開始ボタンを無効化しておく
                Btn_start.Enabled = false;

                //値取りたいモードはどれかを入手しておく
                comm.SendQueryMsg(":MODE?", 1000);

                string inter_ref;
                //:HEADER ONにしていたら値の前に:MEAS:RESがつくので対処
                if (header == "ON")
                {
                    // Header prefix removed from the mode reply, as in the other modes.
                    inter_ref = comm.RcvMsg.Substring(6);
                }
                else
                {
                    inter_ref = comm.RcvMsg;
                }

                // Timed mode arms immediate triggering itself before waiting for the first
                // finished reading.
                comm.SendMsg(":TRIGger:SOURce IMM");

                //測定ごとにやる

                comm.SendQueryMsg("ESR0?", 1000);

                // Loops until bit 0 of the :ESR0? reply is set, so the first reading comes after a
                // complete measurement.
                do
                {
                    comm.SendQueryMsg(":ESR0?", 1000);
                } while ((int.Parse(comm.RcvMsg) & 1) != 1); //測定終了が返るまで繰り返し 

                //まず変数読み込んでおく
                byou = int.Parse(Num_byou.Text);
                // The interval and count are read once from the boxes' text at start; changing
                // them later has no effect on this run.
                kai = int.Parse(Num_kai.Text);

                //タイマ起動
                Stopwatch sw = new Stopwatch();
                // The stopwatch starts after the first finished measurement, so reading times
                // count from that point.
                sw.Start();

                // trigger becomes 2, the first data row.
                trigger++;

                // Stays true until the reading count is reached; the stop click and a failed write
                // end the loop through the break below.
                bool kyousei = true;


                while (kyousei)
                {
                    // Reading n is due once n - 1 intervals have passed. With byou 5, trigger 2
                    // needs over 0 ms, trigger 3 over 5000 ms, and trigger 4 over 10000 ms. With
                    // byou 0 every pass is due.
                    if (sw.ElapsedMilliseconds > byou * 1000 * (trigger - 2) ) //指定秒数経過したら測定する
                    {

                        // This first fetch only checks that the instrument answers; each mode
                        // branch below fetches again and uses that second reply.
                        comm.SendQueryMsg(":FETCH?", 1000);
                        if (comm.RcvMsg != "TIMEOUT")
                        {
                            //抵抗値から取得
                            if (inter_ref == "R")
                            {
                                comm.SendQueryMsg(":FETCH?", 1000);
                                if (comm.RcvMsg != "TIMEOUT")
                                {
                                    string[] array = new string[2];
                                    array[0] = comm.RcvMsg.Replace(" ", "");
                                    array[1] = "10000000000";

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }

                                    //上で用意した入れ物に測定値をいれて画面に表示して記録する
                                    Disp_measurements(array);
                                    // Records without advancing trigger; the single increment
                                    // after the branches moves to the next slot.
                                    Record_measurements(array, trigger, inter_ref);
                                }
                            }

                            //電圧値
                            else if (inter_ref == "V")
                            {
                                comm.SendQueryMsg(":FETCH?", 1000);
                                if (comm.RcvMsg != "TIMEOUT")
                                {
                                    string[] array = new string[2];
                                    array[0] = "10000000000";
                                    array[1] = comm.RcvMsg.Replace(" ", "");

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }

                                    //上で用意した入れ物に測定値をいれて画面に表示して記録する
                                    Disp_measurements(array);
                                    Record_measurements(array, trigger, inter_ref);
                                }
                            }

                            //両方
                            else if (inter_ref == "RV")
                            {
                                comm.SendQueryMsg(":FETCH?", 1000);
                                if (comm.RcvMsg != "TIMEOUT")
                                {
                                    string[] array = comm.RcvMsg.Split(',');
                                    array[0] = array[0].Replace(" ", "");
                                    array[1] = array[1].Replace(" ", "");

                                    if (decimalformat == ",")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                                    {
                                        array[0] = array[0].Replace(".", ",");
                                        array[1] = array[1].Replace(".", ",");
                                    }

                                    //上で用意した入れ物に測定値をいれて画面に表示して記録する
                                    Disp_measurements(array);
                                    Record_measurements(array, trigger, inter_ref);
                                }

                            }
                        }
                        // Advances once per due slot, even after a timeout, so the schedule and
                        // row numbering stay in step and the skipped row stays empty.
                        trigger++;
                    }
                    

                    //連続測定のとき
                    if (kai == 0)
                    {
                        // kai 0 sets no reading limit; only the stop button or a failed
                        // write ends the run.
                        kyousei = true;
                    }
                    //指定回数取り終わったらwhile抜ける条件(測定回数は入力値+記録開始の回数か取ってるので1を足してある)
                    else if (trigger > kai + 1)
                    {
                        // trigger starts at 2 and grows by 1 per slot, so after kai readings it is
                        // kai + 2. For kai 3, slots 2, 3 and 4 run, and trigger 5 exceeds 4.
                        kyousei = false;
                    }

                    //ここで測定停止条件を判定する
                    Application.DoEvents();
                    // Polled on every pass, including passes when no reading was due, so a stop
                    // click takes effect between readings.
                    if (Btn_start.Enabled || stop == 1)
                    {
                        // The stopwatch is stopped and reset, so nothing of this run carries over.
                        sw.Stop();
                        sw.Reset();
                        stop = 0;
                        break;

                    }

                    
                }
                // Reached when the count was reached or after a failed write; a stop click has
                // already enabled the button and run Stop_task.
                if (!Btn_start.Enabled)
                {
                    Stop_task();
                }


            }
        }

        /// <summary>
        /// 測定停止ボタン
        /// </summary>
        private void Btn_stop_Click(object sender, EventArgs e)
        {



            // While a recording loop is running, this click is processed inside that loop's
            // DoEvents call.
            Stop_task();

        }

        /// <summary>
        /// csvファイル出力にチェックが入っているとき触れるの切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rbtn_file_CheckedChanged(object sender, EventArgs e)
        {
            //ファイル報告のときはエクセル触らん
            if (Rbtn_file.Checked)
            {
                // The path box, browse and renew buttons are usable only when CSV output is
                // chosen.
                Tbx_sanshou.Enabled = true;
                Btn_sanshou.Enabled = true;
                Btn_filekousin.Enabled = true;

            }
            else //逆のとき
            {
                Tbx_sanshou.Enabled = false;
                Btn_sanshou.Enabled = false;
                Btn_filekousin.Enabled = false;
            }
        }

        /// <summary>
        /// 測定値の表示用メソッド
        /// </summary>
        /// <param name="array">表示する文字列</param>
        public void Disp_measurements(string[] array)
        {
            //抵抗値・1E+10は値なしなので表示しない
            if (double.Parse(array[0]) == 1.0E+10)
            {
                // array[0] is resistance and array[1] voltage, as text. 1.0E+10 is the placeholder
                // the callers put into the unused channel, shown as dashes; ±1.0E+9 show as OF and
                // -OF. The text must already use decimalformat as its decimal mark, since both
                // double.Parse and IndexOf depend on it.
                if (decimalformat == ".")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                {
                    Lab_FETCHr.Text = "-.----Ω";
                }
                else
                {
                    Lab_FETCHr.Text = "-,----Ω";
                }
            }

            else if (double.Parse(array[0]) == -1.00E+9 || double.Parse(array[0]) == 1.00E+9)
            {

                // Exactly ±1.0E+9 is shown as OF or -OF instead of a number.
                if (double.Parse(array[0]) > 0)
                {
                    Lab_FETCHr.Text = "OF";
                }
                else if (double.Parse(array[0]) < 0)
                {
                    Lab_FETCHr.Text = "-OF";
                }
                

            }

            else
            {
                //有効桁数を取得
                int dmc_num = array[0].IndexOf("E") - array[0].IndexOf(decimalformat) - 1;

                // dmc_num is the count of digits between the decimal mark and the E. For
                // 12.345E-3, E is at index 6 and the mark at 2, giving 3. The value 0.012345 times
                // 1000 prints as 12.345mΩ. Exponents other than +3, +0 and -3 leave the label
                // unchanged.
                if (array[0].EndsWith("E+3"))
                {
                    Lab_FETCHr.Text = (double.Parse(array[0]) * 0.001).ToString("F" + dmc_num) + "kΩ";

                }
                else if (array[0].EndsWith("E+0"))
                {
                    Lab_FETCHr.Text = (double.Parse(array[0]) * 1).ToString("F" + dmc_num) + "Ω";

                }
                else if (array[0].EndsWith("E-3"))
                {
                    // The label unit follows the instrument's exponent: E+3 is shown in kΩ, E+0 in
                    // Ω and E-3 in mΩ.
                    Lab_FETCHr.Text = (double.Parse(array[0]) * 1000).ToString("F" + dmc_num) + "mΩ";

                }
            }
            //電圧値・1E+10は値なしなので表示しない

            if (double.Parse(array[1]) == 1.0E+10)
            {
                if (decimalformat == ".")   //海外に出荷する場合数字デリミタが異なる関係上変換する用
                {
                    Lab_FETCHv.Text = "-.-----V";
                }
                else
                {
                    Lab_FETCHv.Text = "-,-----V";
                }
            }
            else if (double.Parse(array[1]) == -1.00E+9 || double.Parse(array[1]) == 1.00E+9)
            {
                
                if (double.Parse(array[1]) > 0)
                {
                    Lab_FETCHv.Text = "OF";
                }
                else if(double.Parse(array[1]) < 0)
                {
                    Lab_FETCHv.Text = "-OF";
                }

            }
            else
            {
                //有効桁数を取得
                int dmc_num = array[1].IndexOf("E") - array[1].IndexOf(decimalformat) - 1;
                // Voltage is printed in volts with the reply's own digit count. For 1.23456E+0
                // that is 6 - 1 - 1 = 5 digits, shown as 1.23456V.
                Lab_FETCHv.Text = double.Parse(array[1]).ToString("F" + dmc_num) + "V";
            }
            
            // Repaints at once, since the recording loops return to the message loop only through
            // DoEvents.
            Lab_FETCHr.Refresh();
            Lab_FETCHv.Refresh();


        }

        /// <summary>
        /// 記録メソッド
        /// </summary>
        /// <param name="array">記録する文字列</param>
        /// <param name="trigger">データ番号</param>
        /// <param name="mode">どのモードで測定するか</param>
        public void Record_measurements(string[] array, int trigger, string mode)
        {
            // The title shows trigger - 1, the same number written into the data-number column.
            Gbx_Meas.Text = Properties.Resources.Meas_value + " No." + (trigger - 1);

            //チェック項目の入力によって付け足す文字を変化させている
            if (Ckbx_datanum.Checked)
            {
                // For trigger 3 with comma separators this gives 2 followed by a comma, ahead of
                // the date and time fields.
                datanum = (trigger - 1).ToString() + csvformat;
            }
            else
            {
                datanum = "";
            }

            if (Ckbx_day.Checked)
            {
                DateTime dt = DateTime.Now;
                // Date written with the culture's short-date pattern; time below uses the
                // long-time pattern.
                day = dt.ToString("d", dtformat) + csvformat;
            }
            else
            {
                day = "";
            }

            if (Ckbx_time.Checked)
            {
                DateTime dt = DateTime.Now;
                time = dt.ToString("T", dtformat) + csvformat;
            }
            else
            {
                time = "";
            }

            if (Rbtn_file.Checked)
            {
                try
                {
                    if(mode == "R") //抵抗値のみ
                    {
                        // One line per reading, CRLF-terminated, in the system default encoding.
                        // It holds the enabled leading fields and then the resistance value.
                        File.AppendAllText(Tbx_sanshou.Text, datanum + day + time + array[0] + "\r\n", Encoding.Default);
                    }
                    else if(mode == "V") //電圧値のみ
                    {
                        File.AppendAllText(Tbx_sanshou.Text, datanum + day + time + array[1] + "\r\n", Encoding.Default);
                    }
                    else if(mode == "RV")   //両方
                    {
                        // RV lines hold resistance, then the separator, then voltage.
                        File.AppendAllText(Tbx_sanshou.Text, datanum + day + time + array[0] + csvformat + array[1] + "\r\n", Encoding.Default);
                    }
                }
                catch (Exception myException)
                {
                    // The file can become locked or unwritable after the check at the start. As
                    // for a failed Excel write, Yes sets stop to end the run and No keeps it going.
                    if (MessageBox.Show(myException.Message + "\r\n" + Properties.Resources.Record_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        stop = 1;
                    }
                }
            }
            else if (Rbtn_Excel.Checked)
            {

                //ここでExcelに記載する
                try
                {
                    if (mode == "R") //抵抗値のみ
                    {
                        //記録したい数字をデリミタ区切りで分割する
                        string[] array_val = (datanum + day + time + array[0]).Split(csvformat[0]);

                        //回数カウントしながら1行に記載する
                        for (int i = 0; i < array_val.Length; i++)
                        {
                            // The joined text is split on the separator into cells on row row +
                            // trigger - 1. With number, date and value the row fills three cells
                            // from column + 1. Since the decimal mark never equals the separator,
                            // each value stays in one cell.
                            rng = ws.Range[cells[row + trigger - 1, column + i + 1], cells[row + trigger - 1, column + i + 1]];
                            rng.Value = array_val[i];
                        }
                        //次の行に場所移動して選択する
                        rng = ws.Range[cells[row + trigger, column + 1], cells[row + trigger, column + 1]];
                        // Selecting the cell one row down shows the user where the next reading
                        // will go.
                        rng.Select();
                    }
                    else if (mode == "V") //電圧値のみ
                    {
                        //記録したい数字をデリミタ区切りで分割する
                        string[] array_val = (datanum + day + time + array[1]).Split(csvformat[0]);

                        //回数カウントしながら1行に記載する
                        for (int i = 0; i < array_val.Length; i++)
                        {
                            rng = ws.Range[cells[row + trigger - 1, column + i + 1], cells[row + trigger - 1, column + i + 1]];
                            rng.Value = array_val[i];
                        }
                        //次の行に場所移動して選択する
                        rng = ws.Range[cells[row + trigger, column + 1], cells[row + trigger, column + 1]];
                        rng.Select();




                    }
                    else if (mode == "RV")   //両方
                    {
                        //記録したい数字をデリミタ区切りで分割する
                        string[] array_val = (datanum + day + time + array[0] + csvformat + array[1]).Split(csvformat[0]);

                        //回数カウントしながら埋めていく(抵抗値と電圧値は連続で1行使って記載する)
                        for (int i = 0; i < array_val.Length; i++)
                        {
                            rng = ws.Range[cells[row + trigger - 1, column + i + 1], cells[row + trigger - 1, column + i + 1]];
                            rng.Value = array_val[i];
                        }
                        //次の行に場所移動して選択する
                        rng = ws.Range[cells[row + trigger, column + 1], cells[row + trigger, column + 1]];
                        rng.Select();




                    }
                }
                catch
                {
                    // Brings this window forward so the failure prompt is seen while Excel may be
                    // in front.
                    Activate();
                    DialogResult result;
                    result = MessageBox.Show(Properties.Resources.Record_fail1 + "\r\n" + Properties.Resources.Record_fail2, "", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // Yes asks the running session to end; the mode loops act on it.
                        stop = 1;

                    }
                    
                }

            }

        }


        /// <summary>
        /// ReadMe表示用のメソッド
        /// </summary>
        private void TSM_help_Click(object sender, EventArgs e)
        {

            // Hands the readme path for the chosen language to Process.Start.
            System.Diagnostics.Process.Start(Environment.CurrentDirectory + "//readme_" + readme + ".txt");
        }


        /// <summary>
        /// ソフトバージョン表示用メソッド
        /// </summary>
        private void TSM_version_Click(object sender, EventArgs e)
        {
            // Opens the version window without blocking this form.
            Form_Version fv = new Form_Version();
            fv.Visible = true;
        }

        /// <summary>
        /// exitメソッド
        /// </summary>
        private void TSM_exit_Click(object sender, EventArgs e)
        {
            // Goes through Form_Main_FormClosing, so closing is still refused while monitoring or
            // recording.
            this.Close();
        }

        /// <summary>
        /// Excelのチェックボックスの有効化を無効化を定義する
        /// </summary>
        private void Rbtn_Excel_CheckedChanged(object sender, EventArgs e)
        {
            if (Rbtn_Excel.Checked)
            {
                // The start-cell choice matters only for Excel output, so it is enabled only with
                // that option.
                Cbx_record.Enabled = true;
            }
            else
            {
                Cbx_record.Enabled = false;
            }
        }


        /// <summary>
        ///  10進数を26進数表示にするメソッド
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string DecToAlphabet(int num)
        {
            //変数定義
            int mod;
            string str;
            // Zero-based column index to letters. 0 gives A and 25 gives Z. For 26: 26 % 26 = 0
            // gives A, then 26 / 26 - 1 = 0 adds A in front, giving AA. For 27 the result is AB.
            byte[] code = Encoding.ASCII.GetBytes("A");

            //10進数から26進数に
            mod = num % 26;
            code[0] += (byte)mod;
            //変数に代入
            str = Encoding.ASCII.GetString(code);

            //処理の終了
            num = (num / 26) - 1;

            //処理の繰り返し
            if (num > -1) str = str.Insert(0, DecToAlphabet(num));
            //戻り値
            return str;
        }

        /// <summary>
        /// 新規Excel作成用
        /// </summary>
        public void Create_Excel()
        {
            // Tracking fields are reset, since the process-ID sums below start from zero.
            id = 0;
            idnum = 0;
            new_id = 0;
            start_time = "";

            //一番最後に立ち上がっているExcelのIDを登録
            Process[] before = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            // Sums the IDs and counts the Excel processes present before the launch.
            foreach (var p in before)
            {
                id += p.Id;
            }
            idnum += before.Length;    //全体に何個立ち上がっているExcelがあるか

            // Creates the COM object for the given class ID and casts it to Excel.Application.
            excelApp = (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));    //Excelを立ち上げる

            workbooks = excelApp.Workbooks;  //ブックをオープンする
            // Type.Missing lets Excel use its default new workbook.
            wb = workbooks.Add(Type.Missing);   //ブックを一枚作る
            sheets = wb.Worksheets; //シートを取得
            ws = (Excel.Worksheet)wb.ActiveSheet;     //指定したシートをactiveにする
            cells = ws.Cells;  //セルを取得
            excelApp.Visible = true; //Excelを表示する

            // The new sheet is written from A1, so both offsets are 0.
            rng = ws.Range[cells[1, 1], cells[1, 1]];
            row = 0;    //スタートはa1セルと初期化しておく
            column = 0;

            //立ち上がっているExcel(IDが高い方を新規Excel)を拾ってグローバル変数に登録する
            Process[] after = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            foreach (var p in after)
            {
                // Subtracting the IDs after the launch leaves minus the new process's ID. Before
                // IDs 100 and 200 give 300, and after 100, 200 and 350 give -350, so id becomes
                // 350 and idnum is 2 - 3 = -1. If no process appears, id ends at 0.
                id -= p.Id;
            }
            idnum -= after.Length;      //Exeの数がマイナスかするので
            id *= -1;

            foreach (var p in after)
            {
                if (p.Id == id)
                {
                    // Stores the start time of the process whose ID matches, so Stop_Excel can
                    // tell it apart from a later process that reuses the ID.
                    start_time = p.StartTime.ToString();    //途中で起動してしまった場合のExcelがあるだろうからそれを判別するための情報
                }
            }
            // Kept separately so Stop_Excel can tell whether the process it kills was created
            // here.
            new_id = id;    //Excelがタスクマネージャに表示されない場合のための対処用
        }


        /// <summary>
        /// ブック中Activesheetに記述するメソッド
        /// </summary>
        public void Get_Excel()
        {

            //開いているExcelを取得する
            try
            {
                // GetActiveObject throws when no Excel is running; the catch below then offers a
                // new instance.
                excelApp = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
                workbooks = excelApp.Workbooks;  //ブックをオープンする
                wb = excelApp.ActiveWorkbook;   //開いているブックを取得する
                // Excel is running but no workbook is open. Yes creates a new instance and leaves
                // 999 in trigger, No leaves 99 and returns. Btn_start_Click reads both values.
                if (wb == null)
                {

                    if (MessageBox.Show(Properties.Resources.Excel_fail1 + "\r\n" + Properties.Resources.Excel_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Create_Excel();
                        trigger = 999;
                    }

                    else
                    {
                        trigger = 99;
                        return;
                    }
                }
                sheets = wb.Worksheets; //シートを取得
                ws = (Excel.Worksheet)wb.ActiveSheet;  //activeシートを編集対象にしてー

                cells = ws.Cells;  //セルを取得
                rng = ws.Range[cells[1, 1], cells[1, 1]];   //記載対象の場所合わせ
                // Recording starts at the active cell; ActiveCell is one-based and the offsets are
                // zero-based, hence the minus one.
                row = excelApp.ActiveCell.Row - 1;    //activeシートのactiveセルの登録した開始行を格納する
                column = excelApp.ActiveCell.Column - 1;  //activeシートのactiveセルの登録した開始列を格納する

                excelApp.Visible = true; //Excelを表示する
            }
            //なかったらエラーはくので対処(Excelが開かれていない場合とか)
            catch 
            {
                // Same choice as for a missing workbook: a new instance with 999, or a cancel with
                // 99.
                if (MessageBox.Show(Properties.Resources.Excel_fail1 + "\r\n" + Properties.Resources.Excel_fail2, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Create_Excel();
                    trigger = 999;
                }
                else
                {
                    trigger = 99;
                }
            }
        }

        /// <summary>
        /// 対象のExcelを閉じるメソッド
        /// </summary>
        public void Stop_Excel()
        {
            // Two cases. If Excel is hidden, attached (idnum -1) and has no workbook left, the
            // matching windowless process is killed. Otherwise the COM references are released
            // from the range outward. Errors are ignored, and the references are nulled in any
            // case.
            try
            {
                //表示されていないExcelが残っている場合(記録中にブックを閉じられた場合など)
                if (excelApp.Visible == false && idnum == -1)
                {
                    wb = excelApp.ActiveWorkbook;   //開いているブックを取得する
                    if (wb == null)
                    {
                        foreach (var p in Process.GetProcessesByName("EXCEL"))  //今立ち上がっているExcelの中から対象のExceルを拾う
                        {
                            // A process is killed only if its ID, empty window title and start
                            // time all match the stored values.
                            if (p.Id == id && p.MainWindowTitle == "")
                            {
                                if (p.StartTime.ToString() == start_time)
                                {
                                    if (p.Id == new_id)     //新規作成したExcelだった場合は記録を消しておく
                                    {
                                        new_id = 0;
                                    }
                                    //Excel終了して
                                    p.Kill();   //強制的に壊して対処するしかない
                                    break;
                                }
                            }
                        }
                        //初期化して
                        idnum = 0;
                        id = 0;
                        start_time = "";
                    }
                }
                else
                {
                    //事故るので閉じるコードでも書いておく
                    Release_Object(rng);
                    Release_Object(cells);
                    Release_Object(ws);
                    Release_Object(sheets);
                    Release_Object(wb);
                    Release_Object(workbooks);
                    Release_Object(excelApp);

                }
            }
            catch //想定しない状態のExcelだった場合は何もしない
            {
            }

            //参照を初期化する
            rng = null;
            // Nulling the fields after the release means a later session cannot touch the old
            // objects.
            cells = null;
            ws = null;
            sheets = null;
            wb = null;
            workbooks = null;
            excelApp = null;

        }

        /// <summary>
        /// 引数に指定したオブジェクトに対する参照を破棄するメソッド
        /// </summary>
        /// <param name="obj">開放する参照</param>
        public void Release_Object(object obj)
        {
            try
            {
                if (obj != null)
                {
                    // Releases this program's COM reference to the object; a null field is
                    // skipped.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録停止用メソッド
        /// </summary>
        public void Stop_task()
        {
            //記録中に無効化していた部分を有効化する
            Btn_start.Enabled = true;
            // Restores the controls locked at session start.
            Btn_stop.Enabled = false;
            Btn_monitor.Enabled = true;
            Btn_Disconnect.Enabled = true;
            Gbx_Save.Enabled = true;
            Gbx_Record.Enabled = true;
            Gbx_koumoku.Enabled = true;
            Gbx_range.Enabled = true;

            // Manual mode relabels the start button after its first press; the label is put back
            // here. trigger is then reset to 0, which ends a running external-trigger loop.
            if (Btn_start.Text == Properties.Resources.Record)
            {
                Btn_start.Text = Properties.Resources.Start;
            }

            //測定数のカウントを0に戻して
            trigger = 0;
            //Excel使用しとっかったらストップする
            if (Rbtn_Excel.Checked)
            {
                // Excel references are dropped only when Excel output was used.
                Stop_Excel();
            }
        }

        /// <summary>
        /// ブックにシートを作ってActiveにするメソッド
        /// </summary>
        public void Create_Sheet()
        {
            // Attaches to the running Excel, adds a workbook if none is open, then adds a
            // worksheet, moves it to the end and makes it the target, so writing starts at A1. On
            // any failure it warns and sets both offsets to -1.
            try
            {
                //参照を初期化する
                excelApp = null; //Excelアプリケーションそのもの

                workbooks = null; //Excelブック

                wb = null; //対象ブック

                sheets = null; //対象ブック中にあるシートのリスト

                ws = null; //対象シート

                cells = null; //セル

                rng = null; //指定したセル

                //開いているExcelを取得する
                excelApp = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
                workbooks = excelApp.Workbooks;  //ブックをオープンする
                wb = excelApp.ActiveWorkbook;   //開いているブックを取得する
                if (wb == null)
                {
                    // With no open workbook a new one is created to hold the sheet.
                    wb = workbooks.Add(Type.Missing);
                }
                //別のシート作ってそれをアクティブにする
                wb.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                sheets = wb.Worksheets; //シートを取得
                ws = (Excel.Worksheet)wb.ActiveSheet;  //適当なシートを指定してactiveにして編集対象にして-
                // Passing the last sheet as the After argument moves the new sheet to the end of
                // the workbook.
                ws.Move(Type.Missing, sheets[excelApp.ActiveWorkbook.Sheets.Count]);  //最後に移動する
                cells = ws.Cells;  //セルを取得
                rng = ws.Range[cells[1, 1], cells[1, 1]];   //記載対象の場所合わせ
                excelApp.Visible = true; //Excelを表示する

                row = 0;    //スタートはa1セルと初期化しておく
                column = 0;
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Sheet_fail1 + "\r\n" + Properties.Resources.Sheet_fail2);
                row = -1;
                column = -1;
            }
        }

        /// <summary>
        /// ファイル指定から再指定する用
        /// </summary>
        private void Btn_filekousin_Click(object sender, EventArgs e)
        {
            //前回分が無い場合
            if (Tbx_sanshou.Text.Length < 17 || !Tbx_sanshou.Text.ToUpper().EndsWith(".CSV") || Tbx_sanshou.Text.Substring(Tbx_sanshou.Text.Length - 11, 1) != "_")
            {
                // A renewable name ends in six digits, an underscore, six digits and .csv, which
                // is 17 characters. The underscore sits 11 characters from the end. Anything
                // shorter or shaped differently is rejected.
                MessageBox.Show(Properties.Resources.Browse_fail);
                return;
            }
            else
            {
                // For a name ending in log_123456_654321.csv, these are the last 17 characters and
                // the original extension text.
                string yymmddss = Tbx_sanshou.Text.Substring(Tbx_sanshou.Text.Length - 17);
                string extension = Tbx_sanshou.Text.Substring(Tbx_sanshou.Text.Length - 4);

                //前回分がおかしかった場合
                try
                {
                    // Both six-character groups must parse as integers, otherwise the name is
                    // rejected.
                    int.Parse(yymmddss.Substring(0, 6));
                    int.Parse(yymmddss.Substring(7, 6));
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.Browse_fail);
                    return;
                }

                //前回分の日時を今の日時に置き換える
                Tbx_sanshou.Text = Tbx_sanshou.Text.Substring(0, Tbx_sanshou.Text.Length - 17);

                // The old date and time are replaced by CurrentTime's text and the extension keeps
                // its original letter case. The example name becomes log_ plus the new text plus
                // .csv.
                Tbx_sanshou.Text += CurrentTime() + extension;

            }
        }

        /// <summary>
        /// The language items act as one exclusive group: clicking an unchecked item checks it and
        /// clears the others, and a click on the checked item changes nothing.
        /// </summary>
        private void AutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AutoToolStripMenuItem.Checked == false)
            {
                AutoToolStripMenuItem.Checked = true;
                JapaneseToolStripMenuItem.Checked = false;
                EnglishToolStripMenuItem.Checked = false;
                KoreanToolStripMenuItem.Checked = false;
                ChineseToolStripMenuItem.Checked = false;
            }
        }

        private void JapaneseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (JapaneseToolStripMenuItem.Checked == false)
            {
                AutoToolStripMenuItem.Checked = false;
                JapaneseToolStripMenuItem.Checked = true;
                EnglishToolStripMenuItem.Checked = false;
                KoreanToolStripMenuItem.Checked = false;
                ChineseToolStripMenuItem.Checked = false;
            }
        }

        private void EnglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EnglishToolStripMenuItem.Checked == false)
            {
                AutoToolStripMenuItem.Checked = false;
                JapaneseToolStripMenuItem.Checked = false;
                EnglishToolStripMenuItem.Checked = true;
                KoreanToolStripMenuItem.Checked = false;
                ChineseToolStripMenuItem.Checked = false;
            }
        }

        private void KoreanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (KoreanToolStripMenuItem.Checked == false)
            {
                AutoToolStripMenuItem.Checked = false;
                JapaneseToolStripMenuItem.Checked = false;
                EnglishToolStripMenuItem.Checked = false;
                KoreanToolStripMenuItem.Checked = true;
                ChineseToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// The restart notice is shown in the language of the current culture, and only after
        /// start-up, when MaximizeBox is false.
        /// </summary>
        private void AutoToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            //再起動要請
            if (AutoToolStripMenuItem.Checked == true && MaximizeBox == false)
            {
                //使用している言語を取得
                string lang = CultureInfo.CurrentCulture.Name;

                //日本語か取得
                if (lang.Contains("ja"))
                {
                    MessageBox.Show("設定を適用するにはアプリを再起動する必要があります。");
                }

                //韓国語か取得
                else if (lang.Contains("ko"))
                {
                    MessageBox.Show("설정을 적용하려면 프로그램을 다시 시작해야 합니다.");
                }

                //中国語か取得
                else if (lang.Contains("zh"))
                {
                    MessageBox.Show("你必须重新启动软件来适用设置");
                }

                //それ以外(英語)
                else
                {
                    MessageBox.Show("You must restart the program for the settings to apply.");
                }
            }
        }

        /// <summary>
        /// Shows the restart notice in Japanese when this item becomes checked after start-up.
        /// </summary>
        private void JapaneseToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            //再起動要請
            if (JapaneseToolStripMenuItem.Checked == true && MaximizeBox == false)
            {
                MessageBox.Show("設定を適用するにはアプリを再起動する必要があります。");
            }
        }

        /// <summary>
        /// Shows the restart notice in English when this item becomes checked after start-up.
        /// </summary>
        private void EnglishToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            //再起動要請
            if (EnglishToolStripMenuItem.Checked == true && MaximizeBox == false)
            {
                MessageBox.Show("You must restart the program for the settings to apply.");
            }
        }

        /// <summary>
        /// Shows the restart notice in Korean when this item becomes checked after start-up.
        /// </summary>
        private void KoreanToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            //再起動要請
            if (KoreanToolStripMenuItem.Checked == true && MaximizeBox == false)
            {
                MessageBox.Show("설정을 적용하려면 프로그램을 다시 시작해야 합니다.");
            }
        }

        /// <summary>
        /// 設定保存用ロジック(必要なもの)
        /// </summary>
        public void Save_setting()
        {
            //言語
            if (AutoToolStripMenuItem.Checked == true)
            {
                // The language code is 0 for auto and 1 to 3 for the other items. Anything else is
                // stored as 4, which the constructor and Load_setting both read as Chinese.
                Properties.Settings.Default.Language = 0;
            }
            else if (JapaneseToolStripMenuItem.Checked == true)
            {
                Properties.Settings.Default.Language = 1;
            }
            else if (EnglishToolStripMenuItem.Checked == true)
            {
                Properties.Settings.Default.Language = 2;
            }
            else if (KoreanToolStripMenuItem.Checked == true)
            {
                Properties.Settings.Default.Language = 3;
            }
            else
            {
                Properties.Settings.Default.Language = 4;
            }

            //通信インターフェース
            if (Rbtn_RS.Checked)
            {
                // Interface 0 means serial and 1 means LAN.
                Properties.Settings.Default.Interface = 0;
            }
            else
            {
                Properties.Settings.Default.Interface = 1;
            }

            //RSポート
            Properties.Settings.Default.RS_port = Cbx_RSport.Text;

            //RSスピード
            Properties.Settings.Default.RS_speed = Cbx_RSspeed.SelectedIndex;

            //LANアドレス
            Properties.Settings.Default.LAN_address = Tbx_LANipaddress.Text;

            //LANポート
            Properties.Settings.Default.LAN_port = Tbx_LANport.Text;

            //保存方法
            if (Rbtn_file.Checked)
            {
                // Save 0 means CSV and 1 means Excel; the selected start-cell index is stored next
                // to it.
                Properties.Settings.Default.Save = 0;
            }
            else
            {
                Properties.Settings.Default.Save = 1;
            }

            //保存先
            Properties.Settings.Default.Save_csv = Tbx_sanshou.Text;

            //保存指定先
            Properties.Settings.Default.Save_excel = Cbx_record.SelectedIndex;

            //記録方法
            if (Rbtn_return.Checked)
            {
                // Record 0 means manual, 1 means external trigger and 2 means timed.
                Properties.Settings.Default.Record = 0;
            }
            else if (Rbtn_trigger.Checked)
            {
                Properties.Settings.Default.Record = 1;
            }
            else
            {
                Properties.Settings.Default.Record = 2;
            }

            //記録秒数
            try
            {
                // If the box text does not parse, the stored value stays as it was.
                Properties.Settings.Default.Record_byou = int.Parse(Num_byou.Text);
            }
            catch
            {

            }

            //記録回数
            try
            {
                Properties.Settings.Default.Record_kai = int.Parse(Num_kai.Text);
            }
            catch
            {

            }

            //記録項目
            if (Ckbx_datanum.Checked)
            {
                // Each column checkbox is stored as 1 or 0.
                Properties.Settings.Default.Koumoku_data = 1;
            }
            else
            {
                Properties.Settings.Default.Koumoku_data = 0;
            }

            if (Ckbx_day.Checked)
            {
                Properties.Settings.Default.Koumoku_day = 1;
            }
            else
            {
                Properties.Settings.Default.Koumoku_day = 0;
            }

            if (Ckbx_time.Checked)
            {
                Properties.Settings.Default.Koumoku_time = 1;
            }
            else
            {
                Properties.Settings.Default.Koumoku_time = 0;
            }

            //保存実施
            Properties.Settings.Default.Save();

        }

        /// <summary>
        /// 設定読み込み用ロジック(必要なもの)
        /// </summary>
        public void Load_setting()
        {
            //言語
            if (Properties.Settings.Default.Language == 0)
            {
                // Checking the item from the stored code raises its CheckedChanged handler, which
                // shows nothing here because MaximizeBox has not been cleared yet.
                AutoToolStripMenuItem.Checked = true;
            }
            else if (Properties.Settings.Default.Language == 1)
            {
                JapaneseToolStripMenuItem.Checked = true;
            }
            else if (Properties.Settings.Default.Language == 2)
            {
                EnglishToolStripMenuItem.Checked = true;
            }
            else if (Properties.Settings.Default.Language == 3)
            {
                KoreanToolStripMenuItem.Checked = true;
            }
            else
            {
                ChineseToolStripMenuItem.Checked = true;
            }

            //通信インターフェース
            if (Properties.Settings.Default.Interface == 0)
            {
                // Setting a radio raises its CheckedChanged handler, so the matching input
                // controls are enabled or disabled as the user would see them after a click.
                Rbtn_RS.Checked = true;
            }
            else
            {
                Rbtn_LAN.Checked = true;
            }


            //RSポート
            if (Properties.Settings.Default.RS_port != "")
            {
                // The saved port is selected only if it is among the ports found at start-up;
                // otherwise the first port stays selected.
                foreach (string str in Cbx_RSport.Items)
                {
                    if (str == Properties.Settings.Default.RS_port)
                        Cbx_RSport.Text = str;
                }
            }


            //RSスピード
            Cbx_RSspeed.SelectedIndex = Properties.Settings.Default.RS_speed;

            //LANアドレス
            Tbx_LANipaddress.Text = Properties.Settings.Default.LAN_address;

            //LANポート
            Tbx_LANport.Text = Properties.Settings.Default.LAN_port;

            //保存方法
            if (Properties.Settings.Default.Save == 0)
            {
                // Setting either radio fires the CSV and Excel handlers, enabling the path
                // controls or the start-cell box to match. The stored start-cell index and speed
                // index must be -1 or within the item count, because ComboBox throws on any other
                // value.
                Rbtn_file.Checked = true;
            }
            else
            {
                Rbtn_Excel.Checked = true;
            }

            //保存先
            Tbx_sanshou.Text = Properties.Settings.Default.Save_csv;

            //保存指定先
            Cbx_record.SelectedIndex = Properties.Settings.Default.Save_excel;

            //記録方法
            if (Properties.Settings.Default.Record == 0)
            {
                // Restores the recording mode; the timed radio's handler enables the interval and
                // count inputs only when it is chosen.
                Rbtn_return.Checked = true;
            }
            else if (Properties.Settings.Default.Record == 1)
            {
                Rbtn_trigger.Checked = true;
            }
            else
            {
                Rbtn_auto.Checked = true;
            }

            //記録秒数
            Num_byou.Text = Properties.Settings.Default.Record_byou.ToString();

            //記録回数
            Num_kai.Text = Properties.Settings.Default.Record_kai.ToString();

            //記録項目
            if (Properties.Settings.Default.Koumoku_data == 1)
            {
                Ckbx_datanum.Checked = true;
            }
            else
            {
                Ckbx_datanum.Checked = false;
            }

            if (Properties.Settings.Default.Koumoku_day == 1)
            {
                Ckbx_day.Checked = true;
            }
            else
            {
                Ckbx_day.Checked = false;
            }

            if (Properties.Settings.Default.Koumoku_time == 1)
            {
                Ckbx_time.Checked = true;
            }
            else
            {
                Ckbx_time.Checked = false;
            }
        }

        /// <summary>
        /// 抵抗の挙動
        /// </summary>
        private void Cbx_r_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only on a real change from range_r. Selections made by code to match the value
            // already recorded therefore send nothing back to the instrument.
            if (range_r != Cbx_r.SelectedIndex)
            {


                //自動
                if (Cbx_r.SelectedIndex == 7)
                {
                    // Index 7 switches the instrument to auto range, and the voltage box is set to
                    // its AUTO text to match.
                    comm.SendMsg(":AUT ON");
                    Cbx_v.Text = "AUTO";
                }
                else if (Cbx_r.SelectedIndex == 6)
                {
                    // Indices 6 down to 0 send ranges from 3.0000E-3 up to 3.0000E+3. The range is
                    // then read back so the box shows what the instrument accepted.
                    comm.SendMsg(":RES:RANG 3.0000E-3");
                    Ask_Rrange();
                }
                else if (Cbx_r.SelectedIndex == 5)
                {
                    comm.SendMsg(":RES:RANG 30.000E-3");
                    Ask_Rrange();
                }
                else if (Cbx_r.SelectedIndex == 4)
                {
                    comm.SendMsg(":RES:RANG 300.00E-3");
                    Ask_Rrange();
                }
                else if (Cbx_r.SelectedIndex == 3)
                {
                    comm.SendMsg(":RES:RANG 3.0000E+0");
                    Ask_Rrange();
                }
                else if (Cbx_r.SelectedIndex == 2)
                {
                    comm.SendMsg(":RES:RANG 30.000E+0");
                    Ask_Rrange();
                }
                else if (Cbx_r.SelectedIndex == 1)
                {
                    comm.SendMsg(":RES:RANG 300.00E+0");
                    Ask_Rrange();
                }
                else if (Cbx_r.SelectedIndex == 0)
                {
                    comm.SendMsg(":RES:RANG 3.0000E+3");
                    Ask_Rrange();

                }


                //オート中のほかのコンボボックスだったら
                if (range_r == 7)
                {
                    // Leaving auto through this box re-reads the voltage range, so the voltage box
                    // stops showing AUTO.
                    Ask_Vrange();
                    range_v = Cbx_v.SelectedIndex;

                }

                // Recorded last, after the read-back, so the guard above compares against the
                // index the instrument confirmed.
                range_r = Cbx_r.SelectedIndex;

            }
        }



        /// <summary>
        /// 電圧の挙動
        /// </summary>
        private void Cbx_v_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard as the resistance handler, using range_v.
            if (range_v != Cbx_v.SelectedIndex)
            {

                //自動
                if (Cbx_v.SelectedIndex == 7)
                {
                    // Auto from the voltage box also sets the resistance box to its AUTO text.
                    comm.SendMsg(":AUT ON");
                    Cbx_r.Text = "AUTO";
                }
                else if (Cbx_v.SelectedIndex == 6)
                {
                    // Indices 6 down to 0 send ranges from 6 V up to 1000 V, each followed by a
                    // read-back.
                    comm.SendMsg(":VOLT:RANG 6.00000E+0");
                    Ask_Vrange();
                }
                else if (Cbx_v.SelectedIndex == 5)
                {
                    comm.SendMsg(":VOLT:RANG 10.00000E+0");
                    Ask_Vrange();
                }
                else if (Cbx_v.SelectedIndex == 4)
                {
                    comm.SendMsg(":VOLT:RANG 20.00000E+0");
                    Ask_Vrange();
                }
                else if (Cbx_v.SelectedIndex == 3)
                {
                    comm.SendMsg(":VOLT:RANG 60.0000E+0");
                    Ask_Vrange();
                }
                else if (Cbx_v.SelectedIndex == 2)
                {
                    comm.SendMsg(":VOLT:RANG 100.000E+0");
                    Ask_Vrange();
                }
                else if (Cbx_v.SelectedIndex == 1)
                {
                    comm.SendMsg(":VOLT:RANG 300.000E+0");
                    Ask_Vrange();
                }
                else if (Cbx_v.SelectedIndex == 0)
                {
                    comm.SendMsg(":VOLT:RANG 1.00000E+3");
                    Ask_Vrange();
                }

                //オート中のほかのコンボボックスだったら
                if (range_v == 7)
                {
                    // Leaving auto through this box re-reads the resistance range and records it.
                    Ask_Rrange();
                    range_r = Cbx_r.SelectedIndex;

                }
                range_v = Cbx_v.SelectedIndex;

            }
        }

        /// <summary>
        /// 表示上の対応用メソッド
        /// </summary>
        public void Ask_Rrange()
        {
            //現在のレンジを問い合わしてコンボボックスに反映させる
            comm.SendQueryMsg(":RES:RANG?", 1000);
            // Maps the reply to an index by substring. A reply that matches none of the seven
            // texts leaves the selection unchanged.
            if (comm.RcvMsg.Contains("3.0000E-3"))
            {
                this.Cbx_r.SelectedIndex = 6;
            }
            else if (comm.RcvMsg.Contains("30.000E-3"))
            {
                this.Cbx_r.SelectedIndex = 5;
            }
            else if (comm.RcvMsg.Contains("300.00E-3"))
            {
                this.Cbx_r.SelectedIndex = 4;
            }
            else if (comm.RcvMsg.Contains("3.0000E+0"))
            {
                this.Cbx_r.SelectedIndex = 3;
            }
            else if (comm.RcvMsg.Contains("30.000E+0"))
            {
                this.Cbx_r.SelectedIndex = 2;
            }
            else if (comm.RcvMsg.Contains("300.00E+0"))
            {
                this.Cbx_r.SelectedIndex = 1;
            }
            else if (comm.RcvMsg.Contains("3.0000E+3"))
            {
                this.Cbx_r.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 表示上の対応用メソッド
        /// </summary>
        public void Ask_Vrange()
        {
            //現在のレンジを問い合わしてコンボボックスに反映させる
            comm.SendQueryMsg(":VOLT:RANG?", 1000);

            // Same substring mapping for voltage; a reply matching none of the texts keeps the
            // current selection.
            if (comm.RcvMsg.Contains("6.00000E+0"))
            {
                this.Cbx_v.SelectedIndex = 6;
            }
            else if (comm.RcvMsg.Contains("10.00000E+0"))
            {
                this.Cbx_v.SelectedIndex = 5;
            }
            else if (comm.RcvMsg.Contains("20.0000E+0"))
            {
                this.Cbx_v.SelectedIndex = 4;
            }
            else if (comm.RcvMsg.Contains("60.0000E+0"))
            {
                this.Cbx_v.SelectedIndex = 3;
            }
            else if (comm.RcvMsg.Contains("100.000E+0") || comm.RcvMsg.Contains("100.0000E+0"))
            {
                // Either of two reply spellings selects index 2.
                this.Cbx_v.SelectedIndex = 2;
            }
            else if (comm.RcvMsg.Contains("300.000E+0"))
            {
                this.Cbx_v.SelectedIndex = 1;
            }
            else if (comm.RcvMsg.Contains("1.00000E+3"))
            {
                this.Cbx_v.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// ファイル名用に現在の日時の文字列を生成する
        /// </summary>
        public string CurrentTime()
        {

            // Builds a yyMMdd_HHmmss-style name in the culture's date order. The result is always
            // six digits, an underscore and six digits, the shape Btn_filekousin_Click expects.
            DateTime dt = DateTime.Now;
            string hhmmss = dt.ToString("HHmmss");
            string yymmdd = "";

            string[] splitstr;

            // The culture's short date is the source for the order of day, month and year.
            string dmy = dt.ToString("d", dtformat);

            //区切り文字の位置
            int i_int = -1;
            //並び順の比較用
            string yyyy = dt.ToString("yyyy");
            string mm = dt.ToString("MM");
            string dd = dt.ToString("dd");

            //日付の区切り文字の位置を探す
            for (int i = 0; i < dmy.Length; i++)
            {
                //数値変換できた場合のみ続行
                try
                {
                    // The first character that is not a digit is taken as the date separator.
                    int.Parse(dmy[i].ToString());
                }
                catch
                {
                    i_int = i;
                    break;

                }

            }

            //区切り文字が無い場合
            if(i_int == -1)
            {
                // A short date without any separator falls back to year, month and day order.
                return dt.ToString("yyMMdd_HHmmss");
            }
            // The date must split into exactly three parts, otherwise the same fallback is used.
            splitstr = dmy.Split(dmy[i_int]);
            if (splitstr.Length != 3)
            {
                return dt.ToString("yyMMdd_HHmmss");
            }

            //1の位は0を付け足す
            for(int i = 0; i < splitstr.Length; i++)
            {
                // Single digits get a leading zero, so a pattern such as M/d/yyyy yields parts
                // that compare equal to the two-digit MM and dd.
                if(splitstr[i].Length == 1)
                {
                    splitstr[i] = "0" + splitstr[i];
                }
            }

            // The padded parts are matched against year-month-day, year-day-month, month-day-year
            // and day-month-year. The year is cut to two digits, and an unmatched order, such as a
            // two-digit year, falls back to year, month and day.
            if(splitstr[0] == yyyy && splitstr[1] == mm && splitstr[2] == dd)
            {
                yymmdd = yyyy.Substring(2) + mm + dd;
            }
            else if (splitstr[0] == yyyy && splitstr[1] == dd && splitstr[2] == mm)
            {
                yymmdd = yyyy.Substring(2) + dd + mm;
            }
            else if (splitstr[0] == mm && splitstr[1] == dd && splitstr[2] == yyyy)
            {
                yymmdd = mm + dd + yyyy.Substring(2);
            }
            else if (splitstr[0] == dd && splitstr[1] == mm && splitstr[2] == yyyy)
            {
                yymmdd = dd + mm + yyyy.Substring(2);
            }
            else
            {
                yymmdd = yyyy.Substring(2) + mm + dd ;
            }


            // Date part, underscore and HHmmss: 6 + 1 + 6 = 13 characters, before the .csv
            // extension.
            return yymmdd + "_" + hhmmss;


        }

        /// <summary>
        /// Shows the restart notice in Chinese when this item becomes checked after start-up.
        /// </summary>
        private void ChineseToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            //再起動要請
            if (ChineseToolStripMenuItem.Checked == true && MaximizeBox == false)
            {
                MessageBox.Show("你必须重新启动软件来适用设置");
            }

        }

        /// <summary>
        /// Completes the exclusive language group: checks Chinese and clears the other four items.
        /// </summary>
        private void ChineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChineseToolStripMenuItem.Checked == false)
            {
                AutoToolStripMenuItem.Checked = false;
                JapaneseToolStripMenuItem.Checked = false;
                EnglishToolStripMenuItem.Checked = false;
                KoreanToolStripMenuItem.Checked = false;
                ChineseToolStripMenuItem.Checked = true;
            }
        }

    }
}

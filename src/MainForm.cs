/*
 * Watches a game process for a confirmation window and sends notifications when it appears.
 * procTimer_Tick polls for the process. It stores the found Process in ffxivProc and enables the
 * monitor button. btnMonitor_Click validates the notification settings and starts monitoringTimer.
 * Each tick asks ImageRecognizer whether the window image is present; on a hit, monitoring stops
 * and NotifyEvent sends WebPush and/or WebHook requests built from the saved settings. Every
 * control edit is written straight to Properties.Settings through SaveConfig, so the senders read
 * the settings rather than the controls. Log and StopMonitoring marshal themselves onto the UI
 * thread.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Collections.Generic;

namespace FF14MMP {
    public partial class MainForm : Form {
        /// <summary>
        /// The process found by the last procTimer_Tick, or null while none is running. It is
        /// passed to the recognizer on each monitoring tick.
        /// </summary>
        Process ffxivProc;
        ImageRecognizer recognizer;
        /// <summary>
        /// True between StartMonitor and StopMonitoring. It decides whether the monitor button
        /// starts or stops, and whether a monitoring tick re-arms its timer.
        /// </summary>
        bool        isMonitoring;
        /// <summary>
        /// Set while MainForm_Load copies settings into controls. Each assignment fires a change
        /// handler that calls SaveConfig, so without this flag the first event would save the
        /// half-loaded controls back over the stored values.
        /// </summary>
        bool        isForce;

        public MainForm() {
            InitializeComponent();
            recognizer = new ImageRecognizer();

            Log( "起動しました。" );
        }

        void MainForm_Load( object sender, EventArgs e ) {
            // CF突入確認ウィンドウの縮尺の設定値取得
            var cfg_window_size = Properties.Settings.Default.CFWindowSize;

            // ComboBoxの選択状態を更新
            var idx_window_size = 3;
            // Selects the combo entry whose text equals the stored setting. If none matches, index
            // 3 stays selected, which is "100%" in the designer's item list.
            for( int i = 0; i < cbWindowSize.Items.Count; i++ ) {
                if( ( (string)cbWindowSize.Items[i] ).Equals( cfg_window_size ) ) {
                    idx_window_size = i;
                    break;
                }
            }
            // Raised before the first control assignment and lowered only after the last one.
            // Every change event fired in between then returns early from SaveConfig.
            isForce                    = true;
            cbWindowSize.SelectedIndex = idx_window_size;

            // WebPushの
            cbWPEnable.Checked = Properties.Settings.Default.WPEnable;
            tbWPUID.Text       = Properties.Settings.Default.WPUID;
            tbWPPass.Text      = Properties.Settings.Default.WPPassword;

            // WebHookの
            cbWHEnable.Checked      = Properties.Settings.Default.WHEnable;
            tbWHURL.Text            = Properties.Settings.Default.WHURL;
            tbWHUser.Text           = Properties.Settings.Default.WHUser;
            tbWHPass.Text           = Properties.Settings.Default.WHPassword;
            // The stored integer is used directly as the combo index, where 0 means GET and 1
            // means POST in the designer's item order.
            cbWHMethod.SelectedIndex= Properties.Settings.Default.WHMethod;
            tbWHData.Text           = Properties.Settings.Default.WHData;
            tbWHHeader.Text         = Properties.Settings.Default.WHHeader;
            isForce                 = false;
        }

        void MainForm_FormClosed( object sender, FormClosedEventArgs e ) {
        }

        /// <summary>
        /// Stops an active monitoring run so its timer does not tick while the form is being torn
        /// down.
        /// </summary>
        void MainForm_FormClosing( object sender, FormClosingEventArgs e ) {
            if( isMonitoring ) {
                StopMonitoring();
            }
        }

        /**
         * 各設定値をファイルに保存する.
         */
        void SaveConfig() {
            // Skipped during MainForm_Load. Otherwise every control is written and saved on each
            // single keystroke or selection change.
            if( isForce ) { return; }

            // Stored as the displayed text, for example "120%". monitoringTimer_Tick later strips
            // the percent sign from it.
            string window_size = (string)cbWindowSize.SelectedItem;
            Properties.Settings.Default.CFWindowSize    = window_size;
            Properties.Settings.Default.WPEnable        = cbWPEnable.Checked;
            Properties.Settings.Default.WPUID           = tbWPUID.Text;
            Properties.Settings.Default.WPPassword      = tbWPPass.Text;
            Properties.Settings.Default.WHEnable        = cbWHEnable.Checked;
            Properties.Settings.Default.WHURL           = tbWHURL.Text;
            Properties.Settings.Default.WHUser          = tbWHUser.Text;
            Properties.Settings.Default.WHPassword      = tbWHPass.Text;
            Properties.Settings.Default.WHMethod        = cbWHMethod.SelectedIndex;
            Properties.Settings.Default.WHData          = tbWHData.Text;
            Properties.Settings.Default.WHHeader        = tbWHHeader.Text;

            Properties.Settings.Default.Save();
        }

        void cbWindowSize_SelectedIndexChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void cbWPEnable_CheckedChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWPUID_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWPPass_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void cbWHEnable_CheckedChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWHURL_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWHUser_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWHPass_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void cbWHMethod_SelectedIndexChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWHData_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        void tbWHHeader_TextChanged( object sender, EventArgs e ) {
            SaveConfig();
        }

        /**
         * テストボタンクリック時.
         */
        void btnTest_Click( object sender, EventArgs e ) {
        }

        /**
         * 監視ボタンクリック時.
         */
        void btnMonitor_Click( object sender, EventArgs e ) {
            // The same button toggles: StartMonitor may refuse after validation, while
            // StopMonitoring always succeeds.
            if( !isMonitoring ) {
                StartMonitor();
            } else {
                StopMonitoring();
            }
        }

        /**
         * 監視を開始する.
         */
        void StartMonitor() {
            // An empty string means no error. The else-if chain stops at the first failing check,
            // so when both channels are enabled a WebPush error hides any WebHook error.
            string check_err = "";
            if( !cbWPEnable.Checked && !cbWHEnable.Checked ) {
                check_err = "有効な通知設定がありません。1つ以上の設定を有効にしてください。";
            } else if( cbWPEnable.Checked && ( check_err = ValidateWP() ) != "" ) {
                // 何もしない（エラー時は、変数に格納されるのみ）
            } else if( cbWHEnable.Checked && ( check_err = ValidateWH() ) != "" ) {
                // 何もしない（エラー時は、変数に格納されるのみ）
            }
            if( check_err != "" ) {
                MessageBox.Show(
                    check_err, "確認",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            // The label and colour here mirror what StopMonitoring restores.
            btnMonitor.Text = "監視停止";
            btnMonitor.BackColor = Color.FromArgb( 255, 192, 192 );
            isMonitoring = true;
            monitoringTimer.Enabled = true;
            // Settings controls are locked while monitoring, so the saved settings the senders
            // read cannot change mid-run.
            cbWindowSize.Enabled    = false;
            tabControlNotify.Enabled = false;

            Log( "監視を開始しました。" );
        }

        /**
         * WebHookのバリデーションを行う.
         */
        String ValidateWH() {
            string msg = "";
            if( tbWHURL.Text == "" ) {
                msg = "WebHookのリクエスト先URLが設定されていません。";
            } else {
                Uri url_result;
                // Only absolute URIs pass, so a bare relative path is rejected before any request
                // is attempted.
                if( !Uri.TryCreate( tbWHURL.Text, UriKind.Absolute, out url_result ) ) {
                    msg = "WebHookのリクエスト先URLが不正です。";
                } else {
                    // ユーザとパスワードは、どちらか不足しているならエラー
                    int cnt_unset = 0;
                    if( tbWHUser.Text == "" ) { cnt_unset++; }
                    if( tbWHPass.Text == "" ) { cnt_unset++; }
                    // User and password must be both empty or both set. An empty user with a
                    // non-empty password gives cnt_unset 1 and an error, while two empty fields
                    // give 2 and mean no authentication.
                    if( cnt_unset == 1 ) {
                        msg = "WebHook Basic認証のユーザまたはパスワードが設定されていません。";
                    } else {
                        // WebHookヘッダのチェック
                        msg = ValidateWHHeader();
                    }
                }
            }

            return msg;
        }

        /**
         * WebHookヘッダのバリデーションを行う.
         */
        String ValidateWHHeader() {
            string msg = "";
            if( tbWHHeader.Text != "" ) {
                // Lines are split on "\n" and carriage returns are removed per line, so both CRLF
                // and LF text from the multiline box work.
                string[] strHeaders = tbWHHeader.Text.Split(
                    new[] { "\n" },
                    StringSplitOptions.RemoveEmptyEntries
                );
                foreach( var strHeader in strHeaders ) {
                    string strHeaderTrim = strHeader.Replace( "\r", "" );
                    // This whitespace-stripped copy only decides whether the line is blank. The
                    // colon test uses the copy that still has its spaces.
                    string strHeaderTrim2 = strHeaderTrim.Replace( "\t", "" ).Replace( " ", "" );
                    if( strHeaderTrim2 == "" ) {
                        // 空行の場合はスルー
                        continue;
                    } else if( !strHeaderTrim.Contains( ":" ) ) {
                        // For example "X-Token: abc" passes and a whitespace-only line is skipped,
                        // but "X-Token abc" stops the scan with this message.
                        msg = "ヘッダのキー／値の区切りがない行があります。";
                        break;
                    }
                }
            }

            return msg;
        }

        /**
         * WebPushのバリデーションを行う.
         */
        String ValidateWP() {
            string msg = "";
            // Either field being empty fails first, before the numeric and format checks run.
            if( tbWPUID.Text == "" || tbWPPass.Text == "" ) {
                msg = "WebPushのUIDまたはパスワードが設定されていません。";
            } else {
                int uid = 0;
                // The UID must parse as an int, so "12a" fails. The parsed value itself is not
                // used.
                if( !int.TryParse( tbWPUID.Text, out uid ) ) {
                    msg = "WebPushのUIDは数字で入力してください。";
                } else {
                    string pass = tbWPPass.Text;
                    // Length is checked before characters, so "abc" reports the length message
                    // even if its characters are allowed.
                    if( pass.Length < 4 || pass.Length > 16 ) {
                        msg = "パスワードは 4～16 文字で入力してください。";
                    } else if( !Regex.IsMatch( pass, @"^[0-9a-zA-Z-\._]+$" ) ) {
                        msg = "パスワードに利用できない文字が含まれています。";
                    }
                }
            }

            return msg;
        }

        void monitoringTimer_Tick( object sender, EventArgs e ) {
            // The timer is switched off for the duration of the check, because image recognition
            // may outlast the 1000 ms interval. It is re-armed at the end only if monitoring is
            // still on, so ticks never queue up.
            monitoringTimer.Enabled = false;

            Console.WriteLine( DateTime.Now.ToString( "HH:mm:ss.fff" ) + ": search window" );
            var window_size = Properties.Settings.Default.CFWindowSize;
            // The setting "120%" becomes "120" here. A null ffxivProc is passed through if the
            // process disappeared between polls.
            if ( recognizer.IsExistImage( ffxivProc, window_size.Replace( "%", "" ) ) ) {
                Console.WriteLine( DateTime.Now.ToString( "HH:mm:ss.fff" ) + ": window found" );

                Log( "CF突入ウィンドウを検知しました。" );
                // Monitoring stops before the notifications are sent, so one detection sends
                // exactly one round of notifications.
                StopMonitoring();

                ///////////////////////////
                // 通知を実行するならこの辺で
                NotifyEvent();
                ///////////////////////////
            } else if( isMonitoring ) {
                // StopMonitoring may have run from elsewhere during the check, for example from
                // procTimer_Tick when the process vanished. In that case the timer stays off.
                monitoringTimer.Enabled = true;
            }
        }

        /**
         * 監視を停止する.
         */
        public void StopMonitoring() {
            // 非同期に発火する条件があるので、InvokeRequiredで判定する
            if( this.InvokeRequired ) {
                // Re-enters on the UI thread and returns, so the control updates below only run on
                // the thread that owns them.
                this.Invoke( ( MethodInvoker ) ( () => StopMonitoring() ) );
                return;
            }

            isMonitoring = false;
            monitoringTimer.Enabled = false;
            btnMonitor.Text = "監視開始";
            btnMonitor.BackColor = Color.FromArgb( 192, 192, 255 );
            cbWindowSize.Enabled = true;
            tabControlNotify.Enabled = true;

            Log( "監視を終了しました。" );
        }

        /**
         * 通知を実行する.
         */
        void NotifyEvent() {
            // Both channels are tried independently, so a failing WebPush does not prevent the
            // WebHook. Each method logs its own outcome.
            if( Properties.Settings.Default.WPEnable ) {
                NotifyEventByWebPush();
            }
            if( Properties.Settings.Default.WHEnable ) {
                NotifyEventByWebHook();
            }
        }

        /**
         * WebPushで通知を実行する.
         * @retval String 成功時に空文字列、失敗時にエラーメッセージ
         */
        String NotifyEventByWebPush() {
            Log( "WebPush処理を開始します。" );

            // The UID and password are percent-escaped so that characters like '&' or '=' cannot
            // break the query string. WPURL comes from settings and is not edited on this form.
            string req_url = Properties.Settings.Default.WPURL + "?act=notify" +
                "&id=" + Uri.EscapeDataString( Properties.Settings.Default.WPUID ) +
                "&password=" + Uri.EscapeDataString( Properties.Settings.Default.WPPassword );

            string res_body = "";
            string msg = "";
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create( req_url );
                request.Method           = "GET";
                // Both timeouts are 5000 ms, so a hung server blocks the UI thread for at most
                // about five seconds per stage.
                request.Timeout          = 5000;
                request.ReadWriteTimeout = 5000;
                request.KeepAlive        = false;
                using( var reader = new StreamReader( request.GetResponse().GetResponseStream() ) ) {
                    res_body = reader.ReadToEnd();
                }
            } catch( System.Exception e ) {
                // Any exception, including the WebException that GetResponse throws for an error
                // status, becomes the returned message.
                msg = e.Message;
            }
            Console.WriteLine( DateTime.Now.ToString( "HH:mm:ss.fff" ) + ": push complete" );
            // Even a successful HTTP exchange counts as a failure unless the body contains the
            // text "true".
            if( msg == "" && !res_body.Contains( "true" ) ) {
                msg = "サーバ内部エラー";
            }

            if( msg == "" ) {
                Log( "WebPush処理に成功しました。" );
            } else {
                Log( "WebPush処理に失敗しました。：" + msg );
            }

            return msg;
        }

        /**
         * WebHookで通知を実行する.
         * @retval String 成功時に空文字列、失敗時にエラーメッセージ
         */
        String NotifyEventByWebHook() {
            Log( "WebHook処理を開始します。" );

            string msg = "";
            try {
                var method = Properties.Settings.Default.WHMethod;
                // Index 0 is GET and any other index is treated as POST.
                bool is_get = ( method == 0 );

                string request_url = Properties.Settings.Default.WHURL;
                string send_data = Properties.Settings.Default.WHData;
                if( send_data != "" && is_get ) {
                    if( request_url.Contains( "?" ) ) {
                        request_url = request_url + "&" + send_data;
                    } else {
                        request_url = request_url + "?" + send_data;
                    }
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create( request_url );

                // ヘッダ設定
                List<KeyValuePair<string, string>> headers = GetWHHeader();
                foreach( KeyValuePair<string, string> header in headers ) {
                    // HttpWebRequest throws on restricted header names added this way. That
                    // exception is caught below and reported as a failed request.
                    request.Headers.Add( header.Key, header.Value );
                }

                // Basic認証設定
                string user     = Properties.Settings.Default.WHUser;
                string password = Properties.Settings.Default.WHPassword;
                // Credentials are set only when both values are present, which matches the rule
                // enforced in ValidateWH.
                if( user != "" && password != "" ) {
                    request.Credentials = new NetworkCredential( user, password );
                }

                if( is_get ) {
                    request.Method = "GET";
                } else {
                    // The POST body is the data encoded as ASCII, so each character becomes one
                    // byte. This makes ContentLength and send_data.Length the same count.
                    byte[] dataBinary = System.Text.Encoding.ASCII.GetBytes( send_data );
                    request.Method      = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = dataBinary.Length;

                    Stream reqStream = request.GetRequestStream();
                    reqStream.Write( dataBinary, 0, send_data.Length );
                    reqStream.Close();
                }

                // The response body is read and discarded. Reaching this point without an
                // exception is what counts as success.
                using( Stream responseStream = request.GetResponse().GetResponseStream() ) {
                    using( StreamReader reader = new StreamReader( responseStream ) ) {
                        reader.ReadToEnd();
                    }
                }

                msg = "";
            } catch( Exception e ) {
                msg = "リクエストに失敗しました。: " + e.Message;
            }

            if( msg == "" ) {
                Log( "WebHook処理に成功しました。" );
            } else {
                Log( "WebHook処理に失敗しました。：" + msg );
            }

            return msg;
        }

        /**
         * 通知設定の「WebHook」ヘッダを、ヘッダ毎、キーと値のペア型にして返す.
         */
        List<KeyValuePair<string, string>> GetWHHeader() {
            // The same splitting rules are applied as in ValidateWHHeader, but here the saved
            // setting is parsed instead of the text box.
            string[] strHeaders = Properties.Settings.Default.WHHeader.Split(
                new[] { "\n" },
                StringSplitOptions.RemoveEmptyEntries
            );

            var result = new List<KeyValuePair<string, string>>();
            foreach( string strHeader in strHeaders ) {
                var strHeaderTrim = strHeader.Replace( "\r", "" ).Replace( "\t", "" ).Replace( " ", "" );
                if( strHeaderTrim == "" ) {
                    // 空行の場合はスルー
                    continue;
                }
                // The line is split only at the first colon, so "Authorization: Bearer a:b" gives
                // key "Authorization" and value "Bearer a:b". Lines without a colon are dropped.
                var splitted = strHeader.Split( new[] { ":" }, 2, StringSplitOptions.None );
                if( splitted.Length == 2 ) {
                    result.Add( new KeyValuePair<string, string>( splitted[0].Trim(), splitted[1].Trim() ) );
                }
            }
            return result;
        }

        /**
         * WebPushテストボタンクリック時.
         */
        void btnTestWP_Click( object sender, EventArgs e ) {
            string msg = "";
            // The checkbox must be ticked even for a test, so the test goes through the same
            // validation as StartMonitor.
            if( !cbWPEnable.Checked ) {
                msg = "通知が有効になっていません。チェックを入れてください。";
            }else {
                msg = ValidateWP();
            }
            if( msg != "" ) {
                MessageBox.Show(
                    msg, "確認",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            Log( "WebPushテスト送信を実施します。" );
            // The request runs synchronously on the UI thread, so the form is unresponsive until
            // it returns.
            string result = NotifyEventByWebPush();
            if( result == "" ) {
                MessageBox.Show(
                    "送信に成功しました。", "OK",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }else {
                MessageBox.Show(
                    "送信に失敗しました。UID、パスワード等を確認してください。\n" + result, "OK",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
        }

        /**
         * WebHookテストボタンクリック時.
         */
        void btnTestWH_Click( object sender, EventArgs e ) {
            string msg = "";
            if( !cbWHEnable.Checked ) {
                msg = "通知が有効になっていません。チェックを入れてください。";
            }else {
                msg = ValidateWH();
            }
            if( msg != "" ) {
                MessageBox.Show(
                    msg, "確認",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            Log( "WebHookテスト送信を実施します。" );
            // The request is sent using the saved settings, which SaveConfig has already
            // synchronized with the visible fields.
            string result = NotifyEventByWebHook();
            if( result == "" ) {
                MessageBox.Show(
                    "送信に成功しました。", "OK",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }else {
                MessageBox.Show(
                    "送信に失敗しました。パラメータを確認してください。\n" + result, "OK",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
        }

        /**
         * FF14プロセスの確認
         * @param object $sender イベント発火元オブジェクト.
         * @param EventArgs $e イベントパラメータ.
         */
        void procTimer_Tick( object sender, EventArgs e ) {
            bool exist = false;

            // Both process names are checked. If both are running, the second lookup overwrites
            // the first, so the second name wins.
            Process[] procs = Process.GetProcessesByName( "ffxiv" );
            if( procs != null && procs.Length >= 1 ) {
                ffxivProc = procs[0];
                exist     = true;
            }

            procs = Process.GetProcessesByName( "ffxiv_dx11" );
            if( procs != null && procs.Length >= 1 ) {
                ffxivProc = procs[0];
                exist = true;
            }

            if( exist ) {
                btnMonitor.Enabled = true;
            }else {
                // When the process disappears, an active run is stopped, because the recognizer
                // would otherwise be handed a missing process.
                if( isMonitoring ) {
                    StopMonitoring();
                }
                ffxivProc          = null;
            }

            ShowProcessInfo();
        }

        /**
         * FF14プロセスの情報をフォームに描画する.
         */
        void ShowProcessInfo() {
            string txt = "";
            Color  col = Color.Blue;
            if( ffxivProc != null ) {
                // Shows the process id prefixed with "#", in blue. While no process is found the
                // label reads the searching text in red.
                txt = "#" + ffxivProc.Id.ToString();
            } else {
                txt = "検索中";
                col = Color.Red;
            }

            lbProc.Text      = txt;
            lbProc.ForeColor = col;
        }

        /**
         * 対象色が基準色の各成分 ±range の範囲内にあるかを返す.
         */
        bool IsInColorRange( Color clTarget, Color clBase, int range ) {
            bool result = false;
            // Each of R, G and B must lie within plus or minus range of the base, bounds
            // inclusive. For example base R 100 with range 10 accepts R values from 90 to 110.
            if( clBase.R - range <= clTarget.R && clBase.R + range >= clTarget.R &&
                clBase.G - range <= clTarget.G && clBase.G + range >= clTarget.G &&
                clBase.B - range <= clTarget.B && clBase.B + range >= clTarget.B ) {
                result = true;
            }
            return result;
        }

        /**
         * リンクラベルクリック時: 対象URLのリンクを開く.
         */
        void linkTo( object sender, LinkLabelLinkClickedEventArgs e ) {
            // The Tag holds a URL string set in the designer, and Process.Start opens it with the
            // shell's default handler.
            Process.Start( ( string ) ( ( LinkLabel ) sender ).Tag );
        }

        /**
         * 処理ログにメッセージを出力する.
         * @param string msg 出力するメッセージ
         */
        public void Log( string msg ) {
            // Safe to call from any thread: the call is marshalled to the UI thread before the
            // text box is touched.
            if( this.InvokeRequired ) {
                this.Invoke( ( MethodInvoker ) ( () => Log( msg ) ) );
                return;
            }

            var now = DateTime.Now.ToString( "MM/dd HH:mm:ss" );
            // Each entry is one line stamped to the second, without the year.
            tbLogs.AppendText( "[" + now + "] " + msg + "\n" );
        }
    }
}

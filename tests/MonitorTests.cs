/*
 * Drives MainForm's validation methods and monitor button by reflection. Each check fills text
 * boxes, calls ValidateWP or ValidateWH, and compares the returned message; an empty string means
 * the settings pass. Fields set by one check stay set for the next, so each line relies on those
 * above it.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static FF14MMP.Tests.FormHelper;

namespace FF14MMP.Tests {
    public class MonitorTests {
        /// <summary>
        /// Takes field names and values in pairs, e.g. "tbWPUID", "123", sets each box, then
        /// returns the named method's message.
        /// </summary>
        static string Validate( MainForm form, string method, params string[] fieldsAndValues ) {
            for( int i = 0; i < fieldsAndValues.Length; i += 2 ) {
                Get<TextBox>( form, fieldsAndValues[i] ).Text = fieldsAndValues[i + 1];
            }
            return (string)Call( form, method );
        }

        [Fact]
        public void TheRulesRejectEachBadSettingAndPassGoodOnes() {
            ResetSettings();
            using( var form = ShowForm() ) {
                Assert.Equal( "WebPushのUIDまたはパスワードが設定されていません。", Validate( form, "ValidateWP", "tbWPUID", "123", "tbWPPass", "" ) );
                Assert.Equal( "WebPushのUIDは数字で入力してください。", Validate( form, "ValidateWP", "tbWPUID", "12a", "tbWPPass", "pass" ) );
                Assert.Equal( "パスワードは 4～16 文字で入力してください。", Validate( form, "ValidateWP", "tbWPUID", "123", "tbWPPass", "abc" ) );
                // UID 123 stays from the line above, so only the '&' in the password makes this
                // fail.
                Assert.Equal( "パスワードに利用できない文字が含まれています。", Validate( form, "ValidateWP", "tbWPPass", "abc&d" ) );
                // Seven characters mixing letters, a digit, '-', '.' and '_' pass.
                Assert.Equal( "", Validate( form, "ValidateWP", "tbWPPass", "aB3-._x" ) );

                Assert.Equal( "WebHookのリクエスト先URLが設定されていません。", Validate( form, "ValidateWH", "tbWHURL", "" ) );
                Assert.Equal( "WebHookのリクエスト先URLが不正です。", Validate( form, "ValidateWH", "tbWHURL", "hook" ) );
                // A user with no password fails, and the next line adds the password and passes.
                Assert.Equal( "WebHook Basic認証のユーザまたはパスワードが設定されていません。", Validate( form, "ValidateWH", "tbWHURL", "http://127.0.0.1/", "tbWHUser", "user" ) );
                Assert.Equal( "", Validate( form, "ValidateWH", "tbWHPass", "pass" ) );
                Assert.Equal( "ヘッダのキー／値の区切りがない行があります。", Validate( form, "ValidateWH", "tbWHHeader", "X-A: 1\r\nX-B 2" ) );
                // Blank or whitespace-only lines and a trailing newline are accepted, and a colon
                // with no following space still separates key from value.
                Assert.Equal( "", Validate( form, "ValidateWH", "tbWHHeader", "X-A: 1\r\n \t\r\nX-B:2\n" ) );
            }
        }

        [Fact]
        public void StartingLocksTheSettingsAndStoppingOrClosingUnlocksThem() {
            ResetSettings();
            // The form is not wrapped in using, because the test closes it itself while monitoring
            // runs.
            var form = ShowForm();
            var button = Get<Button>( form, "btnMonitor" );
            Get<TextBox>( form, "tbWHURL" ).Text = "http://127.0.0.1/";
            Get<CheckBox>( form, "cbWHEnable" ).Checked = true;

            Call( form, "btnMonitor_Click", button, null );
            Assert.Equal( "監視停止", button.Text );
            Assert.Equal( Color.FromArgb( 255, 192, 192 ), button.BackColor );
            Assert.True( Get<Timer>( form, "monitoringTimer" ).Enabled );
            Assert.False( Get<ComboBox>( form, "cbWindowSize" ).Enabled );
            Assert.False( Get<TabControl>( form, "tabControlNotify" ).Enabled );
            Assert.Contains( "監視を開始しました。", Get<TextBox>( form, "tbLogs" ).Text );

            Call( form, "btnMonitor_Click", button, null );
            Assert.Equal( "監視開始", button.Text );
            Assert.False( Get<Timer>( form, "monitoringTimer" ).Enabled );
            Assert.True( Get<TabControl>( form, "tabControlNotify" ).Enabled );
            Assert.Contains( "監視を終了しました。", Get<TextBox>( form, "tbLogs" ).Text );

            // Monitoring is started again so that closing the form is what must turn it and its
            // timer off.
            Call( form, "btnMonitor_Click", button, null );
            form.Close();
            Assert.False( Get<bool>( form, "isMonitoring" ) );
            Assert.False( Get<Timer>( form, "monitoringTimer" ).Enabled );
        }
    }
}

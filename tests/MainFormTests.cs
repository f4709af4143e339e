/*
 * Checks that MainForm logs its start and fills its controls from the saved settings without
 * saving over them. It also checks that each edit is saved at once, so a settings object read from
 * storage and the next form both see it.
 */
using System.Windows.Forms;
using Xunit;
using static FF14MMP.Tests.FormHelper;

namespace FF14MMP.Tests {
    public class MainFormTests {
        [Fact]
        public void StartLogsAndFillsTheTabsFromTheSavedSettings() {
            ResetSettings();
            Settings["WPEnable"] = true;
            Settings["WPUID"] = "1234";
            // The method is stored as an index, and 1 must select the second combo entry.
            Settings["WHMethod"] = 1;
            // The header value holds a second colon, which must survive the load unchanged.
            Settings["WHHeader"] = "X-Key: a:b";
            Settings.Save();

            using( var form = ShowForm() ) {
                Assert.Contains( "起動しました。", Get<TextBox>( form, "tbLogs" ).Text );
                Assert.True( Get<CheckBox>( form, "cbWPEnable" ).Checked );
                Assert.Equal( "1234", Get<TextBox>( form, "tbWPUID" ).Text );
                Assert.Equal( 1, Get<ComboBox>( form, "cbWHMethod" ).SelectedIndex );
                Assert.Equal( "X-Key: a:b", Get<TextBox>( form, "tbWHHeader" ).Text );
                Assert.Equal( "100%", Get<ComboBox>( form, "cbWindowSize" ).SelectedItem );
                // Loading the values must not save the half-filled form over them.
                Assert.Equal( "1234", SavedSettings()["WPUID"] );
            }
        }

        [Fact]
        public void AnEditIsSavedAtOnceAndShownByTheNextForm() {
            ResetSettings();
            using( var form = ShowForm() ) {
                Get<TextBox>( form, "tbWHURL" ).Text = "http://127.0.0.1/hook";
                Get<TextBox>( form, "tbWHPass" ).Text = "secret";
                Get<CheckBox>( form, "cbWHEnable" ).Checked = true;
            }
            // SavedSettings reads from storage, so these checks see only what the form actually
            // saved while it was open.
            var saved = SavedSettings();
            Assert.Equal( "http://127.0.0.1/hook", saved["WHURL"] );
            Assert.Equal( "secret", saved["WHPassword"] );
            Assert.Equal( true, saved["WHEnable"] );
            // The untouched user field stays at its empty default.
            Assert.Equal( "", saved["WHUser"] );

            using( var form = ShowForm() ) {
                Assert.Equal( "http://127.0.0.1/hook", Get<TextBox>( form, "tbWHURL" ).Text );
                Assert.True( Get<CheckBox>( form, "cbWHEnable" ).Checked );
            }
        }
    }
}

/*
 * Tests detection against a separate game process that shows a PPM picture read from a temporary
 * file. It also tests that stored colour patterns round-trip through XmlSerializer. Each
 * DetectionTests instance writes the plain picture and starts the game with that path. On disposal
 * it kills the game and deletes the file, so xUnit's new instance per test gives each test its own
 * game. Tests redraw the file to make the pop-up appear. They poll with WaitFor because the label,
 * timer and log change only as the form's events are pumped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using static FF14MMP.Tests.FormHelper;

namespace FF14MMP.Tests {
    /// <summary>
    /// Runs against the stand-in game (build/ffxiv), which shows a picture at the screen's top-left,
    /// and reads the screen through the stand-in user32 library.
    /// </summary>
    public class DetectionTests : IDisposable {
        readonly string picture = Path.GetTempFileName();
        readonly Process game;

        public DetectionTests() {
            DrawPicture( false );
            var exe = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "../../../../build/ffxiv" );
            // The path climbs four levels from the test output directory to the build folder, and
            // the picture path is the game's only argument.
            game = Process.Start( Path.GetFullPath( exe ), picture );
        }

        public void Dispose() {
            // A test may already have killed the game, and Kill on an exited process throws, so it
            // is checked first.
            if( !game.HasExited ) { game.Kill(); }
            File.Delete( picture );
        }

        /// <summary>
        /// A 1024x768 game picture, with or without the pop-up's marker: a light beige panel with a
        /// dark grey band, 3 pixels wide and 41 high, that starts 40 pixels below its top. It lies
        /// beside the main form, which opens near the top-left too.
        /// </summary>
        void DrawPicture( bool withPopup ) {
            const int width = 1024, height = 768;
            // Binary PPM header: the P6 magic, then width and height, then the maximum sample 255.
            // R, G, B bytes follow row by row from the top.
            var header = System.Text.Encoding.ASCII.GetBytes( "P6\n" + width + " " + height + "\n255\n" );
            var data = new byte[header.Length + width * height * 3];
            header.CopyTo( data, 0 );
            for( int y = 0; y < height; y++ ) {
                for( int x = 0; x < width; x++ ) {
                    var color = Color.FromArgb( 48, 56, 72 );
                    // The panel covers x 760–899 and y 560–659. The band covers x 802–804 and y
                    // 600–640 inclusive, which is 3 wide and 41 high, starting 40 below the
                    // panel's top at 560.
                    if( withPopup && x >= 760 && x < 900 && y >= 560 && y < 660 ) {
                        color = ( x >= 802 && x < 805 && y >= 600 && y <= 640 ) ? Color.FromArgb( 64, 64, 64 ) : Color.FromArgb( 228, 222, 212 );
                    }
                    // Example: pixel (2, 1) starts at header length + (1 × 1024 + 2) × 3, which is
                    // header length + 3078.
                    int i = header.Length + ( y * width + x ) * 3;
                    data[i] = color.R;
                    data[i + 1] = color.G;
                    data[i + 2] = color.B;
                }
            }
            // The stand-in game keeps the last picture while this one is only partly written.
            File.WriteAllBytes( picture, data );
        }

        [Fact]
        public void TheLabelFollowsTheGameProcessAndItsEndStopsMonitoring() {
            ResetSettings();
            using( var form = ShowForm() ) {
                var label = Get<Label>( form, "lbProc" );
                var button = Get<Button>( form, "btnMonitor" );
                // Waits until the form has found the game and shows its process id, within the
                // 5-second default.
                Assert.True( WaitFor( () => label.Text == "#" + game.Id ) );
                Assert.Equal( Color.Blue, label.ForeColor );
                Assert.True( button.Enabled );

                // Monitoring is started with WebHook enabled and a loopback URL of the form that
                // ValidateWH accepts.
                Get<TextBox>( form, "tbWHURL" ).Text = "http://127.0.0.1:9/";
                Get<CheckBox>( form, "cbWHEnable" ).Checked = true;
                Call( form, "btnMonitor_Click", button, null );
                Assert.True( Get<bool>( form, "isMonitoring" ) );

                // Ending the game while monitoring must stop monitoring, reset the button text and
                // return the label to the red searching state.
                game.Kill();
                Assert.True( WaitFor( () => label.Text == "検索中" ) );
                Assert.Equal( Color.Red, label.ForeColor );
                Assert.False( Get<bool>( form, "isMonitoring" ) );
                Assert.Equal( "監視開始", button.Text );
            }
        }

        [Fact]
        public void AMonitoringTickFindsThePopupThenStopsAndNotifies() {
            ResetSettings();
            using( var form = ShowForm() ) {
                Assert.True( WaitFor( () => Get<Label>( form, "lbProc" ).Text == "#" + game.Id ) );
                // The recognizer sees no pop-up in the plain picture, so the later detection can
                // only come from the redraw.
                Assert.False( new ImageRecognizer().IsExistImage( game, "100" ) );

                Get<TextBox>( form, "tbWHURL" ).Text = "http://127.0.0.1:9/";
                Get<CheckBox>( form, "cbWHEnable" ).Checked = true;
                Call( form, "btnMonitor_Click", Get<Button>( form, "btnMonitor" ), null );
                // The pop-up is drawn only after monitoring starts, so a timer tick, not the start
                // itself, must find it.
                DrawPicture( true );

                var logs = Get<TextBox>( form, "tbLogs" );
                // Detection may take several ticks, so this wait allows 10 seconds instead of the
                // default 5.
                Assert.True( WaitFor( () => logs.Text.Contains( "CF突入ウィンドウを検知しました。" ), 10000 ) );
                // After detection, monitoring and its timer are off and the log shows the WebHook
                // step began.
                Assert.False( Get<bool>( form, "isMonitoring" ) );
                Assert.False( Get<Timer>( form, "monitoringTimer" ).Enabled );
                Assert.Contains( "WebHook処理を開始します。", logs.Text );
            }
        }
    }

    /// <summary>The stored colour patterns of ImageRecognizeData, which need no game.</summary>
    public class StoredPatternTests {
        [Fact]
        public void AStoredPatternWithAnEmptyColourMapReadsBackWhole() {
            // The empty first map must still read back as a list entry rather than vanish. The
            // second map holds a negative value under a "1,2" key.
            var data = new ImageRecognizeData { Name = "CF", ColorMapList = new List<SerializableDictionary<string, int>> {
                new SerializableDictionary<string, int>(), new SerializableDictionary<string, int> { { "1,2", -1 } } } };
            var serializer = new XmlSerializer( typeof( ImageRecognizeData ) );
            var xml = new StringWriter();
            serializer.Serialize( xml, data );

            var read = (ImageRecognizeData)serializer.Deserialize( new StringReader( xml.ToString() ) );
            Assert.Equal( 2, read.ColorMapList.Count );
            Assert.Empty( read.ColorMapList[0] );
            Assert.Equal( -1, read.ColorMapList[1]["1,2"] );
        }
    }
}

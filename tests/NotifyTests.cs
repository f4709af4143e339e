/*
 * Tests WebPush and WebHook sends against Receiver, a local HTTP listener on a free port that
 * records each request and its body on a background thread. Each test writes the notification
 * settings and points the URL at the receiver. It then calls the private send method by reflection
 * and reads back the recorded requests. An empty returned string means success, and anything else
 * is an error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using static FF14MMP.Tests.FormHelper;

namespace FF14MMP.Tests {
    /// <summary>
    /// A listener on 127.0.0.1 that records each request with its body and answers Reply, or 401
    /// with WWW-Authenticate: Basic to a request without Authorization while AskForBasicAuth is set.
    /// </summary>
    sealed class Receiver : IDisposable {
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Pairs each request with its body. The serving thread adds to it under a lock while tests
        /// read it.
        /// </summary>
        public readonly List<KeyValuePair<HttpListenerRequest, string>> Requests = new List<KeyValuePair<HttpListenerRequest, string>>();
        public readonly string Url;
        /// <summary>
        /// Read by the serving thread on every request, so a test can change the answer between
        /// calls.
        /// </summary>
        public string Reply = "true";
        public bool AskForBasicAuth;

        public Receiver() {
            // Binding port 0 lets the system pick a free port, and the probe is stopped so
            // HttpListener can take that port.
            var probe = new TcpListener( IPAddress.Loopback, 0 );
            probe.Start();
            Url = "http://127.0.0.1:" + ( (IPEndPoint)probe.LocalEndpoint ).Port + "/";
            probe.Stop();
            listener.Prefixes.Add( Url );
            listener.Start();
            // As a background thread it does not keep the test process alive.
            new Thread( Serve ) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Runs until Dispose closes the listener, when GetContext throws and the empty catches end
        /// the thread.
        /// </summary>
        void Serve() {
            try {
                while( true ) {
                    var context = listener.GetContext();
                    var request = context.Request;
                    lock( Requests ) {
                        // The body is read before replying, so it is recorded even for a request
                        // that gets 401.
                        Requests.Add( new KeyValuePair<HttpListenerRequest, string>( request, new StreamReader( request.InputStream ).ReadToEnd() ) );
                    }
                    // Only a request without Authorization gets 401, so a client that answers the
                    // challenge with credentials gets the normal reply.
                    if( AskForBasicAuth && request.Headers["Authorization"] == null ) {
                        context.Response.StatusCode = 401;
                        context.Response.AddHeader( "WWW-Authenticate", "Basic realm=\"test\"" );
                    }
                    // The reply text is written for a 401 too.
                    var bytes = Encoding.UTF8.GetBytes( Reply );
                    context.Response.OutputStream.Write( bytes, 0, bytes.Length );
                    context.Response.Close();
                }
            } catch( HttpListenerException ) {
            } catch( ObjectDisposedException ) {
            }
        }

        public void Dispose() {
            listener.Close();
        }
    }

    public class NotifyTests {
        [Fact]
        public void WebPushSendsTheEscapedAccountAndNeedsTrueInTheReply() {
            ResetSettings();
            Settings["WPUID"] = "1234";
            Settings["WPPassword"] = "a&b=c";
            using( var receiver = new Receiver() )
            using( var form = ShowForm() ) {
                // The path ends in notify.php, and the query must carry the action and the escaped
                // account.
                Settings["WPURL"] = receiver.Url + "push/notify.php";
                Assert.Equal( "", Call( form, "NotifyEventByWebPush" ) );
                var request = receiver.Requests[0].Key;
                // The password "a&b=c" must arrive as a%26b%3Dc, or '&' and '=' would split it
                // into other parameters.
                Assert.Equal( "/push/notify.php?act=notify&id=1234&password=a%26b%3Dc", request.RawUrl );
                Assert.Equal( "GET", request.HttpMethod );

                receiver.Reply = "false";
                // Any reply other than "true" is reported as the server error message.
                Assert.Equal( "サーバ内部エラー", Call( form, "NotifyEventByWebPush" ) );

                // With the listener closed the request itself fails. The method returns a
                // different message from the server error and logs it with the failure prefix.
                receiver.Dispose();
                var failure = (string)Call( form, "NotifyEventByWebPush" );
                Assert.NotEqual( "", failure );
                Assert.NotEqual( "サーバ内部エラー", failure );
                Assert.Contains( "WebPush処理に失敗しました。：" + failure, Get<System.Windows.Forms.TextBox>( form, "tbLogs" ).Text );
            }
        }

        [Fact]
        public void WebHookGetAppendsTheDataAndSendsTheHeaderLines() {
            ResetSettings();
            Settings["WHData"] = "a=1&b=2";
            // One line has a colon in its value, one is blank and one has no colon. The request
            // must still go out with X-Key "a:b" and X-Other "2".
            Settings["WHHeader"] = "X-Key: a:b\r\n \t\r\nno colon\r\nX-Other:2";
            using( var receiver = new Receiver() )
            using( var form = ShowForm() ) {
                Settings["WHURL"] = receiver.Url + "hook";
                Assert.Equal( "", Call( form, "NotifyEventByWebHook" ) );
                Settings["WHURL"] = receiver.Url + "hook?x=0";
                Assert.Equal( "", Call( form, "NotifyEventByWebHook" ) );

                var request = receiver.Requests[0].Key;
                Assert.Equal( "GET", request.HttpMethod );
                // GET appends the data after '?', or after '&' when the URL already has a query,
                // as the second request shows.
                Assert.Equal( "/hook?a=1&b=2", request.RawUrl );
                Assert.Equal( "a:b", request.Headers["X-Key"] );
                Assert.Equal( "2", request.Headers["X-Other"] );
                Assert.Equal( "/hook?x=0&a=1&b=2", receiver.Requests[1].Key.RawUrl );
            }
        }

        [Fact]
        public void WebHookPostSendsAFormBodyAndBasicAuthOnlyWithBothUserAndPassword() {
            ResetSettings();
            // Method 1 selects POST, as the request below confirms.
            Settings["WHMethod"] = 1;
            Settings["WHData"] = "a=1";
            Settings["WHUser"] = "user";
            using( var receiver = new Receiver() )
            using( var form = ShowForm() ) {
                Settings["WHURL"] = receiver.Url + "hook";
                receiver.AskForBasicAuth = true;
                // With only a user set, no credentials are sent, so the 401 ends the call with an
                // error after one request.
                Assert.StartsWith( "リクエストに失敗しました。: ", (string)Call( form, "NotifyEventByWebHook" ) );
                Assert.Single( receiver.Requests );

                Settings["WHPassword"] = "pass";
                Assert.Equal( "", Call( form, "NotifyEventByWebHook" ) );
                // Index 2 is the third request: the second call's first request, lacking
                // Authorization, drew the 401, and this one carries the Basic credentials.
                var request = receiver.Requests[2];
                Assert.Equal( "POST", request.Key.HttpMethod );
                Assert.Equal( "application/x-www-form-urlencoded", request.Key.ContentType );
                Assert.Equal( "a=1", request.Value );
                Assert.Equal( "Basic " + Convert.ToBase64String( Encoding.ASCII.GetBytes( "user:pass" ) ), request.Key.Headers["Authorization"] );
            }
        }
    }
}

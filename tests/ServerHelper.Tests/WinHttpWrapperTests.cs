using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ServerHelper;
using ServerHelper.Def;
using ServerHelper.Enum;
using Xunit;

// LDServerApi and WinHttpWrapper keep the host, session and proxy in statics: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServerHelper.Tests
{
    /// <summary>
    /// WinHttpWrapper and LDServerApi against a one-shot HTTP endpoint the test opens on 127.0.0.2, port 80
    /// unless it names another (127.0.0.1:80 is the cloud-server stand-in's; nothing listens on 127.0.0.3).
    /// </summary>
    public class WinHttpWrapperTests : IDisposable
    {
        /// <summary>
        /// Head without Content-Length or a blank line: Serve appends both, so every reply is
        /// terminated the same way.
        /// </summary>
        const string Json = "HTTP/1.1 200 OK\r\nContent-Type: application/json\r\n";

        /// <summary>Accepts one connection, answers with head + body and returns the raw request.</summary>
        static Task<string> Serve(string head, string body, int port = 80)
        {
            var listener = new TcpListener(IPAddress.Parse("127.0.0.2"), port);
            // Started on the caller's thread, not inside Task.Run, so a request sent right after
            // Serve returns finds a listener instead of a refused connection.
            listener.Start();
            return Task.Run(() =>
            {
                try
                {
                    var accept = listener.AcceptTcpClientAsync();
                    // Without a request the task faults after 20 s, and the finally still frees
                    // the port.
                    if (!accept.Wait(20000)) throw new TimeoutException("no request arrived");
                    using (var client = accept.Result)
                    using (var stream = client.GetStream())
                    {
                        var data = new MemoryStream();
                        var buf = new byte[65536];
                        int end = -1, length = 0;
                        // Reads until the blank line after the headers has arrived and then
                        // Content-Length more bytes; for headers ending at index 100 and
                        // Content-Length 33, end becomes 104 and reading stops once 137 bytes are
                        // buffered. A closed connection ends the loop early.
                        while (end < 0 || data.Length < end + length)
                        {
                            int n = stream.Read(buf, 0, buf.Length);
                            if (n <= 0) break;
                            data.Write(buf, 0, n);
                            // The whole buffer is decoded again on each read, so a blank line
                            // split across two reads is still found.
                            string text = Encoding.UTF8.GetString(data.ToArray());
                            if (end < 0 && (end = text.IndexOf("\r\n\r\n")) >= 0)
                            {
                                end += 4;
                                // Case-insensitive because the wrapper writes the header in lower
                                // case, as the POST assertions show.
                                var m = System.Text.RegularExpressions.Regex.Match(text.Substring(0, end), @"(?i)content-length: *(\d+)");
                                length = m.Success ? int.Parse(m.Groups[1].Value) : 0;
                            }
                        }
                        byte[] content = Encoding.UTF8.GetBytes(body);
                        // Length is the UTF-8 byte count, not the character count: the Chinese
                        // text in the first test takes 3 bytes per character. Connection: close
                        // tells the client the response ends with this body.
                        byte[] reply = Encoding.UTF8.GetBytes(head + "Content-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(reply, 0, reply.Length);
                        stream.Write(content, 0, content.Length);
                        // Returned as text so the tests can match request lines and headers as
                        // substrings.
                        return Encoding.UTF8.GetString(data.ToArray());
                    }
                }
                finally { listener.Stop(); }
            });
        }

        static string Received(Task<string> server)
        {
            // Waits longer than the 20 s accept timeout, so a request that never arrives surfaces
            // as the server's TimeoutException through Result rather than as this assertion.
            Assert.True(server.Wait(30000), "the endpoint got no request");
            return server.Result;
        }

        public WinHttpWrapperTests()
        {
            LDServerApi.WEBPROXY = null;
            LDServerApi.HOST = "http://127.0.0.2/";
            WinHttpWrapper.SetProxyType(ProxyType.ptDirect);
            WinHttpWrapper.SetProxyServer("");
        }

        public void Dispose()
        {
            LDServerApi.WEBPROXY = null;
        }

        [Theory]
        [InlineData("GET", "")]
        [InlineData("POST", "user_slug=email:a@b.c&password=p")]
        public void SendsRequestAndReadsResponse(string verb, string post)
        {
            // Set-Cookie carries attributes after the value; the final assertion shows
            // GetResponseCookie returns only s1.
            var server = Serve("HTTP/1.1 200 OK\r\nX-Test: yes\r\nSet-Cookie: X-EVRITRA-SESS-ID=s1; Path=/\r\n", "{\"name\":\"你好\"}");
            var request = new WinHttpWrapper("http://127.0.0.2/v2/user/login?x=1", verb);
            request.SetUserAgent("LDClientWin_test");
            request.SetPostStringData(post);
            request.AddRequestHeaders("X-Req", "r1");
            request.AddRequestCookies("language", "cn");
            // Cookies go out in the order added, joined by ';' without a space, as the Cookie
            // assertion expects.
            request.AddRequestCookies("X-EVRITRA-SESS-ID", "old");

            // Synchronous: the response has been read by the time this returns true.
            Assert.True(request.SendHttpRequest());
            string sent = Received(server);

            Assert.StartsWith(verb + " /v2/user/login?x=1 HTTP/1.1\r\n", sent);
            // Header names added through AddRequestHeaders go out in lower case with no space
            // after the colon.
            Assert.Contains("\r\nx-req:r1\r\n", sent);
            Assert.Contains("\r\nCookie: language=cn;X-EVRITRA-SESS-ID=old\r\n", sent);
            Assert.Contains("\r\nUser-Agent: LDClientWin_test\r\n", sent);
            if (verb == "POST")
            {
                Assert.Contains("\r\ncontent-type:application/x-www-form-urlencoded\r\n", sent);
                // post.Length equals its byte count only because the sample body is ASCII.
                Assert.Contains("\r\ncontent-length: " + post.Length + "\r\n", sent);
                Assert.EndsWith("\r\n\r\n" + post, sent);
            }
            else
            {
                Assert.EndsWith("\r\n\r\n", sent);
            }
            Assert.Equal(0u, request.GetLastError());
            Assert.Equal(200u, request.GetStatusCode());
            Assert.Equal("{\"name\":\"你好\"}", request.GetResponseContent());
            // Asked for in lower case while sent as X-Test, so the lookup ignores case.
            Assert.Equal("yes", request.GetResponseHeader("x-test"));
            Assert.Equal("s1", request.GetResponseCookie("X-EVRITRA-SESS-ID"));
        }

        [Fact]
        public void NothingListeningReportsFailure()
        {
            var request = new WinHttpWrapper("http://127.0.0.3/v2/user/info/get", "GET");
            Assert.False(request.SendHttpRequest());
            Assert.NotEqual(0u, request.GetLastError());
            // No response was read, so the status stays 0 while the error code is set.
            Assert.Equal(0u, request.GetStatusCode());
        }

        /// <summary>A port in the URL is the one connected to; a URL that ends at the host asks for "/".</summary>
        [Theory]
        [InlineData("http://127.0.0.2:8081/v2/user/info/get", 8081, "GET /v2/user/info/get HTTP/1.1\r\n")]
        [InlineData("http://127.0.0.2", 80, "GET / HTTP/1.1\r\n")]
        public void UrlPortAndHostOnlyReachTheEndpoint(string url, int port, string requestLine)
        {
            // Port 8081 is used only here, so a listener left waiting after a failure cannot block
            // another test.
            var server = Serve(Json, "{}", port);
            var request = new WinHttpWrapper(url, "GET");
            bool sent = request.SendHttpRequest();

            // The captured request line is checked first, so a wrong host, port or path fails here
            // with the request text.
            Assert.StartsWith(requestLine, Received(server));
            Assert.True(sent);
            Assert.Equal(200u, request.GetStatusCode());
        }

        /// <summary>A POST stopped before its whole body is written is not sent and reports failure.</summary>
        [Fact]
        public void StoppedPostIsNotSentAsComplete()
        {
            // Port 8082 is used only here: with no request the listener stays open until the 20 s
            // accept timeout, beyond the end of this test.
            var server = Serve(Json, "{}", 8082);
            var request = new WinHttpWrapper("http://127.0.0.2:8082/v2/chunked_upload", "POST");
            request.SetPostData(new byte[20000], 20000);
            // Stop is called before sending, so SendHttpRequest must give up on the body.
            request.Stop();

            Assert.False(request.SendHttpRequest());
            // A 1 s wait is enough, as a complete request would be answered at once.
            Assert.False(server.Wait(1000), "a truncated body reached the endpoint");
        }

        /// <summary>
        /// LDServerApi.WEBPROXY, set by the add-in from its proxy settings, decides where requests go:
        /// null = no proxy, no address = the system's (here http_proxy), an address = that proxy with its user.
        /// </summary>
        [Theory]
        [InlineData("none")]
        [InlineData("system")]
        [InlineData("manual")]
        public void WebProxyReachesTheRequests(string mode)
        {
            if (mode != "none")
            {
                LDServerApi.HOST = "http://cloud.invalid/";
                // A WebProxy with no Address means the system proxy, which here comes from
                // http_proxy.
                LDServerApi.WEBPROXY = new WebProxy();
            }
            if (mode == "manual")
            {
                LDServerApi.WEBPROXY.Address = new Uri("http://127.0.0.2:80");
                LDServerApi.WEBPROXY.Credentials = new NetworkCredential("u", "p");
            }
            // Cleared in the other modes so a value left in the environment cannot route the
            // "none" request.
            Environment.SetEnvironmentVariable("http_proxy", mode == "system" ? "http://127.0.0.2" : null);
            try
            {
                var server = Serve(Json, "{}");
                new LDServerApi().SendGetUserInfo(PageCode.Account);
                string sent = Received(server);

                // Through a proxy the request line carries the absolute URL; a direct request
                // carries only the path.
                Assert.StartsWith(mode == "none" ? "GET /v2/user/info/get HTTP/1.1\r\n" : "GET http://cloud.invalid/v2/user/info/get HTTP/1.1\r\n", sent);
                if (mode == "manual")
                {
                    // The credentials are sent as Basic auth, the base64 of "user:password".
                    Assert.Contains("\r\nProxy-Authorization: Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("u:p")) + "\r\n", sent);
                }
            }
            finally { Environment.SetEnvironmentVariable("http_proxy", null); }
        }

        [Fact]
        public void RenameFolderThroughInterfaceKeepsFromAndTo()
        {
            var server = Serve(Json, "{}");
            ILDServerApi api = new LDServerApi();
            api.SendRenameFolder("/old", "self", "/new", PageCode.NewFolderForm);
            string sent = Received(server);

            Assert.StartsWith("POST /v2/fileops/move HTTP/1.1\r\n", sent);
            // Both path types are sent as the single type argument, self.
            Assert.Contains("from_path=/old&to_path=/new&from_path_type=self&to_path_type=self&", sent);
        }

        /// <summary>AutoTransferMail starts uploading on Success: LDServerApi reports an accepted size check as Success.</summary>
        [Theory]
        [InlineData("HTTP/1.1 200 OK\r\n", ErrorCode.Success)]
        [InlineData("HTTP/1.1 403 Forbidden\r\n", ErrorCode.ProtocolError)]
        public void ValidateFileSizeReportsWhatCallersWaitFor(string status, ErrorCode expected)
        {
            var server = Serve(status, "{\"code\":\"quota\",\"message\":\"full\"}");
            var api = new LDServerApi();
            // The completion event fires on another thread; TrySetResult keeps the first result
            // and ignores any later raise.
            var done = new TaskCompletionSource<AsyncEventWithDataArgs<ErrorCode>>();
            api.BeginGetValidateFileSizeCompleteEvent += (s, e) => done.TrySetResult(e);
            // The folder path is appended to the upload path and the size goes in the bytes query
            // parameter, as the next assertion shows.
            api.SendValidateFileSize("/outlookMailBackupFolder", "1024", PageCode.SendCloudAttachment, "mail");
            string sent = Received(server);

            Assert.StartsWith("GET /v2/fileops/auth_upload/databox/outlookMailBackupFolder?bytes=1024 HTTP/1.1\r\n", sent);
            Assert.True(done.Task.Wait(30000));
            // A 200 is reported as Success and a 403 as ProtocolError, whatever JSON error body is
            // returned.
            Assert.Equal(expected, done.Task.Result.Data);
            Assert.Equal(PageCode.SendCloudAttachment, done.Task.Result.UserState);
            // PageCode and the app string passed to SendValidateFileSize come back unchanged in
            // the event arguments.
            Assert.Equal("mail", done.Task.Result.AppData);
        }
    }
}

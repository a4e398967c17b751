/*
 * Runs LDServerApi end to end against the local HTTP server, the same way the add-in calls it.
 * CloudServerFixture runs once per test class: it sets LDServerApi's static HOST, WEBPROXY and
 * CachePath, finds the served www folder by walking up from the test assembly, and logs in;
 * Dispose deletes its temporary folder. Every request goes through Wait, which subscribes to a
 * completion event, sends, and blocks until the first raise. The tests use their own LDServerApi
 * instance, but the static settings are shared. The account test sends no login of its own and
 * relies on the fixture's login.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using ServerHelper;
using ServerHelper.Def;
using ServerHelper.Enum;
using ServerHelper.JsonModel;
using ServerHelper.Structs;
using Xunit;

// LDServerApi end to end against the cloud storage stand-in that .ci/test starts on 127.0.0.1:80
// (stubs/cloudserver, test account from its accounts.json), called as the add-in calls it.
public class CloudServerFixture : IDisposable
{
    public const string User = "test@example.com", Password = "Test1234";
    /// <summary>
    /// Used only for the constructor's login.
    /// </summary>
    public readonly LDServerApi Api = new LDServerApi();
    /// <summary>
    /// Www holds the served files that downloads are compared with; Temp is a folder unique to each
    /// run, named with a GUID.
    /// </summary>
    public readonly string Www, Temp;

    public CloudServerFixture()
    {
        // What ThisAddIn.InitLDServerAPIHostAddress and InitLDServerAPIProxy do with the server
        // address setting and "no proxy".
        LDServerApi.HOST = "http://127.0.0.1/";
        LDServerApi.WEBPROXY = null;
        Temp = Path.Combine(Path.GetTempPath(), "ldserverapi-" + Guid.NewGuid().ToString("N"));
        // The upload cache sits inside Temp, so Dispose removes the cached block files along with
        // it.
        LDServerApi.CachePath = Path.Combine(Temp, "cache");
        var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(CloudServerFixture).Assembly.Location));
        while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "cloudserver", "www"))) dir = dir.Parent;
        Www = Path.Combine(dir.FullName, "stubs", "cloudserver", "www");
        // The login must succeed, or the whole class fails in its fixture.
        Assert.Equal(ErrorCode.Success, Wait(h => Api.BeginGetLoginCompleteEvent += h, () => Api.SendLogin(User, Password, PageCode.Account, "")).Data);
    }

    public void Dispose() { Directory.Delete(Temp, true); }

    public static AsyncEventWithDataArgs<ErrorCode> Wait(Action<EventHandler<AsyncEventWithDataArgs<ErrorCode>>> subscribe, Action send)
    {
        var done = new TaskCompletionSource<AsyncEventWithDataArgs<ErrorCode>>();
        // Handlers are never unsubscribed, so every Wait on the same instance adds another
        // handler; TrySetResult lets later raises reach already-completed sources without
        // throwing.
        subscribe((s, e) => done.TrySetResult(e));
        send();
        // Fails after 60 seconds with no event; otherwise Result is already available and does not
        // block.
        Assert.True(done.Task.Wait(TimeSpan.FromSeconds(60)), "no completion event");
        return done.Task.Result;
    }
}

public class LDServerApiTests : IClassFixture<CloudServerFixture>
{
    readonly CloudServerFixture f;
    readonly LDServerApi api = new LDServerApi();
    static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

    public LDServerApiTests(CloudServerFixture fixture) { f = fixture; }

    [Theory]
    [InlineData(CloudServerFixture.Password, ErrorCode.Success, "test@example.com")]
    [InlineData("wrong", ErrorCode.LoginFail, "密码错误")]
    [InlineData(CloudServerFixture.Password + "&5678", ErrorCode.LoginFail, "密码错误")]
    public void Login_ChecksThePassword(string password, ErrorCode expected, string inReply)
    {
        var e = CloudServerFixture.Wait(h => api.BeginGetLoginCompleteEvent += h, () => api.SendLogin(CloudServerFixture.User, password, PageCode.Account, ""));
        Assert.Equal(expected, e.Data);
        // The page code given to SendLogin comes back unchanged as UserState.
        Assert.Equal(PageCode.Account, e.UserState);
        Assert.Contains(inReply, (string)e.AppData);
    }

    [Fact]
    public void AccountAndUserInfo_ComeFromTheSession()
    {
        var account = CloudServerFixture.Wait(h => api.BeginGetAccountInfoCompleteEvent += h, () => api.SendGetAccountInfo(PageCode.Account));
        Assert.Equal(ErrorCode.Success, account.Data);
        Assert.Equal("Example Trading Co.", Json.Deserialize<Dictionary<string, object>>((string)account.AppData)["company"]);
        var user = CloudServerFixture.Wait(h => api.BeginGetUserInfoCompleteEvent += h, () => api.SendGetUserInfo(PageCode.Account));
        var info = Json.Deserialize<Dictionary<string, object>>((string)user.AppData);
        Assert.Equal(CloudServerFixture.User, info["email"]);
        // 64 × 1024 × 1024 = 67108864, which JavaScriptSerializer returns as an int, so it
        // compares equal to the int expression.
        Assert.Equal(64 * 1024 * 1024, info["quota"]);
    }

    [Theory]
    [InlineData("1024", ErrorCode.Success)]
    [InlineData("1099511627776", ErrorCode.ProtocolError)]
    public void ValidateFileSize_RefusesPastTheQuota(string size, ErrorCode expected)
    {
        var token = new object();
        var e = CloudServerFixture.Wait(h => api.BeginGetValidateFileSizeCompleteEvent += h, () => api.SendValidateFileSize("/outlook_CloudAttachments", size, PageCode.SendCloudAttachment, token));
        Assert.Equal(expected, e.Data);
        // The caller's token comes back as AppData, and on refusal Param[0] carries the reply
        // text.
        Assert.Same(token, e.AppData);
        if (expected != ErrorCode.Success) Assert.Contains("quota_exceeded", (string)e.Param[0]);
    }

    [Fact]
    public void SendOneUpLoad_OfTwoBlocks_EndsWithALinkToTheSameBytes()
    {
        // BlockLength + 12345 bytes gives one full block and one block of 12345 bytes; seed 4
        // makes the bytes identical in both rounds.
        var bytes = new byte[LDServerApi.BlockLength + 12345];
        new Random(4).NextBytes(bytes);
        // The second upload finds both blocks on the server already and sends none.
        for (int i = 0; i < 2; i++)
        {
            SucessParam done = null;
            bool failed = false;
            var mail = new object();
            var e = CloudServerFixture.Wait(h => api.BeginGetOneUploadCompleteEvent += h, () => api.SendOneUpLoad(
                "report.bin", "report 季度.bin", new object(), bytes.Length,
                p => { File.WriteAllBytes(((SaveParam)p).AttachmentCachePath, bytes); return true; },
                p => failed = true, p => done = (SucessParam)p, null, mail,
                "/outlook_CloudAttachments/" + Guid.NewGuid().ToString("N"), PageCode.SendCloudAttachment, DateTime.MaxValue, "default", "r", false));
            Assert.Equal(ErrorCode.Success, e.Data);
            Assert.False(failed);
            // AppData[0] returns the mail object passed in, so callers can match a completion to
            // its mail.
            Assert.Same(mail, ((object[])e.AppData)[0]);
            Assert.Equal(bytes, new WebClient().DownloadData(done.DownLoadLink));
        }
    }

    [Fact]
    public void SendOneUpLoad_WhenTheCommitIsRefused_Fails()
    {
        // A folder of the file's name makes the server refuse the commit (auto-backup: no link).
        string folder = "/backup-" + Guid.NewGuid().ToString("N");
        // Creating folder/a.txt as a folder first means the later commit of a.txt into the same
        // folder is refused.
        CloudServerFixture.Wait(h => api.BeginGetCreateFolderCompleteEvent += h, () => api.SendCreateFolder(folder + "/a.txt", "default", PageCode.AutoTransferMail));
        bool failed = false, succeeded = false;
        var e = CloudServerFixture.Wait(h => api.BeginGetOneUploadCompleteEvent += h, () => api.SendOneUpLoad(
            "a.txt", "a.txt", new object(), 3, p => { File.WriteAllBytes(((SaveParam)p).AttachmentCachePath, new byte[] { 1, 2, 3 }); return true; },
            p => failed = true, p => succeeded = true, null, new object(), folder, PageCode.AutoTransferMail, DateTime.MaxValue, "default", "r", false, false));
        Assert.Equal(ErrorCode.FAIL, e.Data);
        Assert.True(failed && !succeeded);
    }

    /// <summary>SendOneUploadThread as its caller uses it: the file cut into block files under CachePath, saveAction writing block i.</summary>
    AsyncEventWithDataArgs<ErrorCode> UploadInBlocks(string folder, string name, byte[][] blocks, bool writeBlocks, Action<ParamBase> fail, Action<ParamBase> done)
    {
        // HOST_CONTENT is static, so this also changes it for later tests.
        LDServerApi.HOST_CONTENT = LDServerApi.HOST; // the stand-in is its own content host
        string id = Guid.NewGuid().ToString("N");
        // Block files are named id.0, id.1 and so on by index; the size is summed as long, and the
        // save callback writes block BlockIndex only when writeBlocks is set.
        return CloudServerFixture.Wait(h => api.BeginGetOneUploadThreadCompleteEvent += h, () => api.SendOneUploadThread(
            null, id, Enumerable.Range(0, blocks.Length).ToDictionary(i => i, i => id + "." + i), name, new object(), blocks.Sum(b => (long)b.Length),
            p => { var s = (SaveThreadParam)p; if (writeBlocks) File.WriteAllBytes(s.BlockAttachmentCachePath, blocks[s.BlockIndex]); return true; },
            fail, done, null, new object(), folder, PageCode.SendCloudAttachment, DateTime.MaxValue, "default", "r", false));
    }

    [Fact]
    public void SendOneUploadThread_OfMoreBlocksThanThreads_EndsWithALinkToTheSameBytes()
    {
        // Seven blocks of 1000 to 1006 bytes, each seeded by its index, so every block differs and
        // the concatenation order is checked by the download.
        var blocks = Enumerable.Range(0, 7).Select(i => { var b = new byte[1000 + i]; new Random(i).NextBytes(b); return b; }).ToArray();
        SucessParam done = null;
        bool failed = false;
        var e = UploadInBlocks("/blocks-" + Guid.NewGuid().ToString("N"), "report.bin", blocks, true, p => failed = true, p => done = (SucessParam)p);
        Assert.Equal(ErrorCode.Success, e.Data);
        Assert.False(failed);
        Assert.Equal(blocks.SelectMany(b => b).ToArray(), new WebClient().DownloadData(done.DownLoadLink));
    }

    [Theory]
    [InlineData(false, false)] // saveAction wrote no block file
    [InlineData(true, true)]   // a folder of the file's name makes the server refuse the commit
    public void SendOneUploadThread_Fails(bool writeBlocks, bool nameTaken)
    {
        string folder = "/blocks-" + Guid.NewGuid().ToString("N");
        if (nameTaken)
            CloudServerFixture.Wait(h => api.BeginGetCreateFolderCompleteEvent += h, () => api.SendCreateFolder(folder + "/a.txt", "default", PageCode.NewFolderForm));
        bool failed = false, succeeded = false;
        var e = UploadInBlocks(folder, "a.txt", new[] { new byte[] { 1, 2, 3 } }, writeBlocks, p => failed = true, p => succeeded = true);
        Assert.Equal(ErrorCode.FAIL, e.Data);
        // On failure AppData[1] carries the state text "FALL".
        Assert.Equal("FALL", ((object[])e.AppData)[1]);
        Assert.True(failed && !succeeded);
    }

    [Fact]
    public void UploadFileHashCode_WhenTheServerRefusesTheBlock_Fails()
    {
        // A block sent again after it was stored: its upload id is spent and the server refuses it.
        var block = Guid.NewGuid().ToByteArray();
        // Needed_block is the lowercase hex SHA-256 of the block, 64 characters.
        var upload = new UploadFileJson { Needed_block = string.Concat(new System.Security.Cryptography.SHA256Managed().ComputeHash(block).Select(b => b.ToString("x2"))), AttachmentSize = block.Length };
        var error = ErrorCode.Success;
        api.GetFileHashCode(upload, ref error);
        Assert.Equal(States.NOEXIST, upload.CurrentStates);
        api.UploadFileHashCode(upload, block, "a.bin", new object(), new object(), ref error);
        Assert.Equal(States.SUCESS, upload.CurrentStates);
        api.UploadFileHashCode(upload, block, "a.bin", new object(), new object(), ref error);
        Assert.Equal(States.FALL, upload.CurrentStates);
    }

    [Fact]
    public void SendGetShareInfo_WhenTheServerIsNotReached_Fails()
    {
        string host = LDServerApi.HOST;
        // HOST is static and shared, so it is restored in finally even when an assertion fails.
        LDServerApi.HOST = "http://127.0.0.3/"; // nothing listens there
        try
        {
            var e = CloudServerFixture.Wait(h => api.BeginGetShareLinkCompleteEvent += h, () => api.SendGetShareInfo("", "/a.txt", "", false, PageCode.SendCloudAttachment, DateTime.MaxValue, "default", "r", false, "sender"));
            Assert.Equal(ErrorCode.FAIL, e.Data);
            // The last argument ("sender") comes back as AppData[2] even on failure.
            Assert.Equal("sender", ((object[])e.AppData)[2]);
        }
        finally { LDServerApi.HOST = host; }
    }

    [Fact]
    public void Folder_IsCreatedRenamedAndDeleted()
    {
        string name = "/folder-" + Guid.NewGuid().ToString("N"), renamed = name + " 改名";
        // Lists the root folder: AppData[0] is the JSON reply, whose content array holds entries
        // with a path, and AppData[1] returns the token.
        Func<string[]> list = () =>
        {
            var e = CloudServerFixture.Wait(h => api.BeginGetTreeInfoCompleteEvent += h, () => api.SendGetTreeInfo("token", "/", "", PageCode.NewFolderForm, "default"));
            Assert.Equal("token", ((object[])e.AppData)[1]);
            var content = (System.Collections.ArrayList)Json.Deserialize<Dictionary<string, object>>((string)((object[])e.AppData)[0])["content"];
            return content.Cast<Dictionary<string, object>>().Select(c => (string)c["path"]).ToArray();
        };
        Assert.Equal(ErrorCode.Success, CloudServerFixture.Wait(h => api.BeginGetCreateFolderCompleteEvent += h, () => api.SendCreateFolder(name, "default", PageCode.NewFolderForm)).Data);
        Assert.Contains(name, list());
        Assert.Equal(ErrorCode.Success, CloudServerFixture.Wait(h => api.BeginGetRenameFloderCompleteEvent += h, () => api.SendRenameFolder(name, "default", renamed, PageCode.NewFolderForm)).Data);
        // Only the renamed path may still start with the original name, which shows the old folder
        // is gone rather than copied.
        Assert.Equal(new[] { renamed }, list().Where(p => p.StartsWith(name)).ToArray());
        Assert.Equal(ErrorCode.Success, CloudServerFixture.Wait(h => api.BeginGetDeleteFolderCompleteEvent += h, () => api.SendDeleteFolder(renamed, "default", PageCode.NewFolderForm)).Data);
        Assert.DoesNotContain(renamed, list());
    }

    [Fact]
    public void SendGetVersion_ReadsTheVersionFile()
    {
        var e = CloudServerFixture.Wait(h => api.BeginGetVersionCompleteEvent += h, () => api.SendGetVersion(LDServerApi.HOST.Remove(LDServerApi.HOST.Length - 1) + "/update/Version.json", PageCode.UpdataVersion));
        Assert.Equal(ErrorCode.Success, e.Data);
        Assert.Equal(File.ReadAllText(Path.Combine(f.Www, "update", "Version.json")), e.AppData);
    }

    [Fact]
    public void SendGetUpdataDll_SavesTheFilesItIsGiven()
    {
        var target = Directory.CreateDirectory(Path.Combine(f.Temp, "app")).FullName;
        var names = new[] { "Version.json", "UpdateNotes.txt" };
        var saved = new List<string>();
        var e = CloudServerFixture.Wait(h => api.BeginGetUpdataDllCompleteEvent += h, () => api.SendGetUpdataDll(
            names.Select(n => LDServerApi.HOST + "update/" + n).ToList(), p => saved.Add(p.AttachmentDisplayName), PageCode.UpdataExe, target));
        Assert.Equal(ErrorCode.Success, e.Data);
        Assert.Equal(names, saved);
        foreach (var n in names)
            Assert.Equal(File.ReadAllBytes(Path.Combine(f.Www, "update", n)), File.ReadAllBytes(Path.Combine(target, n)));
    }
}

// Stand-in for Outlook as the add-in's host program: creates the Outlook Application stand-in, starts GarleTix.ThisAddIn as the VSTO runtime does, and runs typed commands as a user's actions in Outlook.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Forms = System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    internal static class Program
    {
        private const string Usage = "commands: send <to> <subject> <html> [files...] | deliver <from> <subject> <html> [files...] | list <Inbox|Drafts|Outbox|Sent|Deleted> | open <folder> <n> | ribbon | press <button> | windows | dialog <OK|Cancel|Yes|No|...> | wait <seconds> | quit";
        private static Outlook.ApplicationClass app;
        private static IEntryPoint addIn;
        private static Forms.WindowsFormsSynchronizationContext ui;
        private static bool quitting;

        [STAThread]
        private static void Main(string[] args)
        {
            string store = Path.Combine(Path.GetTempPath(), "outlook-host-store"), version = "14.0.0.0";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--store") { store = args[i + 1]; }
                if (args[i] == "--version") { version = args[i + 1]; }
            }
            ui = new Forms.WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(ui);
            Forms.Application.ThreadException += (s, e) => Console.WriteLine("error: " + e.Exception);
            app = new Outlook.ApplicationClass(store, version);
            addIn = new GarleTix.ThisAddIn();
            ui.Post(_ =>
            {
                addIn.Initialize(new HostContext());
                addIn.InitializeDataBindings();
                addIn.FinishInitialization();
                // MAPILogonComplete is raised straight after startup here, with no profile or
                // logon step as Outlook has.
                app.RaiseMAPILogonComplete();
                Console.WriteLine("ready (store " + app.StorePath + ")");
            }, null);
            new Thread(ReadCommands) { IsBackground = true }.Start();
            Forms.Application.Run();
        }

        /// <summary>Hands the add-in Outlook's Application, as the VSTO runtime does.</summary>
        private sealed class HostContext : IServiceProvider, IHostItemProvider
        {
            public object GetService(Type serviceType) { return serviceType == typeof(IHostItemProvider) ? this : null; }
            public object GetHostObject(Type primaryType, string primaryCookie) { return app; }
        }

        private sealed class Ribbons : RibbonReadOnlyCollection
        {
        }

        /// <summary>Each command runs on the UI thread; one that opens a dialog goes on in it while the next line is read.</summary>
        private static void ReadCommands()
        {
            Console.WriteLine(Usage);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                List<string> a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
                    .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
                if (a.Count == 0) { continue; }
                if (a[0] == "wait") { Thread.Sleep((int)(double.Parse(a[1]) * 1000)); continue; }
                var done = new ManualResetEvent(false);
                ui.Post(_ =>
                {
                    try { Run(a); }
                    catch (Exception ex) { Console.WriteLine("error: " + ex.Message); }
                    finally { done.Set(); }
                }, null);
                done.WaitOne(3000);
            }
            ui.Post(_ => Run(new List<string> { "quit" }), null);
        }

        private static void Run(List<string> a)
        {
            switch (a[0])
            {
                case "send":
                    var mail = (Outlook.MailItem)app.CreateItem(Outlook.OlItemType.olMailItem);
                    mail.Display(false);
                    mail.To = a[1];
                    mail.Subject = a[2];
                    mail.HTMLBody = mail.HTMLBody.Insert(mail.HTMLBody.LastIndexOf("</body>"), a[3]);
                    foreach (string file in a.Skip(4)) { mail.Attachments.Add(Path.GetFullPath(file)); }
                    mail.Send();
                    Console.WriteLine(mail.Parent == Folder("Sent") ? "sent" : "send held by the add-in");
                    break;
                case "deliver":
                    var received = new Outlook.MailItemClass(app, a[1], "me", a[2], "<html><body>" + a[3] + "</body></html>");
                    foreach (string file in a.Skip(4)) { received.Attachments.Add(Path.GetFullPath(file)); }
                    app.Deliver(received);
                    Console.WriteLine("delivered to Inbox: " + received.EntryID);
                    break;
                case "list":
                    int n = 0;
                    foreach (Outlook._MailItem m in Folder(a[1]).Items)
                    {
                        Console.WriteLine("[" + ++n + "] " + m.Subject + " | to: " + m.To + " | from: " + m.SenderEmailAddress + " | received: " + m.ReceivedTime);
                        foreach (Outlook.Attachment att in m.Attachments) { Console.WriteLine("    attachment: " + att.DisplayName + " (" + att.Size + " bytes)"); }
                        Console.WriteLine("    body: " + m.HTMLBody);
                    }
                    Console.WriteLine(n + " mail(s) in " + a[1]);
                    break;
                case "open":
                    ((Outlook._MailItem)Folder(a[1]).Items[int.Parse(a[2])]).Display(false);
                    break;
                case "ribbon":
                    foreach (var b in Buttons()) { Console.WriteLine(b.Key + " \"" + b.Value.Label + "\" " + (b.Value.Enabled ? "enabled" : "disabled")); }
                    foreach (Office.CommandBar bar in app.ActiveExplorer().CommandBars)
                    {
                        foreach (Office.CommandBarControl c in bar.Controls) { Console.WriteLine("commandbar/" + c.Caption + " " + (c.Enabled ? "enabled" : "disabled")); }
                    }
                    break;
                case "press":
                    Press(a[1]);
                    break;
                case "windows":
                    foreach (Forms.Form f in Forms.Application.OpenForms) { Console.WriteLine((f.Modal ? "dialog: " : "window: ") + f.Text + (f.Visible ? "" : " (hidden)")); }
                    break;
                case "dialog":
                    Forms.Form top = Forms.Application.OpenForms.Cast<Forms.Form>().LastOrDefault(f => f.Modal);
                    if (top == null) { Console.WriteLine("no dialog is open"); break; }
                    Console.WriteLine("answered \"" + top.Text + "\": " + a[1]);
                    top.DialogResult = (Forms.DialogResult)Enum.Parse(typeof(Forms.DialogResult), a[1], true);
                    break;
                case "quit":
                    if (quitting) { break; }
                    quitting = true;
                    app.Quit();
                    addIn.OnShutdown();
                    Console.WriteLine("bye");
                    Environment.Exit(0);
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }

        private static Outlook.Folder Folder(string name)
        {
            var ids = new Dictionary<string, Outlook.OlDefaultFolders>(StringComparer.OrdinalIgnoreCase)
            {
                { "Inbox", Outlook.OlDefaultFolders.olFolderInbox }, { "Drafts", Outlook.OlDefaultFolders.olFolderDrafts },
                { "Outbox", Outlook.OlDefaultFolders.olFolderOutbox }, { "Sent", Outlook.OlDefaultFolders.olFolderSentMail },
                { "Deleted", Outlook.OlDefaultFolders.olFolderDeletedItems },
            };
            return (Outlook.Folder)app.Session.GetDefaultFolder(ids[name]);
        }

        /// <summary>Every ribbon button of the add-in as "Ribbon/ButtonName".</summary>
        private static IEnumerable<KeyValuePair<string, RibbonButton>> Buttons()
        {
            return from r in new Ribbons() from t in r.Tabs from g in t.Groups from b in g.Items.OfType<RibbonButton>()
                   select new KeyValuePair<string, RibbonButton>(r.GetType().Name + "/" + b.Name, b);
        }

        /// <summary>A click on a ribbon button (by name, Ribbon/name or label) or on an Outlook 2007 command-bar button (commandbar/caption).</summary>
        private static void Press(string name)
        {
            foreach (Office.CommandBar bar in app.ActiveExplorer().CommandBars)
            {
                foreach (Office.CommandBarControl c in bar.Controls)
                {
                    if ("commandbar/" + c.Caption != name) { continue; }
                    if (c.Enabled) { c.Execute(); } else { Console.WriteLine(name + " is disabled"); }
                    return;
                }
            }
            foreach (var b in Buttons().Where(x => x.Key == name || x.Key.EndsWith("/" + name) || x.Value.Label == name).Take(1))
            {
                if (b.Value.Enabled && b.Value.Visible) { Console.WriteLine("pressed " + b.Key); b.Value.PerformClick(); } else { Console.WriteLine(b.Key + " is disabled"); }
                return;
            }
            Console.WriteLine("no button " + name);
        }
    }
}

// Stand-in for Outlook itself: Application, NameSpace, folders, mail items, attachments and inspector windows over a plain mail store kept in a folder (store.xml plus the attachment files).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Forms = System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook's Application. Its object model is single-threaded: whatever changes the store or an item
    /// runs on the thread that created the Application (the host's UI thread), as Outlook marshals calls made
    /// from other threads; the store is locked for reads from any thread.
    /// </summary>
    public class ApplicationClass : Application
    {
        internal readonly object Sync = new object();
        // store.xml is written and read whole under this lock: a new Application on the same folder does not read it half written
        private static readonly object StoreFile = new object();
        public readonly string StorePath;
        private readonly SynchronizationContext ui;
        private readonly int uiThread;
        private readonly NameSpace session;
        private readonly Inspectors inspectors = new Inspectors();
        private readonly Explorer explorer = new Explorer();

        public ApplicationClass(string storePath, string version)
        {
            StorePath = Path.GetFullPath(storePath);
            Directory.CreateDirectory(StorePath);
            Version = version;
            ui = SynchronizationContext.Current as Forms.WindowsFormsSynchronizationContext;
            uiThread = Thread.CurrentThread.ManagedThreadId;
            session = new NameSpace(this);
            Load();
        }

        public NameSpace Session { get { return session; } }
        public string Version { get; private set; }
        /// <summary>
        /// The version is whatever string the constructor was given, not one read from an installed
        /// Outlook.
        /// </summary>
        public Inspectors Inspectors { get { return inspectors; } }
        public Explorer ActiveExplorer() { return explorer; }

        public object CreateItem(OlItemType ItemType)
        {
            // ItemType is ignored and every call creates a new mail item, whereas Outlook creates
            // an item of the requested type.
            return OnUi(() => new MailItemClass(this));
        }

        public event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        public event ApplicationEvents_11_NewMailExEventHandler NewMailEx;
        public event ApplicationEvents_11_MAPILogonCompleteEventHandler MAPILogonComplete;
        private event ApplicationEvents_11_QuitEventHandler quit;
        event ApplicationEvents_11_QuitEventHandler ApplicationEvents_11_Event.Quit { add { quit += value; } remove { quit -= value; } }

        /// <summary>Outlook closes: raises Quit and keeps the store.</summary>
        public void Quit()
        {
            OnUi(() => { quit?.Invoke(); Persist(); });
        }

        public void RaiseMAPILogonComplete()
        {
            OnUi(() => MAPILogonComplete?.Invoke());
        }

        /// <summary>A mail arrives: it goes into the Inbox and NewMailEx gets its EntryID.</summary>
        public void Deliver(MailItemClass mail)
        {
            OnUi(() =>
            {
                mail.ReceivedTime = Now();
                session.Inbox.Put(mail);
                mail.Saved = true;
                Persist();
                NewMailEx?.Invoke(mail.EntryID);
            });
        }

        internal bool RaiseItemSend(object item)
        {
            bool cancel = false;
            ItemSend?.Invoke(item, ref cancel);
            return cancel;
        }

        internal void RaiseNewInspector(Inspector inspector)
        {
            inspectors.Raise(inspector);
        }

        internal void OnUi(Action action)
        {
            OnUi<object>(() => { action(); return null; });
        }

        internal T OnUi<T>(Func<T> func)
        {
            if (ui == null || Thread.CurrentThread.ManagedThreadId == uiThread)
            {
                return func();
            }
            T result = default(T);
            Exception error = null;
            ui.Send(_ => { try { result = func(); } catch (Exception ex) { error = ex; } }, null);
            if (error != null) { throw error; }
            return result;
        }

        internal static DateTime Now()
        {
            DateTime now = DateTime.Now;
            return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
        }

        internal void Persist()
        {
            lock (Sync)
            {
                var root = new XElement("store");
                foreach (Folder folder in session.AllFolders)
                {
                    foreach (MailItemClass m in folder.Mails)
                    {
                        root.Add(new XElement("mail",
                            new XAttribute("folder", folder.Name), new XAttribute("id", m.EntryID),
                            Attr("to", m.To), Attr("subject", m.Subject), Attr("sender", m.SenderEmailAddress),
                            new XAttribute("created", m.CreationTime.Ticks), new XAttribute("received", m.ReceivedTime.Ticks),
                            new XElement("html", m.HTMLBody ?? ""),
                            m.Attachments.List.Select(a => new XElement("attachment", new XAttribute("path", a.StoredPath),
                                new XAttribute("name", a.DisplayName), new XAttribute("position", a.Position), new XAttribute("type", (int)a.Type)))));
                    }
                }
                lock (StoreFile) { root.Save(Path.Combine(StorePath, "store.xml")); }
            }
        }

        private static XAttribute Attr(string name, string value)
        {
            return value == null ? null : new XAttribute(name, value);
        }

        private void Load()
        {
            string file = Path.Combine(StorePath, "store.xml");
            if (!File.Exists(file)) { return; }
            XElement store;
            lock (StoreFile) { store = XElement.Load(file); }
            foreach (XElement e in store.Elements("mail"))
            {
                var m = new MailItemClass(this, (string)e.Attribute("id"), new DateTime((long)e.Attribute("created")));
                m.SetFields((string)e.Attribute("to"), (string)e.Attribute("subject"), (string)e.Element("html"));
                m.SenderEmailAddress = (string)e.Attribute("sender");
                m.ReceivedTime = new DateTime((long)e.Attribute("received"));
                foreach (XElement a in e.Elements("attachment"))
                {
                    m.Attachments.List.Add(new Attachment(m.Attachments, (string)a.Attribute("path"), (string)a.Attribute("name"),
                        (int)a.Attribute("position"), (OlAttachmentType)(int)a.Attribute("type")));
                }
                session.AllFolders.First(f => f.Name == (string)e.Attribute("folder")).Put(m);
                m.Saved = true;
            }
        }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, Folder> defaults = new Dictionary<OlDefaultFolders, Folder>();
        internal readonly List<Folder> AllFolders = new List<Folder>();

        internal NameSpace(ApplicationClass app)
        {
            Add(app, OlDefaultFolders.olFolderInbox, "Inbox");
            Add(app, OlDefaultFolders.olFolderDrafts, "Drafts");
            Add(app, OlDefaultFolders.olFolderOutbox, "Outbox");
            Add(app, OlDefaultFolders.olFolderSentMail, "Sent");
            Add(app, OlDefaultFolders.olFolderDeletedItems, "Deleted");
        }

        private void Add(ApplicationClass app, OlDefaultFolders id, string name)
        {
            // The folder EntryID is built from the folder type number padded with zeros, unlike
            // the store-assigned EntryIDs of Outlook.
            var folder = new Folder(app, name, ((int)id).ToString("X8") + "0000000000000000000000000000");
            defaults[id] = folder;
            AllFolders.Add(folder);
        }

        internal Folder Inbox { get { return defaults[OlDefaultFolders.olFolderInbox]; } }
        internal Folder Drafts { get { return defaults[OlDefaultFolders.olFolderDrafts]; } }
        internal Folder Sent { get { return defaults[OlDefaultFolders.olFolderSentMail]; } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            // Only the five folders added in the constructor exist, so any other folder type
            // throws KeyNotFoundException, while Outlook also returns folders such as Calendar or
            // Contacts.
            return defaults[FolderType];
        }

        public object GetItemFromID(string EntryIDItem, object EntryIDStore)
        {
            // EntryIDStore is ignored and every folder of the single store is searched.
            foreach (Folder folder in AllFolders)
            {
                MailItemClass m = folder.Mails.FirstOrDefault(x => x.EntryID == EntryIDItem);
                if (m != null) { return m; }
            }
            throw new System.Runtime.InteropServices.COMException("The item could not be found: " + EntryIDItem);
        }
    }

    public class Folder : MAPIFolder
    {
        private readonly ApplicationClass app;
        private readonly List<MailItemClass> mails = new List<MailItemClass>();

        internal Folder(ApplicationClass app, string name, string entryId)
        {
            this.app = app;
            Name = name;
            EntryID = entryId;
        }

        public string Name { get; private set; }
        public string EntryID { get; private set; }
        /// <summary>
        /// Always an empty collection because no folder here has subfolders; Outlook returns the
        /// folder's actual subfolders.
        /// </summary>
        public Folders Folders { get { return new Folders(new List<Folder>()); } }
        public Items Items { get { return new Items(Mails); } }

        internal List<MailItemClass> Mails { get { lock (app.Sync) { return mails.ToList(); } } }

        internal void Put(MailItemClass mail)
        {
            lock (app.Sync)
            {
                if (mail.Folder != null) { mail.Folder.mails.Remove(mail); }
                mails.Add(mail);
                mail.Folder = this;
            }
        }
    }

    public class Folders : IEnumerable
    {
        private readonly List<Folder> folders;
        internal Folders(List<Folder> folders) { this.folders = folders; }
        public int Count { get { return folders.Count; } }
        public MAPIFolder this[int index] { get { return folders[index - 1]; } }
        public IEnumerator GetEnumerator() { return folders.GetEnumerator(); }
    }

    /// <summary>The mails of a folder as they were when read (1-based, like Outlook's collections).</summary>
    public class Items : IEnumerable
    {
        private readonly List<MailItemClass> items;
        internal Items(List<MailItemClass> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class MailItemClass : MailItem
    {
        internal const string NewMailHtml = "<html><head><meta http-equiv=Content-Type content=\"text/html; charset=utf-8\"></head><body lang=ZH-CN link=blue vlink=purple><div class=WordSection1><p class=MsoNormal><span lang=EN-US><o:p>&nbsp;</o:p></span></p></div></body></html>";
        internal readonly ApplicationClass App;
        internal Folder Folder;
        private string to, subject, html;
        private Inspector inspector;

        internal MailItemClass(ApplicationClass app) : this(app, Guid.NewGuid().ToString("N").ToUpperInvariant(), ApplicationClass.Now())
        {
            html = NewMailHtml;
            ReceivedTime = new DateTime(4501, 1, 1);
        }

        internal MailItemClass(ApplicationClass app, string entryId, DateTime created)
        {
            App = app;
            EntryID = entryId;
            CreationTime = created;
            Attachments = new Attachments(this);
        }

        /// <summary>A new mail as a sender wrote it, for <see cref="ApplicationClass.Deliver"/>.</summary>
        public MailItemClass(ApplicationClass app, string sender, string to, string subject, string html) : this(app)
        {
            SenderEmailAddress = sender;
            SetFields(to, subject, html);
        }

        internal void SetFields(string to, string subject, string html)
        {
            this.to = to;
            this.subject = subject;
            this.html = html;
        }

        public string EntryID { get; private set; }
        public object Parent { get { return Folder; } }
        public string SenderEmailAddress { get; internal set; }
        public DateTime ReceivedTime { get; internal set; }
        public DateTime CreationTime { get; private set; }
        public bool Saved { get; internal set; }
        public Attachments Attachments { get; private set; }

        public string To { get { return to; } set { Change("To", () => to = value); } }
        public string Subject { get { return subject; } set { Change("Subject", () => subject = value); } }
        public string HTMLBody { get { return html; } set { Change("HTMLBody", () => html = value); } }

        public string Body
        {
            get
            {
                string text = html == null ? null : Regex.Replace(Regex.Replace(html, @"<head.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", "");
                return text == null ? null : WebUtility.HtmlDecode(text);
            }
            set { HTMLBody = "<html><body>" + WebUtility.HtmlEncode(value ?? "").Replace("\n", "<br>") + "</body></html>"; }
        }

        internal void Change(string name, Action set)
        {
            App.OnUi(() =>
            {
                lock (App.Sync) { set(); Saved = false; }
                PropertyChange?.Invoke(name);
                if (inspector != null) { inspector.Refresh(); }
            });
        }

        public Inspector GetInspector
        {
            get { return App.OnUi(() => inspector ?? (inspector = new Inspector(this))); }
        }

        internal void InspectorClosed()
        {
            inspector = null;
            Unload?.Invoke();
        }

        /// <summary>Raises ItemSend; unless the add-in cancels, the mail goes out and is filed in Sent.</summary>
        public void Send()
        {
            App.OnUi(() =>
            {
                if (App.RaiseItemSend(this)) { return; }
                ReceivedTime = ApplicationClass.Now();
                // The mail is filed straight into Sent and the object stays usable afterwards;
                // Outlook first places it in the Outbox, and the item can no longer be used once
                // it has been sent.
                App.Session.Sent.Put(this);
                Saved = true;
                if (inspector != null) { inspector.Close(OlInspectorClose.olDiscard); }
                App.Persist();
            });
        }

        /// <summary>Raises Write; a mail that is in no folder yet is saved into Drafts.</summary>
        public void Save()
        {
            App.OnUi(() =>
            {
                bool cancel = false;
                Write?.Invoke(ref cancel);
                if (cancel) { return; }
                if (Folder == null) { App.Session.Drafts.Put(this); }
                Saved = true;
                App.Persist();
            });
        }

        /// <summary>Opens the mail in its inspector window: NewInspector, then BeforeRead, Read and Open (which may cancel).</summary>
        public void Display(object Modal)
        {
            App.OnUi(() =>
            {
                Inspector insp = GetInspector;
                App.RaiseNewInspector(insp);
                BeforeRead?.Invoke();
                Read?.Invoke();
                bool cancel = false;
                Open?.Invoke(ref cancel);
                if (cancel) { insp.Close(OlInspectorClose.olDiscard); return; }
                insp.Show(Modal is bool && (bool)Modal);
            });
        }

        public event ItemEvents_10_OpenEventHandler Open;
        public event ItemEvents_10_ReadEventHandler Read;
        public event ItemEvents_10_UnloadEventHandler Unload;
        public event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
        public event ItemEvents_10_CustomPropertyChangeEventHandler CustomPropertyChange;
        public event ItemEvents_10_WriteEventHandler Write;
        public event ItemEvents_10_BeforeReadEventHandler BeforeRead;
        public event ItemEvents_10_BeforeCheckNamesEventHandler BeforeCheckNames;
        public event ItemEvents_10_ReplyEventHandler Reply;
        public event ItemEvents_10_ReplyAllEventHandler ReplyAll;
        public event ItemEvents_10_ForwardEventHandler Forward;
    }

    /// <summary>A mail's attachments, 1-based. Each is a real file copied into the store.</summary>
    public class Attachments : IEnumerable
    {
        internal readonly MailItemClass Mail;
        internal readonly List<Attachment> List = new List<Attachment>();

        internal Attachments(MailItemClass mail) { Mail = mail; }

        public int Count { get { lock (Mail.App.Sync) { return List.Count; } } }

        public Attachment this[object Index]
        {
            get { lock (Mail.App.Sync) { return List[Convert.ToInt32(Index) - 1]; } }
        }

        public IEnumerator GetEnumerator()
        {
            lock (Mail.App.Sync) { return List.ToList().GetEnumerator(); }
        }

        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string source = (string)Source;
            string name = DisplayName is string ? (string)DisplayName : Path.GetFileName(source);
            string stored = Path.Combine(Mail.App.StorePath, "files", Guid.NewGuid().ToString("N"), Path.GetFileName(source));
            Directory.CreateDirectory(Path.GetDirectoryName(stored));
            // The file is always copied into the store, even for olByReference, which in Outlook
            // keeps a link to the source file instead.
            File.Copy(source, stored);
            var attachment = new Attachment(this, stored, name, Position is int ? (int)Position : 0,
                Type is OlAttachmentType ? (OlAttachmentType)Type : OlAttachmentType.olByValue);
            Mail.Change("Attachments", () => List.Add(attachment));
            return attachment;
        }

        public void Remove(int Index)
        {
            Mail.Change("Attachments", () => List.RemoveAt(Index - 1));
        }
    }

    public class Attachment
    {
        private readonly Attachments owner;
        private int position;
        internal readonly string StoredPath;

        internal Attachment(Attachments owner, string storedPath, string displayName, int position, OlAttachmentType type)
        {
            this.owner = owner;
            StoredPath = storedPath;
            DisplayName = displayName;
            this.position = position;
            Type = type;
        }

        public string DisplayName { get; set; }
        public string FileName { get { return Path.GetFileName(StoredPath); } }
        public OlAttachmentType Type { get; private set; }
        public int Size { get { return (int)new FileInfo(StoredPath).Length; } }
        public int Index { get { lock (owner.Mail.App.Sync) { return owner.List.IndexOf(this) + 1; } } }
        public int Position { get { return position; } set { owner.Mail.Change("Attachments", () => position = value); } }

        public void SaveAsFile(string Path)
        {
            owner.Mail.App.OnUi(() => File.Copy(StoredPath, Path, true));
        }
    }

    /// <summary>The window a mail is shown in: a plain read-only view of its headers, attachments and body.</summary>
    public class Inspector
    {
        private readonly MailItemClass mail;
        private Forms.Form window;

        internal Inspector(MailItemClass mail) { this.mail = mail; }

        public object CurrentItem { get { return mail; } }

        internal void Show(bool modal)
        {
            if (window == null)
            {
                window = new Forms.Form { Width = 640, Height = 480, StartPosition = Forms.FormStartPosition.CenterScreen };
                window.Controls.Add(new Forms.TextBox { Multiline = true, ReadOnly = true, ScrollBars = Forms.ScrollBars.Both, Dock = Forms.DockStyle.Fill });
                window.FormClosed += (s, e) => { window = null; mail.InspectorClosed(); };
            }
            Refresh();
            if (modal) { window.ShowDialog(); } else { window.Show(); }
        }

        internal void Refresh()
        {
            if (window == null) { return; }
            window.Text = mail.Subject ?? "(no subject)";
            window.Controls[0].Text = "To: " + mail.To + "\r\nFrom: " + mail.SenderEmailAddress + "\r\nSubject: " + mail.Subject + "\r\nAttachments: "
                + string.Join("; ", mail.Attachments.List.Select(a => a.DisplayName + " (" + a.Size + " bytes)")) + "\r\n\r\n" + mail.Body;
            ((Forms.TextBox)window.Controls[0]).Select(0, 0);
        }

        public void Close(OlInspectorClose SaveMode)
        {
            mail.App.OnUi(() =>
            {
                // olPromptForSave is treated like olDiscard and no prompt appears, whereas Outlook
                // asks the user whether to save unsaved changes.
                if (SaveMode == OlInspectorClose.olSave) { mail.Save(); }
                if (window != null) { window.Close(); } else { mail.InspectorClosed(); }
            });
        }
    }

    public class Inspectors
    {
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;
        internal void Raise(Inspector inspector) { NewInspector?.Invoke(inspector); }
    }

    /// <summary>Outlook's main window; the add-in only uses its command bars (Outlook 2007).</summary>
    public class Explorer
    {
        private readonly Microsoft.Office.Core.CommandBars commandBars = new Microsoft.Office.Core.CommandBars();
        public Microsoft.Office.Core.CommandBars CommandBars { get { return commandBars; } }
    }
}

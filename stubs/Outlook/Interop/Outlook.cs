// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): the interfaces, enums and event delegates the add-in calls; MailStore.cs implements them over a plain mail store.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderDrafts = 16 }
    public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }
    public enum OlItemType { olMailItem = 0 }

    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);
    public delegate void ApplicationEvents_11_NewMailExEventHandler(string EntryIDCollection);
    public delegate void ApplicationEvents_11_MAPILogonCompleteEventHandler();
    public delegate void ApplicationEvents_11_QuitEventHandler();
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);

    public delegate void ItemEvents_10_OpenEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_ReadEventHandler();
    public delegate void ItemEvents_10_UnloadEventHandler();
    public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
    public delegate void ItemEvents_10_CustomPropertyChangeEventHandler(string Name);
    public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_BeforeReadEventHandler();
    public delegate void ItemEvents_10_BeforeCheckNamesEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_ReplyEventHandler(object Response, ref bool Cancel);
    public delegate void ItemEvents_10_ReplyAllEventHandler(object Response, ref bool Cancel);
    public delegate void ItemEvents_10_ForwardEventHandler(object Forward, ref bool Cancel);

    public interface _Application
    {
        NameSpace Session { get; }
        string Version { get; }
        Inspectors Inspectors { get; }
        Explorer ActiveExplorer();
        object CreateItem(OlItemType ItemType);
        void Quit();
    }

    public interface ApplicationEvents_11_Event
    {
        event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        event ApplicationEvents_11_NewMailExEventHandler NewMailEx;
        event ApplicationEvents_11_MAPILogonCompleteEventHandler MAPILogonComplete;
        event ApplicationEvents_11_QuitEventHandler Quit;
    }

    /// <summary>Quit is both a method and an event here, as in Outlook: wire the event through ApplicationEvents_11_Event.</summary>
    public interface Application : _Application, ApplicationEvents_11_Event
    {
    }

    public interface _MailItem
    {
        string EntryID { get; }
        object Parent { get; }
        string To { get; set; }
        string Subject { get; set; }
        string Body { get; set; }
        string HTMLBody { get; set; }
        string SenderEmailAddress { get; }
        DateTime ReceivedTime { get; }
        DateTime CreationTime { get; }
        bool Saved { get; }
        Attachments Attachments { get; }
        Inspector GetInspector { get; }
        void Send();
        void Save();
        void Display(object Modal);
    }

    public interface ItemEvents_10_Event
    {
        event ItemEvents_10_OpenEventHandler Open;
        event ItemEvents_10_ReadEventHandler Read;
        event ItemEvents_10_UnloadEventHandler Unload;
        event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
        event ItemEvents_10_CustomPropertyChangeEventHandler CustomPropertyChange;
        event ItemEvents_10_WriteEventHandler Write;
        event ItemEvents_10_BeforeReadEventHandler BeforeRead;
        event ItemEvents_10_BeforeCheckNamesEventHandler BeforeCheckNames;
        event ItemEvents_10_ReplyEventHandler Reply;
        event ItemEvents_10_ReplyAllEventHandler ReplyAll;
        event ItemEvents_10_ForwardEventHandler Forward;
    }

    /// <summary>
    /// Mail items here expose only the members listed above, far fewer than Outlook's MailItem,
    /// which also has CC, BCC, BodyFormat and Recipients.
    /// </summary>
    public interface MailItem : _MailItem, ItemEvents_10_Event
    {
    }

    /// <summary>Meeting requests: the store holds none; the add-in only tests for the type.</summary>
    public interface _MeetingItem
    {
    }

    public interface MAPIFolder
    {
        string Name { get; }
        string EntryID { get; }
        Folders Folders { get; }
        Items Items { get; }
    }
}

/*
 * Tree dialog that fetches a node's folder children from LDServerApi only when the node is opened.
 * LoadFolders sends a request carrying the node. The shared completion event brings back JSON and
 * that node, and the handler replaces the node's children on the window's thread. Each child gets
 * an empty placeholder, so opening it triggers the next fetch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using ServerHelper;
using ServerHelper.Def;
using ServerHelper.Enum;
using ServerHelper.JsonModel;

namespace MelbeNex
{
    /// <summary>
    /// 网盘文件夹选择对话框：展开时向服务器读取子文件夹；确定时选中的路径放在 FileName。
    /// </summary>
    public class EvritraExplorerForm : Form
    {
        /// <summary>
        /// 读取的内容类型（"dir" 只列文件夹）
        /// </summary>
        public static string FileType = "dir";

        /// <summary>
        /// 选中的网盘路径
        /// </summary>
        public static string FileName = "";

        public bool IsMultSelected { get; set; }

        private readonly TreeView folderTree;
        private readonly LDServerApi serverApi = LDServerApi.Instance;

        public EvritraExplorerForm()
        {
            this.Text = "选择网盘文件夹";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 360);

            folderTree = new TreeView { Location = new Point(10, 10), Size = new Size(340, 300), HideSelection = false };
            Button okButton = new Button { Location = new Point(170, 320), Size = new Size(85, 28), Text = "确定", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Location = new Point(265, 320), Size = new Size(85, 28), Text = "取消", DialogResult = DialogResult.Cancel };
            // Stored in the static FileName so the caller can read it after ShowDialog; with
            // nothing selected it is "/".
            okButton.Click += (sender, e) => FileName = folderTree.SelectedNode == null ? "/" : (string)folderTree.SelectedNode.Tag;
            this.Controls.AddRange(new Control[] { folderTree, okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;

            TreeNode root = new TreeNode("/") { Tag = "/" };
            folderTree.Nodes.Add(root);
            folderTree.BeforeExpand += (sender, e) => LoadFolders(e.Node);
            // The API object is shared, so the handler is removed on close to stop replies from
            // reaching a closed form.
            serverApi.BeginGetTreeInfoCompleteEvent += ServerApi_BeginGetTreeInfoCompleteEvent;
            this.FormClosed += (sender, e) => serverApi.BeginGetTreeInfoCompleteEvent -= ServerApi_BeginGetTreeInfoCompleteEvent;
            this.Load += (sender, e) => LoadFolders(root);
        }

        private void LoadFolders(TreeNode node)
        {
            // Fetches when the node has no children or still holds the placeholder (Tag null).
            // After a fetch the children carry paths, so reopening does not fetch again. A folder
            // that came back empty has zero children and fetches again when opened.
            if (node.Nodes.Count == 0 || node.Nodes[0].Tag == null)
            {
                // The node travels with the request and comes back as AppData[1].
                serverApi.SendGetTreeInfo(node, (string)node.Tag, FileType, PageCode.EvritraExplorerForm);
            }
        }

        /// <summary>
        /// AppData = { 服务器返回的 JSON, 请求的节点 }
        /// </summary>
        private void ServerApi_BeginGetTreeInfoCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            object[] data = e.AppData as object[];
            // Skips replies meant for other pages, malformed data and failed requests. After a
            // failure the placeholder stays, so the node is fetched again next time.
            if ((PageCode)e.UserState != PageCode.EvritraExplorerForm || data == null || !(data[1] is TreeNode) || e.Data != ErrorCode.Success)
            {
                return;
            }
            TreeNode node = (TreeNode)data[1];
            // Parsed on the calling thread; empty text gives null, and the node is then just
            // cleared.
            FolderContentJson content = string.IsNullOrEmpty(data[0] as string) ? null : JsonConvert.DeserializeObject<FolderContentJson>((string)data[0]);
            this.BeginInvoke(new Action(() =>
            {
                node.Nodes.Clear();
                if (content != null && content.Content != null)
                {
                    foreach (FileContentJson folder in content.Content)
                    {
                        // The label is the text after the last slash: "/docs/plans" shows "plans",
                        // and a path with no slash shows in full.
                        TreeNode child = new TreeNode(folder.Path.Substring(folder.Path.LastIndexOf('/') + 1)) { Tag = folder.Path };
                        child.Nodes.Add(new TreeNode());
                        node.Nodes.Add(child);
                    }
                }
                if (node.Nodes.Count != 0)
                {
                    // Expand raises BeforeExpand again, but the first child now has a Tag, so
                    // LoadFolders sends nothing.
                    node.Expand();
                }
            }));
        }
    }
}

/*
 * Keeps a tree node in step with a content file: the constructor subscribes to the file's
 * DataChanged event, and each change renames the node, refreshes its icon, scrolls to it and
 * selects it.
 */
using System.Windows.Forms;
using GSFileLibrary;
using GSFileLibrary.Events;

namespace GSFileViewer {
  public class GSContentFileWrapper {
    private TreeNode mTreeNode = null;
    private GSContentFile mContentFile = null;

    public GSContentFileWrapper( TreeNode treeNode, GSContentFile gsContentFile ) {
      TreeNode = treeNode;
      ContentFile = gsContentFile;

      // The handler stays on the file passed here, so assigning ContentFile later does not move
      // it.
      gsContentFile.DataChanged += new System.EventHandler<GSFileLibrary.Events.GSContentFileDataChangedEventArgs>( gsContentFile_DataChanged );
    }

    void gsContentFile_DataChanged( object sender, GSContentFileDataChangedEventArgs e ) {
      if( TreeNode.Text != e.ContentFile.FileName ) TreeNode.Text = e.ContentFile.FileName;
      TreeNode.ImageIndex = e.ContentFile.GetImageIndex();
      // The same icon is shown whether or not the node is selected.
      TreeNode.SelectedImageIndex = TreeNode.ImageIndex;

      TreeNode.EnsureVisible();

      // TreeView is null until the node is added to a tree, so selection is skipped then.
      if( TreeNode.TreeView != null ) TreeNode.TreeView.SelectedNode = TreeNode;
    }


    #region Accessors

    public TreeNode TreeNode {
      get { return mTreeNode; }
      set { mTreeNode = value; }
    }

    public GSContentFile ContentFile {
      get { return mContentFile; }
      set { mContentFile = value; }
    }

    #endregion

  }
}

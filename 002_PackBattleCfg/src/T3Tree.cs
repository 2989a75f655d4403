using UnityEngine;

public class T3Tree
{
	/// <summary>
	/// Key given to the root; IsRoot compares by reference, not by key.
	/// </summary>
	public const int RootKey = 0x0FFFFFFF;
	
	private TreeNode mRootNode = new TreeNode(RootKey,null);
	
	/// <summary>
	/// 获取根结点
	/// </summary>
	/// <returns>The root node.</returns>
	public TreeNode GetRootNode()
	{
		if( mRootNode == null )
		{
			mRootNode = new TreeNode(RootKey, null);
		}
		return mRootNode;
	}
	/// <summary>
	/// 是否是根结点
	/// </summary>
	/// <returns><c>true</c>, if root was ised, <c>false</c> otherwise.</returns>
	/// <param name="node">Node.</param>
	public bool IsRoot(TreeNode node)
	{
		if( node == null )
		{
			return false;
		}
		return mRootNode == node;
	}

}

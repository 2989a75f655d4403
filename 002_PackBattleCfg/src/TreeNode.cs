/*
 * A tree node holding an int key, an object value, a parent link and a child list. Adding a child
 * by key first searches this node's whole subtree and refuses a duplicate key. Adding a node
 * object refuses one that already has a parent. Removing a child looks only at direct children and
 * clears the removed node's parent, so that node can be attached again. Lookups skip null entries
 * in the list and treat a missing list as having no children.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeNode
{
	private int mKey;
	private object mValue;
	
	private TreeNode mParent;
	/// <summary>
	/// Created on the first successful AddChild. Null means no children.
	/// </summary>
	private List< TreeNode > mChildren;
	
	public TreeNode(int key, object value)
	{
		mKey = key;
		mValue = value;
	}
	
	
	#region public get/set
	public int Key
	{
		get
		{
			return mKey;
		}
	}
	
	public object Value
	{
		set
		{
			mValue = value;
		}
		get
		{
			return mValue;
		}
	}
	
	public TreeNode Parent
	{
		get
		{
			return mParent;
		}
		set
		{
			mParent = value;
		}
	}
	
	#endregion
	
	#region public function
	public int GetChildCount(bool searchAll)
	{
		//没有初始化孩子结点
		if(mChildren == null)
		{
			return 0;
		}
		
		int nChildCount = mChildren.Count;
		int nCount = nChildCount;
		if( !searchAll )
		{
			return nCount;
		}
		
		for( int i = 0; i < nChildCount; i ++ )
		{
			TreeNode innerNode = mChildren[i];
			if( innerNode == null )
			{
				continue;
			}
			// With searchAll set, every descendant is counted, for example two children, one of
			// which has three children, gives 5.
			nCount += innerNode.GetChildCount(searchAll);
		}
		return nCount;
	}
	
	/// <summary>
	/// 按索引取的孩子节点
	/// </summary>
	/// <returns>The child at.</returns>
	/// <param name="index">Index.</param>
	public TreeNode GetChildAt(int index)
	{
		//没有初始化孩子结点
		if(mChildren == null)
		{
			return null;
		}
		
		if( index >= mChildren.Count || index < 0 )
		{
			return null;
		}
		return mChildren[index];
	}
	
	//包括孩子，孙子
	/// <summary>
	///  查看指定的结点是否是存在在当前的节点之下（包括孩子，孙子）
	/// </summary>
	/// <returns><c>true</c>, if child was contained, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool ContainChild(int key, bool searchAll)
	{
		TreeNode outNode;
		return ContainChild(key, out outNode, searchAll);
	}
	
	/// <summary>
	/// Depth-first search: each child's key is checked, then that child's subtree if serachAll is
	/// set, before moving to the next child. outNode gets the first match.
	/// </summary>
	public bool ContainChild(int key, out TreeNode outNode, bool serachAll)
	{
		outNode = null;
		//没有初始化孩子结点
		if(mChildren == null)
		{
			return false;
		}
		int nCount = mChildren.Count;
		for( int i = 0; i < nCount; i ++ )
		{
			TreeNode node = mChildren[i];
			if( node == null )
			{
				continue;
			}
			
			if( node.Key == key )
			{
				outNode = node;
				return true;
			}
			
			// Short-circuiting skips the recursion when serachAll is false. A failed recursive
			// call leaves outNode null.
			bool sret = serachAll && node.ContainChild(key, out outNode, serachAll);
			if( sret == true )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 删除孩子节点
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="outNode">Out node.</param>
	public bool RemoveChild(int key, out TreeNode outNode)
	{
	    outNode = null;
		//没有初始化孩子结点
		if(mChildren == null)
		{
			return false;
		}
		//currently only used to remove direct child
		int nCount = mChildren.Count;
		// Only the first direct child with a matching key is removed. Grandchildren are not
		// searched.
		for( int i = 0; i < nCount; i ++ )
		{
			TreeNode node = mChildren[i];
			if( node == null )
			{
				continue;
			}
			if( node.Key == key )
			{
				outNode = node;
				// Clearing the parent is what lets AddChild(TreeNode) accept this node again.
				node.Parent = null;
				mChildren.RemoveAt(i);
				return true;
			}
		}
	    return false;
	}
	
	/// <summary>
	/// 添加孩子结点
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public bool AddChild(int key, object value)
	{
		TreeNode node;
		return AddChild(key, value, out node);
	}
	
	public bool AddChild(int key, object value, out TreeNode outNode)
	{
		//存在这个孩子节点，不能添加
		if(ContainChild(key, out outNode, true))
		{
			return false;
		}
		outNode = new TreeNode(key, value);
		return AddChild(outNode);
	}

	/// <summary>
	/// Unlike the key overload, this does not check for duplicate keys.
	/// </summary>
	public bool AddChild(TreeNode node)
	{
		if( node == null )
		{
			return false;
		}
		//如果已经属于某个结点，则不能在添加
		if( node.Parent != null )
		{
			return false;
		}
		if( mChildren == null )
		{
			mChildren = new List< TreeNode >();
		}
		mChildren.Add(node);
		node.Parent = this;
		return true;
	}
	#endregion
}

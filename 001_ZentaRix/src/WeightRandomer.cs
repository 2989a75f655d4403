/*
 * Picks objects at random with chance proportional to integer weights. Init wraps each object in a
 * node. FlushTotalWeight keeps nodes with positive weight in mNodeList, each holding the running
 * sum of weights up to itself, and parks the rest in mNodeOutRange. RandomAnObject draws an index
 * below the total and returns the first node whose running sum reaches it. It then applies every
 * node's recovery and rebuilds the sums, which moves parked nodes back once their weight turns
 * positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class WeightRandomer
{
    List<TRandomNode> mNodeList = new List<TRandomNode>();
    List<TRandomNode> mNodeOutRange = new List<TRandomNode>(); //消耗过度的node

    /// <summary>
    /// 用于初始化权重随机器
    /// </summary>
    public void Init(List<object> nodeList, int initWeight, int initRecoverAbility)
    {
        if (mNodeList == null) return;
        for (int i = 0; i < nodeList.Count; i++)
        {
            TRandomNode tNode = new TRandomNode();
            tNode.node = new WeightRandomNode(nodeList[i], initWeight, initRecoverAbility);
            mNodeList.Add(tNode);
        }
        FlushTotalWeight();
    }

    public void Init(List<object> mNodeList, List<int> InitWeights)
    { 
    }

    /// <summary>
    /// With both lists empty, totalWeight is 0 and every draw returns null.
    /// </summary>
    public void Reset()
    {
        mNodeList.Clear();
        mNodeOutRange.Clear();
    }

    /// <summary>
    /// Calculate total weight and move ineffective node to mNodeOutRange or move from mNodeOutRange to mNodeList
    /// </summary>
    void FlushTotalWeight()
    {
        int wTotalWeight = 0;
        //Move node Out range
        for (int i = mNodeList.Count - 1; i >= 0; --i)
        {
            TRandomNode tNode = mNodeList[i];
            if (tNode.node != null)
            {
                if (mNodeList[i].node.Weight <= 0)
                {
                    mNodeList.Remove(tNode);
                    mNodeOutRange.Add(tNode);//放入一个受损的结点
                }
            }
            else mNodeList.Remove(tNode);
        }

        for (int i = mNodeOutRange.Count - 1; i >= 0; --i)
        {
            TRandomNode tNode = mNodeOutRange[i];
            if (tNode.node != null)
            {
                if (tNode.node.Weight > 0) //在mNodeOutRange中的权重结点发生转变
                {
                    mNodeOutRange.Remove(tNode);
                    mNodeList.Add(tNode);
                }
            }
            else mNodeOutRange.Remove(tNode);
        }

          // Example: weights 100, 100, 100 give running sums 100, 200, 300.
          for(int i = 0; i < mNodeList.Count; ++i)
          {
             TRandomNode node = mNodeList[i];
             node.TotalWeightToMe = wTotalWeight + mNodeList[i].node.Weight;
             wTotalWeight = node.TotalWeightToMe;
 	      }
    }

    /// <summary>
    /// Update weight when every time a object is random out.
    /// </summary>
    private void UpdateWeight()
    {   
        for (int i = 0; i < mNodeList.Count; ++i)
        {
            mNodeList[i].node.Update();
        }

        for (int i = 0; i < mNodeOutRange.Count; i++)
        {
            mNodeOutRange[i].node.Update();
        }
    }

    public object RandomAnObject()
    {
        object wObject = null;

        // With no positive-weight node the draw returns null. Weights are still updated below, so
        // parked nodes can recover.
        if (totalWeight <= 0)
        {
            wObject = null;
        }
        else
        {
            int modValue = totalWeight;
            // Next returns 0 to total − 1. With sums 100, 200, 300 and index 150, the first sum at
            // or above 150 is 200, so the second node is chosen.
            int index = randomer.Next(modValue);

            for (int i = 0; i < mNodeList.Count; ++i)
            {
                if (mNodeList[i].TotalWeightToMe >= index)
                {
                    wObject = mNodeList[i].node.Object;
                    break;
                }
            }
        }
        
        UpdateWeight();
        FlushTotalWeight();
        return wObject;
    }

    /// <summary>
    /// The last node's running sum equals the total of all active weights.
    /// </summary>
    int totalWeight
    {//获取权重池中所有结点的权重和
        get
        {
            if (mNodeList != null && mNodeList.Count > 0) return mNodeList[mNodeList.Count - 1].TotalWeightToMe;
            return 0;
        }
    }

    System.Random randomer = new System.Random();

    /// <summary>
    /// Pairs a node with the running weight sum up to and including it, which RandomAnObject
    /// searches against.
    /// </summary>
    public class TRandomNode
    {
        public WeightRandomNode node;//结点内容
        public int TotalWeightToMe;//直到当前结点的总权重
    }
}

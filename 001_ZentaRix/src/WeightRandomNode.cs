/*
 * Holds one candidate object with an integer weight and a recovery amount. WeightRandomer calls
 * Update on every node after each draw, which adds the recovery to the weight. ChangeWeight and
 * ChangeRecoverAbility overwrite those values directly.
 */
using System;

public class WeightRandomNode
{
    int mWeight;
    int mRecoverAbility;
    object mNodeObj;

    public WeightRandomNode(object obj, int initWeight, int recoverAbility = 0)
    {
        mNodeObj = obj;
        mWeight = initWeight;
        mRecoverAbility = recoverAbility;
    }

    /// <summary>
    /// Called every time when RandomAnObject is called
    /// </summary>
    public void Update()
    {
        // There is no upper bound, so a positive recovery makes the weight grow with every draw.
        mWeight += mRecoverAbility;
    }

    public void ChangeRecoverAbility(int recoverAbility)
    {
        mRecoverAbility = recoverAbility;
    }

    public void ChangeWeight(int weight)
    {
        mWeight = weight;
    }

    public object Object
    {
        get { return mNodeObj; }
    }
    public int Weight
    {
        get { return mWeight; }
    }
    public int RecoverAbility
    {
        get { return mRecoverAbility; }
    }
}

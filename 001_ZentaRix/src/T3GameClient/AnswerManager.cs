/*
 * Reads the question configuration from XML text into per-task groups and serves questions from it
 * for a quiz round. AnswerManager.Init registers LoadAnswerConfig with the config loader.
 * LoadAnswerConfig empties both lists and hands each TaskAnswer element to AnswerInfo.LoadConfig,
 * which parses that element's Answer children through AnswerData.LoadConfig and adds each one to
 * its own group and also to the manager's flat mAllAnswerList. GetRandomAnswerList draws a round
 * from that flat pool into mCurAnswerList, GetNextOne steps through it with mCurQuestionNum, and
 * ResetData rewinds that position. GetAnswerListFromTaskID returns a single task's group instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// One TaskAnswer element: task id, index and its Answer children.
    /// </summary>
    public class AnswerInfo
    {
        public int mTaskID;
        public int mIndex;
        public List<AnswerData> mAnswerDataList = new List<AnswerData>();

        public void LoadConfig(XmlReader xmlReader)
        {
            if (xmlReader == null)
                return;

            // An unparsable number is logged and the field keeps its previous value.
            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("TaskID")))
            {
                try
                {
                    mTaskID = Convert.ToInt32(xmlReader.GetAttribute("TaskID"));
                }
                catch (System.Exception e)
                {
                    Common.DebugLog.LogException(e.Message);
                }
            }
            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("Index")))
            {
                try
                {
                    mIndex = Convert.ToInt32(xmlReader.GetAttribute("Index"));
                }
                catch (System.Exception e)
                {
                    Common.DebugLog.LogException(e.Message);
                }
            }

            if (null == mAnswerDataList)
            {
                mAnswerDataList = new List<AnswerData>();
            }
            mAnswerDataList.Clear();

            // ReadSubtree limits this loop to the current TaskAnswer element and its descendants.
            XmlReader subtree = xmlReader.ReadSubtree();
            while (null != subtree && subtree.Read())
            {
                // MoveToContent skips whitespace, comments and processing instructions, so only
                // element nodes reach the name check.
                if (subtree.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }
                // Only Answer elements that have attributes become entries.
                if (subtree.Name != "Answer")
                {
                    continue;
                }

                if (subtree.HasAttributes)
                {
                    AnswerData data = new AnswerData();
                    data.LoadConfig(subtree);
                    
                    mAnswerDataList.Add(data);

                    // Every entry also goes into the manager's shared pool, which only
                    // LoadAnswerConfig empties, and it empties it before parsing. Calling this
                    // method on its own therefore grows the pool without clearing it.
                    Singleton<AnswerManager>.GetInstance().mAllAnswerList.Add(data);
                }
            }
        }
    }

    /// <summary>
    /// One question: its correct option number (mAnswer), its CD value, the question text, and the
    /// Des texts of its AnswerDes children.
    /// </summary>
    public class AnswerData
    {
        public int mAnswer;
        public int mCD;
        public string mQuestion;
        public List<string> mDes = new List<string>();

        /// <summary>
        /// Missing or unparsable attributes keep the previous values.
        /// </summary>
        public void LoadConfig(XmlReader xmlReader)
        {
            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("answer")))
            {
                try
                {
                    mAnswer = Convert.ToInt32(xmlReader.GetAttribute("answer"));
                }
                catch (System.Exception e)
                {
                    Common.DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("CD")))
            {
                try
                {
                    mCD = Convert.ToInt32(xmlReader.GetAttribute("CD"));
                }
                catch (System.Exception e)
                {
                    Common.DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("question")))
            {
                mQuestion = xmlReader.GetAttribute("question");
            }

            if (null == mDes)
            {
                mDes = new List<string>();
            }
            // Unlike the scalar fields, mDes is emptied on every load and rebuilt from the
            // AnswerDes children.
            mDes.Clear();

            XmlReader subtree = xmlReader.ReadSubtree();
            while (null != subtree && subtree.Read())
            {
                if (subtree.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }
                if (subtree.Name != "AnswerDes")
                {
                    continue;
                }

                if (subtree.HasAttributes)
                {
                    if (!string.IsNullOrEmpty(xmlReader.GetAttribute("Des")))
                    {
                        string desTemp = xmlReader.GetAttribute("Des");
                        if (string.Empty != desTemp)
                        {
                            mDes.Add(desTemp);
                        }
                    }
                }
            }
        }
    }

    public class AnswerManager : Singleton<AnswerManager>
    {
        /// <summary>
        /// mAnswerList holds one AnswerInfo per TaskAnswer element, in file order. mAllAnswerList
        /// holds every parsed Answer across all tasks. mCurAnswerList holds the current round.
        /// </summary>
        public List<AnswerInfo> mAnswerList = new List<AnswerInfo>();
        public List<AnswerData> mAllAnswerList = new List<AnswerData>();
        public List<AnswerData> mCurAnswerList = new List<AnswerData>();

        /// <summary>
        /// Index into mCurAnswerList of the question served last; it starts at 0.
        /// </summary>
        private int mCurQuestionNum;
       
        public void Init()
        {
            // Registers the loader for "questanswer_config" under eCAnswer.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCAnswer, "questanswer_config", LoadAnswerConfig, null);
        }

        /// <summary>
        /// Rebuilds mAnswerList from scratch on every load.
        /// </summary>
        public void LoadAnswerConfig(string xmlText)
        {
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlText));
            if (null == xmlReader)
            {
                return;
            }

            if (null == mAnswerList)
            {
                mAnswerList = new List<AnswerInfo>();
            }
            mAnswerList.Clear();
            // The shared pool is emptied here because AnswerInfo.LoadConfig refills it; without
            // this step, each reload would add every question a second time.
            mAllAnswerList.Clear();

            while (xmlReader.Read())
            {
                if (xmlReader.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }
                if (xmlReader.Name != "TaskAnswer")
                {
                    continue;
                }

                // A TaskAnswer element with no attributes is passed over. Its children are not
                // TaskAnswer elements, so none of them becomes an entry.
                if (xmlReader.HasAttributes)
                {
                    AnswerInfo info = new AnswerInfo();
                    info.LoadConfig(xmlReader);
                    mAnswerList.Add(info);
                }
            }
        }

        //获取一组随机题目
        public List<AnswerData> GetRandomAnswerList(int Num)
        {
            if (mAllAnswerList == null || mAllAnswerList.Count == 0)
            {
                return null;
            }
            // At least one pooled question is always left out. A pool of 5 serves rounds of at
            // most 4, and a Num of 5 or more gives null. A Num of 0 or less returns an empty list.
            if (Num >= mAllAnswerList.Count)
            {
                return null;
            }
            // The returned list is mCurAnswerList itself, so the next call empties and refills the
            // very list a caller is holding.
            mCurAnswerList.Clear();

            int i = 0;
            int randomIndex = 0;
            int tmpCount = mAllAnswerList.Count;
            // Example: with a pool of 5 and Num 3, a draw that hits an index already taken is
            // simply repeated, so the loop can run more than three times.
            while (i < Num)
            {
                // The int overload of Random.Range excludes the upper bound, so the clamp only
                // guards the range.
                randomIndex = UnityEngine.Random.Range(0, tmpCount);
                randomIndex = UnityEngine.Mathf.Clamp(randomIndex, 0, tmpCount - 1);
                // Entries are compared by reference; since Num is below the pool size, the loop
                // always finds enough distinct entries.
                if (!mCurAnswerList.Contains(mAllAnswerList[randomIndex]))
                {
                    mCurAnswerList.Add(mAllAnswerList[randomIndex]);
                    ++i;
                }
            }
            return mCurAnswerList;
        }

        //获取某任务题目
        public List<AnswerData> GetAnswerListFromTaskID(uint TaskID)
        {
            if (mAnswerList ==null || mAnswerList.Count == 0)
            {
                return null;
            }

            // The first AnswerInfo whose mTaskID equals TaskID wins, and its own list object is
            // returned. The uint and the int are compared as long values, so a negative mTaskID
            // never matches.
            for (int i = mAnswerList.Count, iter = 0; iter < i; ++iter)
            {
                if (mAnswerList[iter] == null)
                {
                    continue;
                }
                if (TaskID == mAnswerList[iter].mTaskID)
                {
                    return mAnswerList[iter].mAnswerDataList;
                }
            }

            return null;
        }

        //判断答案是否正确
        public bool IsCorrectAnswer(AnswerData data, int index)
        {
            if (data == null)
            {
                return false;
            }
            // A question counts as correct only when index equals mAnswer exactly; a null question
            // never does.
            if (data.mAnswer == index)
            {
                return true;
            }
            return false;
        }

        //当前题目时间注册
        public void CDRegister(float time)
        {
            CountDownManager.GetInstance().RegisterCountDown(time, FlushCountDown, null, CountDownManager.TimeChangeType.Second, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
        }

        private void FlushCountDown(float remainTime)
        {
            string secondStrTemp = CountDownManager.GetInstance().GetSecondMinuteHourStr(remainTime);
        }

        //设置当前序列答案
        public AnswerData GetNextOne()
        {
            if (mCurAnswerList == null || mCurAnswerList.Count == 0)
            {
                return null;
            }
            // The position advances before the read, so after ResetData the first call returns the
            // second entry. With 4 entries, successive calls return indexes 1, 2 and 3, then null.
            if (mCurQuestionNum >= mCurAnswerList.Count - 1)
            {
                return null;
            }

            ++mCurQuestionNum;

            return mCurAnswerList[mCurQuestionNum];
        }

        /// <summary>
        /// Only the position is reset; mCurAnswerList is kept.
        /// </summary>
        public void ResetData()
        {
            mCurQuestionNum = 0;
        }
    }
}

/*
 * Keeps the lookup tables that locate each sheet record by id or by name, and creates sheets from
 * them on demand. LoadSheetIndex reads a count-prefixed table of id entries and then a
 * count-prefixed table of name entries from one buffer, and each id entry is also grouped under
 * its sheet type. Lookups run a binary search over SortArray, which calls each entry's Compare
 * with the key. On first use SheetByteContainer builds the sheet at an entry's offset, and the
 * result is cached on both its id entry and its name entry so either path returns the same object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BellaZo;


public enum FileDB_Result
{
    FileDB_Result_Success,
    FileDB_Error_DbNotExists,       //数据库文件不存在
    FileDB_Error_FileReadFail,      //文件读取失败
    FileDB_Error_MemAllocateFail,   //内存分配失败
    FileDB_Error_DataInvalid,       //数据无效
}

public class SortArrayData
{
    /// <summary>
    /// The base returns 0, so a plain SortArrayData matches every key. Subclasses return a negative
    /// number when the element sorts before value, a positive one when it sorts after, and 0 on a
    /// match.
    /// </summary>
    public virtual int Compare(object value)
    {
        return 0;
    }
}


// 排序数组。
public class SortArray<T> where T : SortArrayData
{

    //构造
    public SortArray()
    {
        mArrayData = null;
        mDataCount = 0;
    }


    // 插入数据
    public bool Add(T data)
    {

        if (data == null)
            return false;


        // 更新数组
        int oldCount = mDataCount;
        int newCount = oldCount + 1;
        // Grows by one and puts the item last; ReSort then moves it left past each larger
        // neighbor, which keeps the array ordered only if it already was. Example: [10, 30] plus
        // 20 becomes [10, 30, 20], then one swap gives [10, 20, 30].
        Resize(newCount, null);
        mArrayData[oldCount] = data;

        // 重新排序
        ReSort(oldCount);
        mDataCount = newCount;

        return true;
    }


    public int Count()
    {
        return mDataCount;
    }


    public T Get(int index)
    {

        if (IsValidIndex(index) == false)
            return null;

        return mArrayData[index];
    }

    public void Set(T value, int index)
    {
        // Resizes to exactly index+1. Setting below the current count drops every element after
        // index, and setting past it grows the array with null gaps.
        Resize(index + 1, null);
        mArrayData[index] = value;
    }

    // 清空
    public void Clear()
    {
        mArrayData = null;
        mDataCount = 0;
    }


    // 重新调整大小
    public void Resize(int size, T promise)
    {

        // Sizes of 0 or less are ignored, so only Clear empties the array. The array length and
        // mDataCount stay equal after every resize.
        if (size <= 0 || size == mDataCount)
            return;

        T[] newArrayData = new T[size];

        if (mDataCount == 0)
        {
            mArrayData = newArrayData;
            mDataCount = size;
            mbNeedQuickFind = false;
            return;
        }

        // 复制数据
        int count = mDataCount < size ? mDataCount : size;

        // Copies the smaller of the old and new counts, so shrinking drops the tail.
        for (int i = 0; i < count; ++i)
            newArrayData[i] = mArrayData[i];


        mArrayData = newArrayData;
        mDataCount = size;
        mbNeedQuickFind = false;
    }


    public int QuickFind(T data)
    {
        return QuickFind(0, mDataCount - 1, data);
    }

    /// <summary>
    /// Binary search by key. It gives null while the flag is on; ReSort and Resize clear that
    /// flag.
    /// </summary>
    public T QuickFind(object value)
    {
        if (mbNeedQuickFind || mArrayData == null || mDataCount == 0)
            return null;
        int min = 0;
        int max = mDataCount - 1;
        int count = max - min;

        if (count == 0)
        {
            return (mArrayData[0].Compare(value) == 0) ? mArrayData[0] : null;
        }

        // Each probe compares the middle element with the key and keeps the half that can hold it.
        // Example: with ids 10, 20, 30, 40, 50 and key 40, mid 2 holds 30, which compares below
        // the key, so the search continues over slots 3 to 4, where mid 3 holds 40 and matches.
        int mid = min + count / 2;
        int r = mArrayData[mid].Compare(value);

        if (r == 0)
            return mArrayData[mid];

        if (r > 0)		//old>insert  <
            return QuickFind(min, mid - 1, value);

        return QuickFind(mid + 1, max, value);
    }

    private T QuickFind(int min, int max, object value)
    {
        if (min > max)
            return null;

        int count = max - min;

        if (count == 0)
        {
            return (mArrayData[min].Compare(value) == 0) ? mArrayData[min] : null;
        }

        int mid = min + count / 2;
        int r = mArrayData[mid].Compare(value);

        if (r == 0)
            return mArrayData[mid];

        if (r > 0)
            return QuickFind(min, mid - 1, value);

        return QuickFind(mid + 1, max, value);
    }



    /// <summary>
    /// Returns an index, or -1. The one-element case checks slot min.
    /// </summary>
    public int QuickFind(int min, int max, T value)
    {
        if (mArrayData == null || mDataCount == 0)
            return -1;

        if (min > max)
            return -1;

        int count = max - min;

        if (count == 0)
        {
            return (mArrayData[min].Compare(value) == 0) ? min : -1;
        }

        int mid = min + count / 2;
        int r = mArrayData[mid].Compare(value);

        if (r == 0)
            return mid;

        if (r > 0)		//old>insert  <
            return QuickFind(min, mid - 1, value);

        return QuickFind(mid + 1, max, value);
    }

    private void ReSort(int newIndex)
    {

        if (mDataCount == 0 || mArrayData == null)
            return;

        mbNeedQuickFind = false;

        // Walks left from the new slot, swapping while the left neighbor compares greater, and
        // stops at the first neighbor that does not.
        for (int i = newIndex - 1; i >= 0; --i)
        {
            if (mArrayData[i].Compare(mArrayData[i + 1]) > 0)
            {
                // 交换
                T temp = mArrayData[i];
                mArrayData[i] = mArrayData[i + 1];
                mArrayData[i + 1] = temp;
            }
            else
            {
                return;
            }
        }

    }

    private bool IsValidIndex(int index)
    {
        return index >= 0 && index < mDataCount;
    }


    /// <summary>
    /// mArrayData is null until the first Resize and again after Clear; mDataCount is the logical
    /// length.
    /// </summary>
    private int mDataCount;
    private T[] mArrayData;
    private bool mbNeedQuickFind;
}

public class SheetIdIndex : SortArrayData
{
    public uint sheetId;
    public int sheetType;
    public int offset;
    public EntitySheet sheetBase = null;

    public override int Compare(object value)
    {
        try
        {
            // The key must convert to uint. A value that can't, such as a negative number, falls
            // to the catch and returns 10, which steers the search left until it ends with null.
            uint id = Convert.ToUInt32(value);
            if (id == sheetId)
                return 0;
            else if (sheetId < id)
                return -1;
            else
                return 1;
        }
        catch
        {
        }
        return 10;
    }

    public bool LoadFromStream(ref ZenraLix.MemStream memStream)
    {
        if (memStream == null)
            return false;
        try
        {
            // Fields are read in the buffer's order for an id entry: id, type, then offset; a read
            // that throws returns false.
            memStream.Serial(ref sheetId);
            memStream.Serial(ref sheetType);
            memStream.Serial(ref offset);
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

}

public class SheetNameIndex : SortArrayData
{
    public byte[] sheetName;
    public int sheetType;
    public int offset;
    public uint sheetId;
    public EntitySheet sheetBase = null;
	public override int Compare(object value)
	{
		// value must be a byte array; anything else leaves nameArr null. Bytes are compared as
		// unsigned values and a prefix sorts first: name bytes {0x61, 0x62} against {0x61, 0x62,
		// 0x63} give 2 - 3 = -1.
		byte[]  nameArr = value as byte[];
		int myLen= sheetName.Length;
		int valLen = nameArr.Length;
		int len = (myLen < valLen) ? myLen : valLen;
		for (int i = 0; i < len; i++)
		{
			if (sheetName[i] != nameArr[i])
			{
				return sheetName[i] - nameArr[i];
			}
		}
		return myLen - valLen;
	}

    public bool LoadFromStream(ref ZenraLix.MemStream memStream)
    {
        if (memStream == null)
            return false;
        try
        {
            // A name entry's layout differs from an id entry's: the name bytes come first and the
            // id comes last.
            memStream.SerialArray(ref sheetName);
            memStream.Serial(ref sheetType);
            memStream.Serial(ref offset);
            memStream.Serial(ref sheetId);
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

}

public class SheetIndexManager : T3GameClient.Singleton<SheetIndexManager>
{
    private SortArray<SheetIdIndex> mSheetIdIndexList = new SortArray<SheetIdIndex>();
    private SortArray<SheetNameIndex> mSheetNameIndexList = new SortArray<SheetNameIndex>();
    /// <summary>
    /// One bucket per sheet type from 0 to 50, each listing that type's id entries in load order.
    /// </summary>
    private List<SheetIdIndex>[] mSheetTypeMap = new List<SheetIdIndex>[51];


    public void Clear()
    {
        if (mSheetIdIndexList != null)
        {
            mSheetIdIndexList.Clear();
        }
        if (mSheetNameIndexList != null)
        {
            mSheetNameIndexList.Clear();
        }
        if (mSheetTypeMap != null)
        {
            mSheetTypeMap = null;
        }
    }

    public bool LoadSheetIndex(byte[] sheetIndexBytes)
    {
        if (sheetIndexBytes == null)
        {
            return false;
        }
        ZenraLix.MemStream memStream = new ZenraLix.MemStream(sheetIndexBytes, sheetIndexBytes.Length, false);
        if (memStream == null)
        {
            return false;
        }
        // The id table must be read first because the name table follows it in the same stream. A
        // false return leaves whatever was read so far in place.
        if (!LoadIdIndex(ref memStream))
            return false;

        if (!LoadNameIndex(ref memStream))
            return false;

        return true;
    }

    private bool LoadIdIndex(ref ZenraLix.MemStream memStream)
    {
        int indexCount = 0;
        memStream.Serial(ref indexCount);
        if (indexCount <= 0)
        {
            return false;
        }
        // Set resizes to i+1 on each call, so this first resize is undone at i = 0 and the array
        // regrows one slot per entry, reaching indexCount after the last one. Set does not sort,
        // so lookups depend on the buffer storing entries in ascending id order.
        mSheetIdIndexList.Resize(indexCount, null);
        for (int i = 0; i < indexCount; ++i)
        {
            SheetIdIndex idIndex = new SheetIdIndex();
            if (!idIndex.LoadFromStream(ref memStream))
            {
                return false;
            }
            mSheetIdIndexList.Set(idIndex, i);
            // Entries whose type is outside 0 to 50 are left out of the type map but stay findable
            // by id.
            AddToTypeMap(idIndex);

        }
        return true;
    }

    private bool LoadNameIndex(ref ZenraLix.MemStream memStream)
    {
        int indexCount = 0;
        memStream.Serial(ref indexCount);
        if (indexCount <= 0)
        {
            return false;
        }
        // As with the id table, entries are kept in buffer order, which must already be ascending
        // by name bytes for GetSheetNameIndex to find them.
        mSheetNameIndexList.Resize(indexCount, null);
        for (int i = 0; i < indexCount; ++i)
        {
            SheetNameIndex nameIndex = new SheetNameIndex();
            if (!nameIndex.LoadFromStream(ref memStream))
            {
                return false;
            }
            mSheetNameIndexList.Set(nameIndex, i);
        }
        return true;
    }

    private bool AddToTypeMap(SheetIdIndex idIndex)
    {
        if (idIndex == null)
            return false;

        int sheetType = idIndex.sheetType;
        if (sheetType < 0 || sheetType >= 51)
            return false;
        if (mSheetTypeMap == null)
            mSheetTypeMap = new List<SheetIdIndex>[51];
        if (mSheetTypeMap[sheetType] == null)
            mSheetTypeMap[sheetType] = new List<SheetIdIndex>();

        mSheetTypeMap[sheetType].Add(idIndex);

        return true;
    }
    public SheetIdIndex GetSheetIdIndex(uint sheetId)
    {
        return mSheetIdIndexList.QuickFind(sheetId);
    }

    public SheetNameIndex GetSheetNameIndex(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName))
            return null;

        // Names are encoded as UTF-8 so they compare byte for byte with the stored name entries.
        byte[] nameBytes = Encoding.UTF8.GetBytes(sheetName);
        return mSheetNameIndexList.QuickFind(nameBytes);
    }
	
	/// <summary>
	/// Returns null for an out-of-range type, a cleared map or a type with no entries. Otherwise it
	/// reuses each cached sheet, creates the rest, and skips entries whose creation fails.
	/// </summary>
	public List<EntitySheet> BuildAddSheets(Common.SheetType sheetType)
	{
		int type = (int)sheetType;
		if (type < 0 || type >= 51)
		{
			return null;
		}
		if (mSheetTypeMap == null || mSheetTypeMap.Length <= type)
		{
			return null;
		}
		List<SheetIdIndex> listIndex = mSheetTypeMap[type];
		List<EntitySheet> retList = new List<EntitySheet>();
		if (listIndex == null)
		{
			return null;
		}
		
			for (int i = 0; i < listIndex.Count; ++i)
			{
				SheetIdIndex index = listIndex[i];
				if (index == null)
				{
					continue;
				}
				if (index.sheetBase != null)
				{
					retList.Add(index.sheetBase);
				}
				else
				{
					EntitySheet sheet = CreateEntityById(index);
					if (sheet != null)
					{
						retList.Add(sheet);
					}
				}
			}
		return retList;
	}
	
    /// <summary>
    /// Does not check sheetBase itself. Calling it on an entry that already has a sheet creates a
    /// new one and replaces the cached reference, so BuildAddSheets checks the cache first.
    /// </summary>
    public EntitySheet CreateEntityById(SheetIdIndex index)
    {
        if (index == null)
            return null;

        EntitySheet sheet = SheetByteContainer.GetInstance().GetEntitySheet(index.offset, (EntitySheet.ESheetType)index.sheetType);
        if (sheet == null)
            return null;

        index.sheetBase = sheet;
        if (sheet.sheetID == null)
            return sheet;
        // Caching the same object on the matching name entry lets a later lookup by name reuse it
        // instead of parsing again.
        SheetNameIndex nameIndex = GetSheetNameIndex(sheet.sheetID.Name);
        if (nameIndex != null)
            nameIndex.sheetBase = sheet;

        return sheet;
    }

    public EntitySheet CreateEntityByName(SheetNameIndex index)
    {
        if(index == null)
            return null;

        EntitySheet sheet = SheetByteContainer.GetInstance().GetEntitySheet(index.offset, (EntitySheet.ESheetType)index.sheetType);
        if (sheet == null)
            return null;

        index.sheetBase = sheet;
        if (sheet.sheetID == null)
            return sheet;
        SheetIdIndex idIndex = GetSheetIdIndex(sheet.sheetID.ID);
        if (idIndex != null)
            idIndex.sheetBase = sheet;

        return sheet;
    }
}

/*
 * Opens one data file and reads length-prefixed records from it by byte offset, through a lazily
 * created shared instance. Load opens the file and sets the static flag mIsSheetLoader, and Reset
 * closes the stream and clears that flag. ReadData seeks to an offset, reads a 4-byte length and
 * then reads the whole record. The open FileStream and the scratch buffer mSize stay on the
 * instance between calls, and every read seeks before it reads.
 */
using System;
using System.IO;
using UnityEngine;

//-----------------------------------------------------------------------------
// FileDBManager是FileDB的管理器，负责管理这些FileDB，主要负责为其它模块提供对FileDB的访问接口
// 当游戏数据正确（尤其是文件索引表等）的情况下，
// 一定会成功加载客户端需要的FileDB文件(FileDB.res)，不需要再检查内部文件数据的正确性
//-----------------------------------------------------------------------------
public class FileDBManager
{
    //-------------------------------------------------------------------------
    public static bool mIsSheetLoader = false;

    //ms文件读取器
    private FileStream mSheetReader;

    /// <summary>
    /// Scratch buffer for the record length prefix; ReadData fills only its first 4 bytes.
    /// </summary>
    private byte[] mSize = new byte[8];
    
    //-------------------------------------------------------------------------
    public FileDBManager()
    {
        Init();
    }
    /// <summary>
    /// Created on the first GetInstance call; its constructor already runs Init, so the instance
    /// starts with no open file.
    /// </summary>
    private static FileDBManager mInst = null;
    public static FileDBManager GetInstance()
    {
        if (null == mInst)
            mInst = new FileDBManager();
        return mInst;
    }

    //-------------------------------------------------------------------------
    public void Init()
    {
        Reset();
    }

    public void Free()
    {
        Reset();
        // After this, Reset skips clearing mSize because of its null check.
        mSize = null;
    }
    //-------------------------------------------------------------------------
    public Boolean Reset()
    {
        // Closing before nulling releases the file handle; later ReadData calls then return false
        // until Load succeeds again.
        if (mSheetReader != null)
        {
            mSheetReader.Close();
            mSheetReader = null;
        }
       
        mIsSheetLoader = false;

        if (null != mSize)
        {
            mSize.Initialize();
        }

        return true;
    }

    public bool Load( string path)
    {
        // On failure the exception is logged, the reader is left null and false is returned, so
        // ReadData will refuse to read.
        try
        {
            mSheetReader = File.OpenRead(path);
            mIsSheetLoader = true;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
            mSheetReader = null;
            mIsSheetLoader = false;
            return false;
        }

        return true;
    }

    public bool ReadData(int offset,ref byte [] data)
    {

        //从 mSheetReader 文件中读取数据
        //如果给予data是实际数据的时候能快速读取
        if (mSheetReader == null)
        {
            return false;
        }

        //---------------------------------------------------
        try
        {
            // Each record starts with a 4-byte length in the platform byte order, as BitConverter
            // reads it.
            mSheetReader.Seek(offset, SeekOrigin.Begin);
            mSheetReader.Read(mSize, 0, 4);
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(ex.ToString());
            return false;
        }

        int dataLength = BitConverter.ToInt32(mSize, 0);
        // The prefix does not count its own 4 bytes. For example, a prefix of 10 gives 14 bytes to
        // read: data[0..3] holds the prefix and data[4..13] the payload.
        dataLength += 4;
        // A caller buffer that is large enough is reused and may be longer than the record; only
        // the first dataLength bytes are written.
        if (data == null || data.Length < dataLength)
        {
            data = new byte[dataLength];
            
        }
        else
        {
            data.Initialize();
        }


        try
        {
            // Steps back over the prefix so the record is read together with its length.
            mSheetReader.Seek(-4, SeekOrigin.Current);

            mSheetReader.Read(data, 0, dataLength);

        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(ex.ToString());
            return false;
        }

        return true;
        
    }
    
   
}

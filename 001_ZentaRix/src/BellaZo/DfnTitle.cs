/*
 * Holds one title's sheet row. Serial moves fourteen fields through a MemStream in a single fixed
 * order, and the read-only properties expose them afterwards. The five numeric fields are returned
 * exactly as stored. Each of the nine string fields is passed through SheetSerialCommon.KeyToValue
 * every time its property is read, so the fields keep the raw strings taken from the stream. The
 * properties only carry meaning once Serial has run on the object.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnTitle : SheetDfn
    {
        
        /// <summary>
        /// Leaves every field at its default; values arrive only through Serial.
        /// </summary>
        public DfnTitle()
            {
        
        }
        
        
        private int _TitleID;
        private string _TitleName;
        private string _TitleDes;
        private uint _TitleTime;
        //角色需求
        private string _RoleRequire;
        private string _Sex;
        //效果
        private int _BuffID;
        private string _TitlePropertyDes;
        private string _BuffSheetName;

        private uint _TimeType;
        private string _TimePoint;

        private uint _TitleClass;
        private string _TitleType;
        private string _TitleStyle;

        /// <summary>
        /// The sequence of calls is the row layout: each call handles the value at its position, so
        /// inserting, removing or reordering a line shifts every later field. The width of each
        /// call (Int32, UInt32 or string) must also match its column, or the rest of the row is out
        /// of step.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _TitleID);
            SheetSerialCommon.SerialString(ref memStream, ref _TitleName, true);
            SheetSerialCommon.SerialString(ref memStream, ref _TitleDes, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _TitleTime);
            SheetSerialCommon.SerialString(ref memStream, ref _RoleRequire, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Sex, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _BuffID);
            SheetSerialCommon.SerialString(ref memStream, ref _TitlePropertyDes, true);
            SheetSerialCommon.SerialString(ref memStream, ref _BuffSheetName, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _TimeType);
            SheetSerialCommon.SerialString(ref memStream, ref _TimePoint, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _TitleClass);
            SheetSerialCommon.SerialString(ref memStream, ref _TitleType, true);
            SheetSerialCommon.SerialString(ref memStream, ref _TitleStyle, true);
        }

        /// <summary>
        /// Named Title, but it returns _TitleID, the first value Serial handles.
        /// </summary>
        public int Title
        {
         get{return _TitleID;}

        }

         public string TitleName
         {
            // The key is converted on every access, so repeated reads repeat the lookup;
            // _TitleName itself keeps the raw key.
            get{return SheetSerialCommon.KeyToValue(_TitleName);}
         }
         public string TitleDes
         {
             get{return SheetSerialCommon.KeyToValue(_TitleDes);}

         }

         public uint TitleTime
         {
             get{return _TitleTime;}
         }

         public string RoleRequire
         {
            get{return SheetSerialCommon.KeyToValue(_RoleRequire);}
         }

         public string Sex
         {
            get{return SheetSerialCommon.KeyToValue(_Sex);}
         }

         public int BuffID
         {
             get{return _BuffID;}

         }

         public string TitlePropertyDes
         {
            get{return SheetSerialCommon.KeyToValue(_TitlePropertyDes);}
         }
         public string BuffSheetName
         {
            get {return SheetSerialCommon.KeyToValue(_BuffSheetName);           }
             
         }
         public uint TimeType
         {
            get{return _TimeType;}
         }
         public string TimePoint
         {
            get{return SheetSerialCommon.KeyToValue(_TimePoint);}
         }
         public uint TitleClass
         {
            get{return _TitleClass;}
         }
         public string TitleType
         {
            get{return SheetSerialCommon.KeyToValue(_TitleType);}
         }
         public string TitleStyle
         {
            get{return SheetSerialCommon.KeyToValue(_TitleStyle);}
         }
    }


}

/*
 * Holds one magic weapon debris record: Serial fills it from the stream before AfterSerial runs,
 * BuildSheet tags the sheet as the debris type, and the four getters return the record's name,
 * description, atlas and sprite strings as stored.
 */
using UnityEngine;
using Common;

namespace BellaZo
{
    public class MagicWeaponDebrisSheet : EntitySheet
    {
        #region Data Define

        #region Define
        // mMagicWeapon
        private DfnMagicWeaponDebris m2MagicWeaponDebris = new DfnMagicWeaponDebris();
        #endregion	//--------------------------------------------

        #endregion

        #region Database Function
        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2MagicWeaponDebris.Serial(ref memStream);
            AfterSerial();
            return true;
        }


        /// <summary>
        /// 将SHEET数据中的数值转换出枚举或其他类型，便于程序存储使用
        /// </summary>
        /// <returns></returns>
        protected override bool BuildSheet()
        {
            // This type tag is the only thing the build step sets, and the step reports success in
            // every case.
            mSheetType = EntitySheet.ESheetType.eST_MagicWeaponDebris;

            return true;
        }

        public string GetName()
        {
            return m2MagicWeaponDebris.SheetName;
        }

        public string GetDescription()
        {
            return m2MagicWeaponDebris.Description;
        }

        public string GetAtlas()
        {
            return m2MagicWeaponDebris.Atlas;
        }

        public string GetSprite()
        {
            return m2MagicWeaponDebris.Sprite;
        }

        #endregion	//Function about database loadingunload
    }
}

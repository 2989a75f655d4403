/*
 * Holds default equipment data for two sexes. DfnPlayerDefaultEquip reads one DfnDefaultEquip for
 * the female set, then one for the male set. Each DfnDefaultEquip reads two doubles around a
 * nested DfnBodySources, three icon strings and two DfnVector children. Serial on the outer row
 * therefore drives the reads of every nested row, and the order of calls in both Serial methods is
 * the stream layout.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnDefaultEquip : SheetDfn
    {
        private double _CharacterScalePos;
        private DfnBodySources _BodySource;
        private double _NamePosZNormal;
        private string _HeadIcon;
        private string _HalfAtlas;
        private string _HalfIcon;

        private DfnVector _Center;
        private DfnVector _Extents;
        public DfnDefaultEquip()
        {
        }
        /// <summary>
        /// Stream order differs from declaration order: the strings arrive as HalfAtlas, HalfIcon,
        /// HeadIcon, and the BodySource child sits between the two doubles. Reordering these calls
        /// to match the declarations would swap the icon strings.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialDouble(ref memStream, ref _CharacterScalePos);
            SheetSerialCommon.SerialDfn<DfnBodySources>(ref memStream, ref _BodySource);
            SheetSerialCommon.SerialDouble(ref memStream, ref _NamePosZNormal);
            SheetSerialCommon.SerialString(ref memStream, ref _HalfAtlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref _HalfIcon, true);
            SheetSerialCommon.SerialString(ref memStream, ref _HeadIcon, true);
            SheetSerialCommon.SerialDfn<DfnVector>(ref memStream, ref _Center);
            SheetSerialCommon.SerialDfn<DfnVector>(ref memStream, ref _Extents); 

        }

        public  double  CharacterScalePos
        {

            get 
            {
                return _CharacterScalePos;
            }
        }
         public DfnBodySources BodySource
         {


             get 
             {
                 return _BodySource;
             }

         }

         public double NamePosZNormal
         {

             get 
             {
                 return _NamePosZNormal;
             }
         }

         public string HeadIcon
        {
            get
            {
                // All three icon strings are converted through KeyToValue on each read.
                return SheetSerialCommon.KeyToValue(_HeadIcon);
            }
        }
         public string HalfAtlas
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_HalfAtlas);
            }
        }
         public string HalfIcon
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_HalfIcon);
            }
        }

         public DfnVector Center
        {
            get
            {
                // Center, Extents and BodySource return the nested objects Serial filled, not
                // copies.
                return _Center;
            }
        }

        public DfnVector Extents
        {
            get
            {
                return _Extents;
            }
        }

    }

    public class DfnPlayerDefaultEquip : SheetDfn
    {

        private DfnDefaultEquip _FemaleEquipment;
        private DfnDefaultEquip _MaleEquipment;

       public DfnPlayerDefaultEquip()
        {
        }
        /// <summary>
        /// Female first, then male; swapping these two calls would swap the sets.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialDfn<DfnDefaultEquip>(ref memStream, ref _FemaleEquipment);
            SheetSerialCommon.SerialDfn<DfnDefaultEquip>(ref memStream, ref _MaleEquipment);
        }

        public DfnDefaultEquip FemaleEquipment
        {

            get
            {
                return _FemaleEquipment;
            }
        }
        public DfnDefaultEquip MaleEquipment
        {

            get
            {
                return _MaleEquipment;
            }
        }    
    }

   
    
}

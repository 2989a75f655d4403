/*
 * Holds an item position as an inventory type plus a slot index, built empty, from a protobuf slot
 * message or from explicit values, and compares or copies such positions. It also packs a position
 * into a chat tag (type shifted left ten bits plus the slot) and parses the six-digit number back
 * into a type and slot.
 */
using UnityEngine;
using System;

namespace INVENTORY
{
    public class TInvLocation
    {
        private TInventory mInvType;
        private int mSlot;

        /// <summary>
        /// An empty location uses enInvCount as the type and -1 as the slot, the same values the
        /// constructor gives for a null message.
        /// </summary>
        public TInvLocation()
        {
            this.mInvType = TInventory.enInvCount;
            this.mSlot = -1;
        }

        public TInvLocation(ZentaRix.PBMsgSlot pbSlot)
        {
            if (pbSlot == null)
            {
                this.mInvType = TInventory.enInvCount;
                this.mSlot = -1;
                return;
            }

            this.mInvType = (TInventory)pbSlot.inv_type;
            this.mSlot = pbSlot.slot;
        }

        public TInvLocation(TInventory tInvType, int nSlot)
        {
            this.mInvType = tInvType;
            this.mSlot = nSlot;
        }

        public TInventory InvType
        {
            get { return this.mInvType; }
            set { this.mInvType = value; }
        }

        public int Slot
        {
            get { return this.mSlot; }
            set { this.mSlot = value; }
        }

        /// <summary>
        /// Compares by value: returns true only when both type and slot match, and false for null.
        /// </summary>
        public bool IsEqual(TInvLocation tInvLocation)
        {
            if (null == tInvLocation)
            {
                return false;
            }

            if (this.mInvType != tInvLocation.InvType || this.mSlot != tInvLocation.Slot)
            {
                return false;
            }

            return true;
        }

        public TInvLocation Clone()
        {
            return new TInvLocation
            {
                mInvType = this.mInvType,
                mSlot = this.mSlot,
            };
        }

        public string ToChatString()
        {
            string tagInvLoc = string.Empty;
            // Example: type 2 with slot 5 gives 2*1024+5 = 2053, written as "$002053"; the slot
            // must stay within 0..1023 to decode back to the same pair.
            int locIndex = ((int)this.mInvType << 10) + this.mSlot;
            tagInvLoc = string.Format("{0}{1:D6}", '$', locIndex);
            return tagInvLoc;
        }

        public bool FromChatString(string charIndexStr)
        {
            // Expects only the six digits, without the leading '$' that ToChatString writes.
            if (string.IsNullOrEmpty(charIndexStr) || charIndexStr.Length != 6)
            {
                return false;
            }
            int invLocIndex = 0;
            try
            {
                if (!int.TryParse(charIndexStr, out invLocIndex))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            this.mInvType = (TInventory)(invLocIndex >> 10);
            // The low ten bits give the slot, so "002053" yields type 2 and slot 5; on any false
            // return the fields are left unchanged.
            this.mSlot = invLocIndex & 0x3ff;
            return true;
        }
    }
}

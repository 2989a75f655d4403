/*
 * Holds an item sheet together with a count and folds quantities of the same sheet into one
 * another. Merge adds another quantity's count when both refer to the same sheet, and MergeList
 * applies that across two lists, appending whatever finds no match. CInvConst groups inventory
 * constants.
 */
using System.Collections.Generic;
namespace INVENTORY
{
    public class ItemQuantity
    {
        private BellaZo.ItemSheet mItemSheet;
        private int mCount;
        
        public ItemQuantity(BellaZo.ItemSheet itemSheet, int count)
        {
            this.mItemSheet = itemSheet;
            this.mCount = count;
        }

        public ItemQuantity()
        {
        }

        public BellaZo.ItemSheet GetSheet()
        {
            return this.mItemSheet;
        }

        public int GetCount()
        {
            return this.mCount;
        }

        /// <summary>
        /// Adds the other count into this one only when the other is non-empty and its sheet
        /// compares equal with !=; the other object is left unchanged, and this object may itself
        /// be empty, e.g. count 0 with sheet S merging count 3 with S gives 3.
        /// </summary>
        public bool Merge(ItemQuantity itemQuantity)
        {
            if ( itemQuantity == null || itemQuantity.IsEmpty())
            {
                return false;
            }

            if (this.mItemSheet != itemQuantity.GetSheet()) 
            {
                return false;
            }

            this.mCount += itemQuantity.GetCount();
            return true;
        }

        /// <summary>
        /// Empty means no sheet or a count that is not positive, so a negative count also counts as
        /// empty.
        /// </summary>
        public bool IsEmpty()
        {
            if( null == mItemSheet)
                return true;
            if (mCount <= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Merges list into listContainer in place. A null or empty list does nothing. A null
        /// container simply takes the list reference itself, so both names then share one list.
        /// Returns true on every path.
        /// </summary>
        public static bool MergeList( ref List<INVENTORY.ItemQuantity> listContainer, List<INVENTORY.ItemQuantity> list)
        {
            if( null == list || 0 == list.Count)
                return true;           
          

            if (null == listContainer) {                                   
                listContainer = list; 
                return true; 
            } 
            
            for(var i = 0; i < list.Count; i++)
            {
                var quantity = list[i]; 
                // Null or empty entries are removed from the source list, and i is stepped back so
                // the element that shifted into slot i is not skipped.
                if(null == quantity || quantity.IsEmpty()){
                    list.RemoveAt(i);
                    i--;
                    continue;
                } 
                var merged = false; 
                for(var j = 0; j < listContainer.Count; j++){
                    var tempQuantity = listContainer[j] ; 
                    if(null == tempQuantity)
                        continue;
                    // The first container entry with the same sheet absorbs the count. Otherwise
                    // the source object itself is appended, so later merges into it also change
                    // the caller's item.
                    if (tempQuantity.Merge(quantity)) { 
                        merged = true;
                        break;
                    } 
                }
                
                if (merged == false) { 
                    listContainer.Add(quantity); 
                } 
            } 
            return true; 
        }
    }
}


namespace INVENTORY
{   
public class CInvConst
{
    public const int InvalidInvSlot=-1;
    public const int  PropOperChange= 1;
    public const int  PropOperReplace= 2;
};

    
}

/*
 * Copies a phrase tree's elements into an array of index and phrase ID pairs once Serial has
 * filled the record. The element count is kept in a static field, so it reflects whichever tree
 * was built last.
 */
using ZenraLix;

namespace BellaZo
{
    public class PhraseTreeSheet : EntitySheet
    {
        

        public struct PhraseElement
        {
            public int index;
            public int ID; //对话ID
        }
        PhraseElement[] _Elements;
        /// <summary>
        /// Shared by all instances and left unchanged when a tree has no elements.
        /// </summary>
        public static int TreeNodeCount;
        DfnPhraseTree m2PhraseTree = new DfnPhraseTree();

        public override bool Serial(ref MemStream memStream)
        {
            m2PhraseTree.Serial(ref memStream);

            AfterSerial();

            return true;
        }

        protected override bool BuildSheet()
        {
           

            if (this.m2PhraseTree.PhraseTreeEles != null)
            {
                TreeNodeCount = this.m2PhraseTree.PhraseTreeEles.Length;
                _Elements = new PhraseElement[TreeNodeCount];
                for (int i = 0; i < TreeNodeCount; i++)
                {
                    // Fields are set in place; this works because array elements of a struct type
                    // are variables, not copies.
                    _Elements[i].index = this.m2PhraseTree.PhraseTreeEles[i].Index;
                    _Elements[i].ID = this.m2PhraseTree.PhraseTreeEles[i].PhraseID;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the internal array, or null when the record had no elements.
        /// </summary>
        public PhraseElement[] GetElements()
        {
            return _Elements;
        }
    }
}

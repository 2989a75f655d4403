using System.Collections.Generic;

namespace ZenraLix
{
    /// <summary>
    /// Node of the visual property tree. A record of visual properties walks the tree: each node
    /// carries one bit telling whether anything below it follows, and each leaf stands for one
    /// property. The root's first branch is the position (property 0); its second branch holds
    /// the main visual (property 3) first and then the other discreet properties.
    /// </summary>
    public class TVPNodeClient
    {
        public const byte POSITION_PROPERTY = 0;
        public const byte MAIN_VISUAL_PROPERTY = 3;
        /// <summary>
        /// Property codes from 128 on are not visual properties (128 creates, 129 removes an
        /// entity).
        /// </summary>
        public const byte NB_VISUAL_PROPERTIES = 128;

        /// <summary>
        /// The slot and the time of the record being decoded, and the decoder it goes to; set
        /// before DecodeDiscreetProperties is called.
        /// </summary>
        public static class SlotContext
        {
            public static DecodeProperties DecodePro;
            public static byte Slot;
            public static uint Timestamp;
        }

        public bool BranchHasPayload;
        public byte PropIndex;

        private TVPNodeClient _A;
        private TVPNodeClient _B;

        public TVPNodeClient a() { return _A; }

        public TVPNodeClient b() { return _B; }

        private bool IsLeaf() { return _A == null && _B == null; }

        public void BuildTree()
        {
            _A = Leaf(POSITION_PROPERTY);
            _B = new TVPNodeClient();
            _B._A = Leaf(MAIN_VISUAL_PROPERTY);

            List<byte> discreet = new List<byte>();
            for (int i = 0; i < NB_VISUAL_PROPERTIES; i++)
            {
                if (i != POSITION_PROPERTY && i != MAIN_VISUAL_PROPERTY)
                {
                    discreet.Add((byte)i);
                }
            }
            _B._B = Build(discreet, 0, discreet.Count);
        }

        /// <summary>
        /// Reads this node's bit, then, when it is set, the property of a leaf or both branches of
        /// a node.
        /// </summary>
        public void DecodeDiscreetProperties(ref BitMemStream msgin)
        {
            msgin.Serial(ref BranchHasPayload);
            if (!BranchHasPayload)
            {
                return;
            }
            if (IsLeaf())
            {
                SlotContext.DecodePro.DecodeDiscreetProperty(ref msgin, PropIndex);
            }
            else
            {
                _A.DecodeDiscreetProperties(ref msgin);
                _B.DecodeDiscreetProperties(ref msgin);
            }
        }

        private static TVPNodeClient Leaf(byte propIndex)
        {
            TVPNodeClient node = new TVPNodeClient();
            node.PropIndex = propIndex;
            return node;
        }

        /// <summary>
        /// A balanced tree over properties[from, to): the first half goes to branch a.
        /// </summary>
        private static TVPNodeClient Build(List<byte> properties, int from, int to)
        {
            if (to - from == 1)
            {
                return Leaf(properties[from]);
            }
            int middle = from + (to - from + 1) / 2;
            TVPNodeClient node = new TVPNodeClient();
            node._A = Build(properties, from, middle);
            node._B = Build(properties, middle, to);
            return node;
        }
    }
}

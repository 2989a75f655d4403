/*
 * Pairs an index with a phrase ID, read from the stream as two integers in that order and returned
 * unchanged. Both stay 0 until Serial runs.
 */
using System;
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnPhraseElem : SheetDfn
    {
        private int _Index;
        private int _PhraseID;

        public DfnPhraseElem()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _Index);
            SheetSerialCommon.SerialInt32(ref memStream, ref _PhraseID);
        }

        public int Index
        {
            get { return _Index; }
        }

        public int PhraseID
        {
            get { return _PhraseID; }
        }

    }
}

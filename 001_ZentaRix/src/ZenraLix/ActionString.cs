/*
 * Action carrying one string, read from the stream on Unpack; the factory uses it for the
 * ACTION_NAME_STRING code.
 */
namespace ZenraLix
{
    public class ActionString : Action
    {
        public ActionString() : base(Action.ACTION_NAME_STRING) { }
        public override bool IsContinuous() { return true; }

        public override void Unpack(ref BitMemStream from)
        {
            from.Serial(ref mValue);
        }

        public string GetValue() 
        {
            return mValue; 
        }

        private string mValue;
    }
}

/*
 * Picks one random content key from a BubbleSpeakInfo, subject to its rate, and returns the text
 * that key maps to in the static string table; it returns null when no entry, no keys or a failed
 * roll leaves nothing to show.
 */
using System;
using System.Collections.Generic;
using Common;

namespace T3GameClient
{

    public class BubbleSpeakManager : Singleton<BubbleSpeakManager>
    {
        public BubbleSpeakManager()
        {

        }

        public string GetSpeakContent(BubbleSpeakInfo speakInfo)
        {
            List<string> bubbleKeys = null;
            System.Random ran = new System.Random();
            int pro = 0;

            if (speakInfo == null)
            {
                return null;
            }

            bubbleKeys = speakInfo.contentKeys;
            if (bubbleKeys == null || bubbleKeys.Count < 1)
            {
                return null;
            }
            try
            {
                // Convert.ToInt32 turns a null rate into 0 and throws on non-numeric text. The
                // exception is swallowed, so pro stays 0 and the roll below always fails.
                pro = Convert.ToInt32(speakInfo.rate);
            }
            catch
            {
            }

            int lenght = bubbleKeys.Count;
            int index = 0;

            switch (pro)
            {
                case 100:
                    index = ran.Next(0, lenght);
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal(bubbleKeys[index]);

                default:
                    // ran.Next(1, 100) yields 1 to 99. A rate of 30 succeeds on draws 1 to 29,
                    // which is 29 chances in 99; a rate of 100 is handled above and always picks.
                    if (pro > ran.Next(1, 100))
                    {
                        index = ran.Next(0, lenght);
                        return GalsaTix.StringManagerParser.instance().GetStaticStringVal(bubbleKeys[index]);
                    }
                    break;
            }

            return null;
        }
    }
}

/*
 * Data shape of the list reply read from XML in CGmPanel.OnListResult: a result code, a cookie
 * string and the question records with their ask and answer texts and times.
 */
using System.Collections.Generic;

public class ixlelia
{
    public class question
    {
        public int questionTypeId;

        public string typeOptionId;

        public string gameAccount;

        public string gameRole;
        public string gameServer;

        public string questionText;

        public string answerText;

        public string askTime;

        public string answerTime;
    }

    public string cookie;

    public int result;

    public List<question> questions;
}

/*
 * Wraps one outgoing message: Build sets the id, increments the per-instance sequence number and
 * replaces the payload with a protobuf encoding, then SerialTo passes the id, sequence number and
 * payload, in that order, to the BitMemStream.
 */
using System;
using System.IO;
using ProtoBuf;
namespace ZentaRix
{
    public class GameplayMessage
    {
        public GameplayMessage()
        {
        }

        ~GameplayMessage()
        {
            if (m_DataBox != null)
            {
                m_DataBox.Close();
            }
        }

        public void SerialTo(ref ZenraLix.BitMemStream s)
        {
            s.Serial(ref m_MessageId);
            s.Serial(ref m_SequenceNo);
            s.Serial(ref m_DataBox);
        }

        public bool Build<T>(EDalrotecMessageId id, T pb) where T : class
        {
            // Truncating first keeps bytes of a longer earlier payload from trailing a shorter new
            // one.
            m_DataBox.SetLength(0L);

            m_MessageId = (uint)id;
            ++m_SequenceNo;
            Serializer.Serialize<T>(m_DataBox, pb);
            return true;
        }
        public bool Build(EDalrotecMessageId id)
        {
            m_DataBox.SetLength(0L);

            m_MessageId = (uint)id;
            ++m_SequenceNo;
            return true;
        }
        private UInt32 m_MessageId = 0;
        private UInt32 m_SequenceNo = 0;
        private MemoryStream m_DataBox = new MemoryStream();
    }
}

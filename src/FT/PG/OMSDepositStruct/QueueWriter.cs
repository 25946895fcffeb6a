/*
 * Wraps an MSMQ queue for sending messages in a chosen format. The constructor opens the queue at
 * the given path, creating it first when it does not exist, and fixes the formatter; WriteMessage
 * then opens a fresh handle on the same path with that formatter for each send and closes it
 * afterwards. Failures in either step are rethrown as QueueWriteException carrying only the
 * original message, with code -1 for MessageQueueException and -2 for anything else.
 */
using System;
using System.Messaging;

namespace FT.PG.OMSDepositStruct
{
     #region QueueWriter Class
     // This class provides common functions to write to queue

    public class QueueWriter
    {
        private MessageQueue mqWriteQueue;
        private IMessageFormatter iMsgFmt;
        private string strWriteQueuePath = "";

        public QueueWriter(string queuepath, MessageFormat msgformat)
        {
            try
            {
                strWriteQueuePath = queuepath;
                if (MessageQueue.Exists(strWriteQueuePath))
                {
                    mqWriteQueue = new MessageQueue(strWriteQueuePath);
                }
                else
                {
                    mqWriteQueue = MessageQueue.Create(strWriteQueuePath);
                }

                // A format value outside the three listed leaves iMsgFmt null, so the queue gets a
                // null formatter.
                if (msgformat == MessageFormat.XMLFormat)
                {
                    iMsgFmt = new XmlMessageFormatter();
                }
                else if (msgformat == MessageFormat.BinaryFormat)
                {
                    iMsgFmt = new BinaryMessageFormatter();
                }
                else if (msgformat == MessageFormat.ActiveXFormat)
                {
                    iMsgFmt = new ActiveXMessageFormatter();
                }
                mqWriteQueue.Formatter = iMsgFmt;
            }
            catch (MessageQueueException mqexc)
            {
                throw new QueueWriteException(mqexc.Message, MessageQueueExceptionType.MessageQueueException);
            }
            catch (Exception exc)
            {
                throw new QueueWriteException(exc.Message, MessageQueueExceptionType.SystemException);
            }
        }

         // Write to Queue with path strWriteQueuePath
        public void WriteMessage(byte[] data)
        {
            try
            {
                // Replaces the handle from the constructor with a new one, so Close later acts on
                // the handle of the last send.
                mqWriteQueue = new MessageQueue(strWriteQueuePath);
                mqWriteQueue.Formatter = iMsgFmt;
                mqWriteQueue.Send(data);
                mqWriteQueue.Close();
            }
            catch (MessageQueueException mqexc)
            {
                throw new QueueWriteException(mqexc.Message, MessageQueueExceptionType.MessageQueueException);
            }
            catch (Exception exc)
            {
                throw new QueueWriteException(exc.Message, MessageQueueExceptionType.SystemException);
            }
        }

        public string Path
        {
            get { return strWriteQueuePath; }
        }

        public void Close()
        {
            mqWriteQueue.Close();
        }
    }
    #endregion
}

using System;
using FT.PG.OMSDepositStruct;

namespace MSMQHandler
{
    #region OrdrEQueuewriter Class
    // Writes order/deposit byte messages to an ODIN manager (or BOB host) queue.
    // The queue work itself (open or create the queue, send, wrap errors as
    // QueueWriteException) is done by FT.PG.OMSDepositStruct.QueueWriter, including
    // WriteMessage(byte[]); this class only turns the MSMQHandler format into QueueWriter's.

    public class OrdrEQueuewriter : QueueWriter
    {
        public OrdrEQueuewriter(string strpQueuePath, MSMQHandler.MessageFormat msgpFormat)
            : base(strpQueuePath, ToQueueWriterFormat(msgpFormat))
        {
        }

        private static FT.PG.OMSDepositStruct.MessageFormat ToQueueWriterFormat(MSMQHandler.MessageFormat msgpFormat)
        {
            switch (msgpFormat)
            {
                case MSMQHandler.MessageFormat.Binary:
                case MSMQHandler.MessageFormat.BinaryFormat:
                    return FT.PG.OMSDepositStruct.MessageFormat.BinaryFormat;

                case MSMQHandler.MessageFormat.Unicode:
                case MSMQHandler.MessageFormat.ByteArray:
                    // The body is the caller's byte array as it is. Of the two formatters that
                    // carry a byte[] body (binary and ActiveX), only the binary one is
                    // implemented by Mono's System.Messaging: ActiveXMessageFormatter.Write
                    // throws NotImplementedException there.
                    return FT.PG.OMSDepositStruct.MessageFormat.BinaryFormat;

                default:
                    throw new QueueWriteException("Unknown message format " + msgpFormat.ToString(), MessageQueueExceptionType.SystemException);
            }
        }
    }
    #endregion
}

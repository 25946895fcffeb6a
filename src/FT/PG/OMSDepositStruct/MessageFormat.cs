/*
 * Defines the three message body formats and two exception types that report queue failures. Each
 * exception keeps only a message string and an integer code cast from MessageQueueExceptionType,
 * so callers read -1 for a queue-level failure and -2 for any other failure through ErrorCode.
 * Message returns the stored text in place of the base Exception message.
 */
using System;

namespace FT.PG.OMSDepositStruct
{
     public enum MessageFormat
      {
          XMLFormat,    // 0
          BinaryFormat, // 1
          ActiveXFormat // 2
      }

      #region MessageQueueException

      public class QueueWriteException:Exception
      {
          private string strErrorMessage;
          private int iErrorCode;

          /// <summary>
          /// The base Exception is built with no arguments; the text lives only in strErrorMessage,
          /// which the Message override returns.
          /// </summary>
          public QueueWriteException(string strpErrorMessage, MessageQueueExceptionType mqExceptionType)
          {
              strErrorMessage = strpErrorMessage;
              iErrorCode = (int)mqExceptionType;
          }

          public override string Message
          {
              get { return strErrorMessage; }
          }

          public int ErrorCode
          {
              get { return iErrorCode; }
          }
      }

      public class QueueReadException: Exception
      {
          private string strErrorMessage;
          private int iErrorCode;

          public QueueReadException(string strpErrorMessage, MessageQueueExceptionType mqExceptionType)
          {
              strErrorMessage = strpErrorMessage;
              iErrorCode = (int)mqExceptionType;
          }
          public override string Message
          {
              get { return strErrorMessage; }
          }

          public int ErrorCode
          {
              get { return iErrorCode; }
          }
      }

      public enum MessageQueueExceptionType
      {
          /// <summary>
          /// These numeric values are what ErrorCode exposes once the constructors cast them to
          /// int.
          /// </summary>
          MessageQueueException = -1,
          SystemException = -2
      }
      #endregion
}

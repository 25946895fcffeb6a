using System;

namespace MSMQHandler
{
    /// <summary>
    /// Body format asked for by the writers of the ODIN manager and BOB queues. Every caller
    /// hands OrdrEQueuewriter a ready-made byte array, so the format only chooses the formatter
    /// that carries those bytes (see OrdrEQueuewriter).
    /// </summary>
    public enum MessageFormat
    {
        Unicode,      // 0 - fixed-width text record already encoded into bytes (BOB host)
        BinaryFormat, // 1 - deposit messages to the ODIN manager
        Binary,       // 2 - fund allocation messages to the ODIN manager
        ByteArray     // 3 - DP allocation/deallocation messages to the ODIN manager
    }
}

/*
 * Bookkeeping for one response that MessageManager waits for: the parts expected and arrived, how
 * often the sent message was resent, when the next resend is due, and which message to resend.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using System;

namespace NetworkManagement
{
    public class AwatedResponse
    {
        public int MessageTypeId { get; set; }

        public int ExpectedCount { get; set; }

        public int ArrivedCount { get; set; }

        public int RetryCount { get; set; }

        public DateTime Timeout { get; set; }

        public IMessage Message { get; set; }

        public AwatedResponse()
        {
            this.MessageTypeId = 0;
            // -1 means the count is not known yet; MessageManager never completes an entry by
            // count while ExpectedCount is -1 or below.
            this.ExpectedCount = -1;
            this.ArrivedCount = 0;
            this.RetryCount = 0;
            // Holds the request that was sent, because MessageManager resends it on timeout and
            // reads its type id to find the retry limit and the interval.
            this.Message = new UnknownMessage();
        }
    }
}

using System.Collections;
using System.Threading;
using Xunit;

namespace WildfireOcpGui.Tests
{
    public class CommandInterfaceTests
    {
        [Fact]
        public void SendQueuesBigEndianCommandLengthAndPayload()
        {
            Queue queue = new Queue();
            new Message(queue, new AutoResetEvent(false));

            Send.PrintOffset(-5);

            Message m = (Message)queue.Dequeue();
            byte[] bytes = new byte[m.GetSizeInBytes()];
            m.Serialize(bytes);
            Assert.Equal(new byte[] { 0, 0, 0, 28, 0, 0, 0, 12, 0xFF, 0xFF, 0xFF, 0xFB }, bytes);
        }
    }
}

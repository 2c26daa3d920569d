// Stand-in for PCAN-Basic's PCANBasic (a CAN adapter: a device). Each initialized channel has one receive
// queue; Write puts a frame on it, as the bus's far end (the control stand) would, and Read takes the oldest.
using System.Collections.Generic;

namespace Peak.Can.Basic
{
    public static class PCANBasic
    {
        public const ushort PCAN_USBBUS1 = 0x51;
        public const ushort PCAN_USBBUS2 = 0x52;

        private static readonly Dictionary<ushort, Queue<TPCANMsg>> channels = new Dictionary<ushort, Queue<TPCANMsg>>();

        public static TPCANStatus Initialize(ushort channel, TPCANBaudrate baudrate)
        {
            channels[channel] = new Queue<TPCANMsg>();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Uninitialize(ushort channel)
        {
            return channels.Remove(channel) ? TPCANStatus.PCAN_ERROR_OK : TPCANStatus.PCAN_ERROR_INITIALIZE;
        }

        public static TPCANStatus Read(ushort channel, out TPCANMsg message)
        {
            message = new TPCANMsg();
            Queue<TPCANMsg> queue;
            if (!channels.TryGetValue(channel, out queue)) return TPCANStatus.PCAN_ERROR_INITIALIZE;
            if (queue.Count == 0) return TPCANStatus.PCAN_ERROR_QRCVEMPTY;
            message = queue.Dequeue();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Write(ushort channel, ref TPCANMsg message)
        {
            Queue<TPCANMsg> queue;
            if (!channels.TryGetValue(channel, out queue)) return TPCANStatus.PCAN_ERROR_INITIALIZE;
            TPCANMsg copy = message;
            copy.DATA = (byte[])message.DATA.Clone();
            queue.Enqueue(copy);
            return TPCANStatus.PCAN_ERROR_OK;
        }
    }
}

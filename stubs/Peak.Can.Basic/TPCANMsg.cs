// Stand-in for PCAN-Basic's TPCANMsg: one CAN frame.
namespace Peak.Can.Basic
{
    public struct TPCANMsg
    {
        public uint ID;
        public TPCANMessageType MSGTYPE;
        public byte LEN;
        public byte[] DATA;
    }
}

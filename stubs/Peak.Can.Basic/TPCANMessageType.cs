// Stand-in for PCAN-Basic's TPCANMessageType.
namespace Peak.Can.Basic
{
    public enum TPCANMessageType : byte
    {
        PCAN_MESSAGE_STANDARD = 0x00,
    }
}

// Stand-in for PCAN-Basic's TPCANBaudrate.
namespace Peak.Can.Basic
{
    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_125K = 0x031C,
    }
}

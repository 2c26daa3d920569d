/*
 * Keeps the last pitch and revolution values decoded from CAN frames on one PCAN-Basic channel.
 * initializeCan opens the channel, and the channel must be open before reading. Each call to a
 * read method fetches at most one message and updates the fields only when that message carries
 * _vspDataId. The properties and print expose the stored values. unInitializeCan releases the
 * channel.
 */
using System;
using UnityEngine;
using Peak.Can.Basic;

[Serializable]
public class CanVspParam {
    //Attribute

    private ushort _handle;							// PCAN-Basic Channel
    /// <summary>
    /// Frames with any other ID are read and discarded without changing the stored values.
    /// </summary>
    private uint _vspDataId;						// Device ID to send
    [SerializeField]
    private float _pitchDriving;					// drehzahl/drehrichtung vorne hinten
    [SerializeField]
    private float _pitchRudder;						// drehzahl/drehrichtung links rechts

    /// <summary>
    /// Only readCan updates this value; readCanWithoutRev leaves it as it was.
    /// </summary>
    private float _revolution;						// drehzahl

    /// <summary>
    /// All three values stay 0 until a matching frame has been read.
    /// </summary>
    public CanVspParam(ushort handle, uint vspData) {
        _handle = handle;
        _vspDataId = vspData;
        _pitchDriving = 0;
        _pitchRudder = 0;
        _revolution = 0;
    }

    #region read functions
    /// <summary>
    /// The caller gets the status back, so it can tell whether a message was actually read.
    /// </summary>
    public TPCANStatus readCanWithoutRev() {
        TPCANMsg can_msg;
        TPCANStatus status;

        status = PCANBasic.Read(_handle, out can_msg);

        // Only standard-frame messages read without error are decoded; an empty receive queue or an
        // error leaves the stored pitch values unchanged.
        if (status == TPCANStatus.PCAN_ERROR_OK && can_msg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD) {
            if (can_msg.ID == _vspDataId) {
                // Two bytes form a little-endian signed 16-bit value: DATA[0]=0x18 and
                // DATA[1]=0xFC give 0xFC18, which is -1000.
                short data1 = (short)(can_msg.DATA[0] + (can_msg.DATA[1] << 8));
                short data2 = (short)(can_msg.DATA[2] + (can_msg.DATA[3] << 8));
                // Dividing by 100 turns -1000 into -10.0.
                _pitchDriving = (float)data1 / 100;
                _pitchRudder = (float)data2 / 100;
            }
        }

        return status;
    }

    public TPCANStatus readCan() {
        TPCANMsg can_msg;
        TPCANStatus status;

        status = PCANBasic.Read(_handle, out can_msg);
        if (status == TPCANStatus.PCAN_ERROR_OK && can_msg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD) {
            if (can_msg.ID == _vspDataId) {
                short data1 = (short)(can_msg.DATA[0] + (can_msg.DATA[1] << 8));
                short data2 = (short)(can_msg.DATA[2] + (can_msg.DATA[3] << 8));
                // The third value comes from bytes 4 and 5, decoded the same way as the first two.
                short data3 = (short)(can_msg.DATA[4] + (can_msg.DATA[5] << 8));

                _pitchDriving = (float)data1 / 100;
                _pitchRudder = (float)data2 / 100;
                _revolution = (float)data3 / 100;
            }
        }

        return status;
    }
    #endregion

    #region can initialize/uninitialize
    public TPCANStatus initializeCan() {
        // The bit rate is fixed at 125 kbit/s and has to match the other devices on the bus.
        return PCANBasic.Initialize(_handle, TPCANBaudrate.PCAN_BAUD_125K);
    }

    public TPCANStatus unInitializeCan() {
        return PCANBasic.Uninitialize(_handle);
    }
    #endregion

    #region get/set anchor
    public float PitchDriving {
        get { return _pitchDriving; }
    }

    public float PitchRudder {
        get { return _pitchRudder; }
    }

    public float Revolution {
        get { return _revolution; }
    }

    public string print() {
        string toprint = string.Empty;
        toprint += "pitchDriving: " + _pitchDriving + " ";
        toprint += "pitchRudder: " + _pitchRudder + " ";
        toprint += "revolution: " + _revolution + " ";
        return toprint;

    }
    #endregion
}

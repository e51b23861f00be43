/*
 * Serializable serial-port settings for an electronic scale: port name, baud rate and data bits.
 * Their defaults are an empty port name, 9600 and 8, and values are stored as given without range
 * checks.
 */
using System.IO.Ports;

namespace CM.Models.Settings
{
    [System.Serializable]
    public class ElectronicBalanceSetting
    {
        string _portName = "";
        /// <summary>
        /// 连接计算机串口名称
        /// </summary>
        public string PortName { get => _portName; set => _portName = value; }

        int _baudRate = 9600;

        /// <summary>
        /// 波特率为 9600用途：电子秤
        /// </summary>
        public int BaudRate { get => _baudRate; set => _baudRate = value; }

        int _dataBits = 8;
        /// <summary>
        /// 无效数据位个数：0
        ///每个数据位个数：8 
        /// </summary>
        public int DataBits { get => _dataBits; set => _dataBits = value; }
    }
}

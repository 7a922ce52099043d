using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Modbus.Message;
using Modbus.Utility;

namespace SensorSPTools.Common
{
    public static class publicFun
    {
        /// <summary>
        /// Bytes as hex text, two digits each, separated by spaces: "01 03 00 00".
        /// </summary>
        public static string byteToHexStr(byte[] bytes)
        {
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Hex text, with or without spaces, as bytes: "01 03" and "0103" give 01, 03.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            hex = Regex.Replace(hex, @"\s", "");
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// Two bytes, the high byte first, as a register address: 01 00 gives 0x0100.
        /// </summary>
        public static ushort byteToUshort(byte[] bytes)
        {
            return (ushort)(bytes[0] << 8 | bytes[1]);
        }

        /// <summary>
        /// Whether the text is whole bytes of hex, two digits each, spaces allowed between them.
        /// </summary>
        public static bool IsHexString(string text)
        {
            return Regex.IsMatch(text, @"^\s*([0-9A-Fa-f]{2}\s*)+$");
        }

        /// <summary>
        /// Evaluates an arithmetic expression, such as "253/10".
        /// </summary>
        public static object CalcByDataTable(string expression)
        {
            return new DataTable().Compute(expression, "");
        }

        /// <summary>
        /// The message's frame followed by its CRC16/Modbus, low byte first.
        /// </summary>
        public static byte[] BuildMessageFrame(IModbusMessage message)
        {
            return BuildMessageFrame(message.MessageFrame);
        }

        /// <summary>
        /// The bytes followed by their CRC16/Modbus, low byte first.
        /// </summary>
        public static byte[] BuildMessageFrame(byte[] data)
        {
            return data.Concat(ModbusUtility.CalculateCrc(data)).ToArray();
        }
    }
}

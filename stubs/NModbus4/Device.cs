// Stands in for NModbus4's Modbus.Device, Modbus.Utility and SlaveException, which no registry here
// serves: a Modbus RTU master on a System.IO.Ports.SerialPort.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus
{
    /// <summary>The slave answered with an exception reply.</summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte exceptionCode)
            : base($"Function code {functionCode:X2}: exception code {exceptionCode}.")
        {
        }
    }
}

namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>The CRC16/Modbus of the data, low byte first as it goes on the line.</summary>
        public static byte[] CalculateCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}

namespace Modbus.Device
{
    public class ModbusSerialMaster
    {
        private readonly SerialPort serialPort;

        private ModbusSerialMaster(SerialPort serialPort)
        {
            this.serialPort = serialPort;
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(serialPort);
        }

        /// <summary>
        /// Sends the request with its CRC and reads the reply, as long as its function code says.
        /// Silence past the port's ReadTimeout throws TimeoutException, a reply that fails its CRC or
        /// answers another slave or function throws IOException, an exception reply SlaveException.
        /// </summary>
        public TResponse ExecuteCustomMessage<TResponse>(IModbusMessage request) where TResponse : IModbusMessage, new()
        {
            byte[] frame = request.MessageFrame;
            serialPort.DiscardInBuffer();
            serialPort.Write(frame.Concat(ModbusUtility.CalculateCrc(frame)).ToArray(), 0, frame.Length + 2);

            var reply = new List<byte>(Read(2));
            byte function = reply[1];
            if ((function & 0x80) != 0)
            {
                reply.AddRange(Read(3));
            }
            else if (function >= 0x01 && function <= 0x04)
            {
                reply.AddRange(Read(1));
                reply.AddRange(Read(reply[2] + 2));
            }
            else if (function == 0x05 || function == 0x06 || function == 0x0F || function == 0x10)
            {
                reply.AddRange(Read(6));
            }
            else
            {
                throw new IOException($"The reply's function code {function:X2} is unknown.");
            }

            byte[] body = reply.Take(reply.Count - 2).ToArray();
            if (!ModbusUtility.CalculateCrc(body).SequenceEqual(reply.Skip(body.Length)))
            {
                throw new IOException("The reply's CRC does not match its bytes.");
            }
            if (body[0] != request.SlaveAddress || (function & 0x7F) != request.FunctionCode)
            {
                throw new IOException("The reply answers another slave or function.");
            }
            if ((function & 0x80) != 0)
            {
                throw new SlaveException(request.FunctionCode, body[2]);
            }
            var response = new TResponse();
            response.Initialize(body);
            return response;
        }

        private byte[] Read(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                read += serialPort.Read(buffer, read, count - read);
            }
            return buffer;
        }
    }
}

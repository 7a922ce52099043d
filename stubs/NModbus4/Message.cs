// Stands in for NModbus4's Modbus.Message, which no registry here serves: the requests and
// responses that frmMain and ModbusManager use. Each message keeps its protocol data unit as the
// bytes that stand on the line, so a message read from a frame gives back the same frame.
using System;
using System.Linq;
using Modbus.Data;

namespace Modbus.Message
{
    public interface IModbusMessage
    {
        byte SlaveAddress { get; }

        byte FunctionCode { get; }

        /// <summary>The slave address followed by the protocol data unit, without the CRC.</summary>
        byte[] MessageFrame { get; }

        /// <summary>Reads the message from a frame without its CRC.</summary>
        void Initialize(byte[] frame);
    }

    public abstract class ModbusMessage : IModbusMessage
    {
        private byte[] pdu = new byte[1];

        protected ModbusMessage()
        {
        }

        protected ModbusMessage(byte slaveAddress, byte functionCode, ushort address, ushort value, params byte[] data)
        {
            SlaveAddress = slaveAddress;
            pdu = new byte[] { functionCode, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value }.Concat(data).ToArray();
        }

        public byte SlaveAddress { get; private set; }

        public byte FunctionCode => pdu[0];

        public byte[] MessageFrame => new[] { SlaveAddress }.Concat(pdu).ToArray();

        /// <summary>The length a frame of this message must have, told from its first bytes.</summary>
        protected virtual int FrameLength(byte[] frame) => 6;

        public void Initialize(byte[] frame)
        {
            if (frame.Length < 3 || frame.Length != FrameLength(frame))
            {
                throw new FormatException($"A frame of {frame.Length} bytes does not hold a {GetType().Name}.");
            }
            SlaveAddress = frame[0];
            pdu = frame.Skip(1).ToArray();
        }

        /// <summary>The bytes after the byte count of a read response.</summary>
        protected byte[] Values => pdu.Skip(2).ToArray();
    }

    public class ReadCoilsInputsRequest : ModbusMessage
    {
        public ReadCoilsInputsRequest()
        {
        }

        public ReadCoilsInputsRequest(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            : base(slaveAddress, functionCode, startAddress, numberOfPoints)
        {
        }
    }

    public class ReadHoldingInputRegistersRequest : ModbusMessage
    {
        public ReadHoldingInputRegistersRequest()
        {
        }

        public ReadHoldingInputRegistersRequest(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            : base(slaveAddress, functionCode, startAddress, numberOfPoints)
        {
        }
    }

    public class ReadCoilsInputsResponse : ModbusMessage
    {
        protected override int FrameLength(byte[] frame) => 3 + frame[2];

        /// <summary>Every bit of the reply's data bytes, the first point's bit first.</summary>
        public DiscreteCollection Data =>
            new DiscreteCollection(Values.SelectMany(b => Enumerable.Range(0, 8).Select(i => (b >> i & 1) == 1)).ToList());
    }

    public class ReadHoldingInputRegistersResponse : ModbusMessage
    {
        protected override int FrameLength(byte[] frame) => 3 + frame[2];

        public RegisterCollection Data
        {
            get
            {
                byte[] values = Values;
                return new RegisterCollection(Enumerable.Range(0, values.Length / 2).Select(i => (ushort)(values[2 * i] << 8 | values[2 * i + 1])).ToList());
            }
        }
    }

    public class WriteSingleCoilRequestResponse : ModbusMessage
    {
    }

    public class WriteSingleRegisterRequestResponse : ModbusMessage
    {
        public WriteSingleRegisterRequestResponse()
        {
        }

        public WriteSingleRegisterRequestResponse(byte slaveAddress, ushort startAddress, ushort registerValue)
            : base(slaveAddress, 0x06, startAddress, registerValue)
        {
        }
    }

    /// <summary>
    /// A request to write several points: it carries the byte count and the values.
    /// </summary>
    public abstract class WriteMultipleRequest : ModbusMessage
    {
        protected WriteMultipleRequest()
        {
        }

        protected WriteMultipleRequest(byte slaveAddress, byte functionCode, ushort startAddress, ushort count, byte[] data)
            : base(slaveAddress, functionCode, startAddress, count, new[] { (byte)data.Length }.Concat(data).ToArray())
        {
        }

        protected override int FrameLength(byte[] frame) => frame.Length > 6 ? 7 + frame[6] : 7;
    }

    public class WriteMultipleCoilsRequest : WriteMultipleRequest
    {
    }

    /// <summary>The slave's reply to a write of several coils: the start address and the count.</summary>
    public class WriteMultipleCoilsResponse : ModbusMessage
    {
    }

    public class WriteMultipleRegistersRequest : WriteMultipleRequest
    {
        public WriteMultipleRegistersRequest()
        {
        }

        public WriteMultipleRegistersRequest(byte slaveAddress, ushort startAddress, RegisterCollection data)
            : base(slaveAddress, 0x10, startAddress, (ushort)data.Count, data.SelectMany(v => new[] { (byte)(v >> 8), (byte)v }).ToArray())
        {
        }
    }

    public class WriteMultipleRegistersResponse : ModbusMessage
    {
    }

    public static class ModbusMessageFactory
    {
        /// <summary>Reads a request from a frame without its CRC, its type told by the function code.</summary>
        public static IModbusMessage CreateModbusRequest(byte[] frame)
        {
            ModbusMessage request;
            switch (frame.Length > 1 ? frame[1] : 0)
            {
                case 0x01:
                case 0x02:
                    request = new ReadCoilsInputsRequest();
                    break;
                case 0x03:
                case 0x04:
                    request = new ReadHoldingInputRegistersRequest();
                    break;
                case 0x05:
                    request = new WriteSingleCoilRequestResponse();
                    break;
                case 0x06:
                    request = new WriteSingleRegisterRequestResponse();
                    break;
                case 0x0F:
                    request = new WriteMultipleCoilsRequest();
                    break;
                case 0x10:
                    request = new WriteMultipleRegistersRequest();
                    break;
                default:
                    throw new ArgumentException("The frame holds no request of a known function code.");
            }
            request.Initialize(frame);
            return request;
        }
    }
}

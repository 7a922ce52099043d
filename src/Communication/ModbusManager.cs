using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Modbus.Data;
using Modbus.Device;
using Modbus.Message;
using SensorSPTools.Common;

namespace SensorSPTools.Communication
{
    /// <summary>
    /// The Modbus RTU master on the chosen serial port. Each call logs the frame it sends and gives
    /// null when no valid reply comes (silence, a bad CRC, an exception reply); the cause goes to
    /// the log file.
    /// </summary>
    public class ModbusManager
    {
        public static ModbusManager Instance;

        // The polling timer and the buttons share one line: a request waits until the one before
        // it has its reply.
        private static readonly SemaphoreSlim lineLock = new SemaphoreSlim(1, 1);

        private readonly SerialPort serialPort;
        private ModbusSerialMaster master;

        public ModbusManager(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits)
            {
                ReadTimeout = 1000,
                WriteTimeout = 1000
            };
        }

        /// <summary>
        /// False once the port is closed, or gone from the system.
        /// </summary>
        public bool IsConnect
        {
            get { return serialPort.IsOpen && (SerialPort.GetPortNames().Contains(serialPort.PortName) || File.Exists(serialPort.PortName)); }
        }

        public bool Connect()
        {
            try
            {
                serialPort.Open();
                master = ModbusSerialMaster.CreateRtu(serialPort);
                return true;
            }
            catch (Exception ex)
            {
                SerilogWrapper.instance.Error($"[ModbusManager] {serialPort.PortName} ", ex);
                return false;
            }
        }

        public void Disconnect()
        {
            serialPort.Close();
        }

        public Task<ReadCoilsInputsResponse> ReadCoil(byte function, byte slave, ushort register, ushort count)
        {
            return Execute<ReadCoilsInputsResponse>(new ReadCoilsInputsRequest(function, slave, register, count));
        }

        public Task<ReadHoldingInputRegistersResponse> ReadHolding(byte function, byte slave, ushort register, ushort count)
        {
            return Execute<ReadHoldingInputRegistersResponse>(new ReadHoldingInputRegistersRequest(function, slave, register, count));
        }

        public Task<WriteSingleRegisterRequestResponse> WriteSingleHolding(byte slave, ushort register, ushort value)
        {
            return Execute<WriteSingleRegisterRequestResponse>(new WriteSingleRegisterRequestResponse(slave, register, value));
        }

        public Task<WriteMultipleRegistersResponse> WriteMultipleHolding(byte slave, ushort register, RegisterCollection data)
        {
            return Execute<WriteMultipleRegistersResponse>(new WriteMultipleRegistersRequest(slave, register, data));
        }

        /// <summary>
        /// Sends a frame as the user gave it, its CRC last, and gives the reply as T. A frame whose
        /// CRC does not match would not be understood by the sensor, so it is not sent.
        /// </summary>
        public Task<T> SendMsg<T>(byte[] frame) where T : IModbusMessage, new()
        {
            return Execute<T>(frame, () =>
            {
                byte[] body = frame.Take(frame.Length - 2).ToArray();
                if (!publicFun.BuildMessageFrame(body).SequenceEqual(frame))
                {
                    throw new InvalidDataException("The frame's CRC does not match its bytes.");
                }
                return ModbusMessageFactory.CreateModbusRequest(body);
            });
        }

        private Task<T> Execute<T>(IModbusMessage request) where T : IModbusMessage, new()
        {
            return Execute<T>(publicFun.BuildMessageFrame(request), () => request);
        }

        private async Task<T> Execute<T>(byte[] frame, Func<IModbusMessage> request) where T : IModbusMessage, new()
        {
            await lineLock.WaitAsync();
            try
            {
                frmMain.frm.logger(TraceType.Send, publicFun.byteToHexStr(frame));
                return await Task.Run(() => master.ExecuteCustomMessage<T>(request()));
            }
            catch (Exception ex)
            {
                SerilogWrapper.instance.Error($"[ModbusManager] {publicFun.byteToHexStr(frame)} ", ex);
                return default(T);
            }
            finally
            {
                lineLock.Release();
            }
        }
    }
}

// Stand-in for the ModbusLib library that the tool was written against, which no package registry
// serves: a small working Modbus master with TCP (MBAP header), RTU (CRC-16) and ASCII (LRC)
// framing over a socket (stream or datagram) or a serial port, and the request/reply coding that
// the tool's slave simulator window answers with. Only the members that the tool calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using ModbusLib.Protocols;

namespace ModbusLib
{
    /// <summary>
    /// A link to a device: sends one frame and collects the reply until the codec finds it whole.
    /// A reply that does not come in time throws.
    /// </summary>
    public interface ICommClient
    {
        byte[] Query(byte[] request, Func<IList<byte>, bool> isWhole);
    }

    /// <summary>
    /// The outcome of a request: Ack, an exception reply from the device (its code in
    /// Data.ExceptionCode), or a failure (no reply, a broken link or a bad frame).
    /// </summary>
    public class CommResponse
    {
        public const int Ack = 0;
        public const int ExceptionReply = 1;
        public const int Failure = 2;

        public CommResponse(ModbusCommand data, int status)
        {
            Data = data;
            Status = status;
        }

        public ModbusCommand Data { get; }
        public int Status { get; }
    }

    /// <summary>
    /// One Modbus request and, once executed, its reply. Data holds register words; coil states
    /// travel in words whose high byte holds coils 0 to 7 (bit k is coil k) and low byte coils 8 to
    /// 15, so the words are the coil bytes of the frame taken two at a time.
    /// </summary>
    public class ModbusCommand
    {
        public ModbusCommand(byte functionCode)
        {
            FunctionCode = functionCode;
        }

        public byte FunctionCode { get; }
        public ushort Offset { get; set; }
        public ushort Count { get; set; }
        public int TransId { get; set; }
        public ushort[] Data { get; set; }
        public byte ExceptionCode { get; set; }
    }

    public class ModbusClient
    {
        private readonly IModbusCodec _codec;

        public ModbusClient(IModbusCodec codec)
        {
            _codec = codec;
        }

        /// <summary>The slave (unit) id that requests go to.</summary>
        public byte Address { get; set; }

        public event Action<byte[]> OutgoingData;
        public event Action<byte[]> IncommingData;

        public CommResponse ExecuteGeneric(ICommClient client, ModbusCommand command)
        {
            try
            {
                byte[] request = _codec.Frame(Address, command.TransId, ModbusPdu.Request(command));
                OutgoingData?.Invoke(request);
                byte[] reply = client.Query(request, _codec.IsWhole);
                IncommingData?.Invoke(reply);
                byte[] pdu = _codec.Unframe(reply, out byte address, out int transId);
                if (address != Address || (transId >= 0 && transId != (ushort)command.TransId))
                    throw new InvalidDataException("The reply belongs to another request.");
                bool ack = ModbusPdu.ReadReply(command, pdu);
                return new CommResponse(command, ack ? CommResponse.Ack : CommResponse.ExceptionReply);
            }
            catch (Exception)
            {
                return new CommResponse(command, CommResponse.Failure);
            }
        }
    }

    public static class CommClientExtensions
    {
        public static ICommClient GetClient(this SerialPort port) => new SerialClient(port);

        /// <summary>A connected socket: a byte stream for TCP, one datagram a frame for UDP.</summary>
        public static ICommClient GetClient(this Socket socket) => new SocketClient(socket);
    }

    internal class SocketClient : ICommClient
    {
        private readonly Socket _socket;

        public SocketClient(Socket socket)
        {
            _socket = socket;
            // A socket without a receive timeout (UDP here) would wait for ever on a lost reply.
            if (_socket.ReceiveTimeout <= 0)
                _socket.ReceiveTimeout = 1000;
        }

        public byte[] Query(byte[] request, Func<IList<byte>, bool> isWhole)
        {
            var buffer = new byte[2048];
            // Drops what a reply that came too late left behind.
            while (_socket.Available > 0)
                _socket.Receive(buffer);
            _socket.Send(request);
            var reply = new List<byte>();
            while (!isWhole(reply))
            {
                int n = _socket.Receive(buffer);
                if (n == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                reply.AddRange(buffer.Take(n));
            }
            return reply.ToArray();
        }
    }

    internal class SerialClient : ICommClient
    {
        private readonly SerialPort _port;

        public SerialClient(SerialPort port)
        {
            _port = port;
            if (_port.ReadTimeout <= 0)
                _port.ReadTimeout = 1000;
        }

        public byte[] Query(byte[] request, Func<IList<byte>, bool> isWhole)
        {
            _port.DiscardInBuffer();
            _port.Write(request, 0, request.Length);
            var reply = new List<byte>();
            while (!isWhole(reply))
                reply.Add((byte)_port.ReadByte());
            return reply.ToArray();
        }
    }
}

namespace ModbusLib.Protocols
{
    /// <summary>How a protocol data unit (function code and data) travels on a link.</summary>
    public interface IModbusCodec
    {
        byte[] Frame(byte address, int transId, byte[] pdu);

        bool IsWhole(IList<byte> frame);

        /// <summary>Checks the framing and returns the PDU; transId is -1 where the framing has none.</summary>
        byte[] Unframe(byte[] frame, out byte address, out int transId);
    }

    /// <summary>The function codes 1 to 6, 15 and 16, both ways.</summary>
    public static class ModbusPdu
    {
        public static byte[] Request(ModbusCommand command)
        {
            var pdu = new List<byte> { command.FunctionCode };
            AddWord(pdu, command.Offset);
            switch (command.FunctionCode)
            {
                case 5:
                    AddWord(pdu, command.Data[0] != 0 ? 0xFF00 : 0);
                    break;
                case 6:
                    AddWord(pdu, command.Data[0]);
                    break;
                case 15:
                    AddWord(pdu, command.Count);
                    pdu.Add((byte)((command.Count + 7) / 8));
                    AddBytes(pdu, command.Data, (command.Count + 7) / 8);
                    break;
                case 16:
                    AddWord(pdu, command.Count);
                    pdu.Add((byte)(command.Count * 2));
                    AddBytes(pdu, command.Data, command.Count * 2);
                    break;
                default:
                    AddWord(pdu, command.Count);
                    break;
            }
            return pdu.ToArray();
        }

        /// <summary>Reads a reply into the command; false for an exception reply.</summary>
        public static bool ReadReply(ModbusCommand command, byte[] pdu)
        {
            if (pdu[0] == (command.FunctionCode | 0x80))
            {
                command.ExceptionCode = pdu[1];
                return false;
            }
            if (pdu[0] != command.FunctionCode)
                throw new InvalidDataException("The reply is for another function.");
            if (command.FunctionCode <= 4)
                command.Data = Words(pdu, 2, pdu[1]);
            return true;
        }

        /// <summary>The slave side: a request as a command.</summary>
        public static ModbusCommand ReadRequest(byte[] pdu)
        {
            var command = new ModbusCommand(pdu[0]) { Offset = Word(pdu, 1), Count = 1 };
            switch (command.FunctionCode)
            {
                case 5:
                    command.Data = new ushort[] { (ushort)(Word(pdu, 3) == 0xFF00 ? 1 : 0) };
                    break;
                case 6:
                    command.Data = new[] { Word(pdu, 3) };
                    break;
                case 15:
                case 16:
                    command.Count = Word(pdu, 3);
                    command.Data = Words(pdu, 6, pdu[5]);
                    break;
                default:
                    if (pdu.Length >= 5)
                        command.Count = Word(pdu, 3);
                    break;
            }
            return command;
        }

        /// <summary>The slave side: the reply to a command that the slave has carried out.</summary>
        public static byte[] Reply(ModbusCommand command)
        {
            if (command.ExceptionCode != 0)
                return new byte[] { (byte)(command.FunctionCode | 0x80), command.ExceptionCode };
            var pdu = new List<byte> { command.FunctionCode };
            switch (command.FunctionCode)
            {
                case 1:
                case 2:
                    pdu.Add((byte)((command.Count + 7) / 8));
                    AddBytes(pdu, command.Data, (command.Count + 7) / 8);
                    break;
                case 3:
                case 4:
                    pdu.Add((byte)(command.Count * 2));
                    AddBytes(pdu, command.Data, command.Count * 2);
                    break;
                case 5:
                case 6:
                    return Request(command);
                default:
                    AddWord(pdu, command.Offset);
                    AddWord(pdu, command.Count);
                    break;
            }
            return pdu.ToArray();
        }

        /// <summary>The length of the reply PDU that starts at index at, or -1 while it is not yet known.</summary>
        internal static int ReplyLength(IList<byte> frame, int at)
        {
            if (frame.Count <= at)
                return -1;
            if ((frame[at] & 0x80) != 0)
                return 2;
            if (frame[at] <= 4)
                return frame.Count > at + 1 ? 2 + frame[at + 1] : -1;
            return 5;
        }

        private static ushort Word(byte[] bytes, int at) => (ushort)(bytes[at] << 8 | bytes[at + 1]);

        private static ushort[] Words(byte[] bytes, int at, int byteCount)
        {
            var words = new ushort[(byteCount + 1) / 2];
            for (int i = 0; i < byteCount; i++)
                words[i / 2] |= (ushort)(bytes[at + i] << (i % 2 == 0 ? 8 : 0));
            return words;
        }

        private static void AddWord(List<byte> bytes, int word)
        {
            bytes.Add((byte)(word >> 8));
            bytes.Add((byte)word);
        }

        private static void AddBytes(List<byte> bytes, ushort[] words, int byteCount)
        {
            for (int i = 0; i < byteCount; i++)
                bytes.Add((byte)(i % 2 == 0 ? words[i / 2] >> 8 : words[i / 2]));
        }
    }

    /// <summary>Modbus TCP: a 7-byte MBAP header (transaction id, protocol 0, length, unit id).</summary>
    public class ModbusTcpCodec : IModbusCodec
    {
        public byte[] Frame(byte address, int transId, byte[] pdu)
        {
            var frame = new byte[7 + pdu.Length];
            frame[0] = (byte)(transId >> 8);
            frame[1] = (byte)transId;
            frame[4] = (byte)((pdu.Length + 1) >> 8);
            frame[5] = (byte)(pdu.Length + 1);
            frame[6] = address;
            pdu.CopyTo(frame, 7);
            return frame;
        }

        public bool IsWhole(IList<byte> frame) => frame.Count >= 7 && frame.Count >= 6 + (frame[4] << 8 | frame[5]);

        public byte[] Unframe(byte[] frame, out byte address, out int transId)
        {
            if (frame[2] != 0 || frame[3] != 0)
                throw new InvalidDataException("Not a Modbus frame.");
            transId = frame[0] << 8 | frame[1];
            address = frame[6];
            return frame.Skip(7).ToArray();
        }
    }

    /// <summary>Modbus RTU: address, PDU, CRC-16 (low byte first).</summary>
    public class ModbusRtuCodec : IModbusCodec
    {
        public byte[] Frame(byte address, int transId, byte[] pdu)
        {
            var frame = new byte[pdu.Length + 3];
            frame[0] = address;
            pdu.CopyTo(frame, 1);
            ushort crc = Crc(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }

        public bool IsWhole(IList<byte> frame)
        {
            int length = ModbusPdu.ReplyLength(frame, 1);
            return length >= 0 && frame.Count >= length + 3;
        }

        public byte[] Unframe(byte[] frame, out byte address, out int transId)
        {
            if (Crc(frame, frame.Length - 2) != (frame[frame.Length - 2] | frame[frame.Length - 1] << 8))
                throw new InvalidDataException("CRC error.");
            address = frame[0];
            transId = -1;
            return frame.Skip(1).Take(frame.Length - 3).ToArray();
        }

        private static ushort Crc(byte[] bytes, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }

    /// <summary>Modbus ASCII: ':', address, PDU and LRC as hex digits, CR LF.</summary>
    public class ModbusAsciiCodec : IModbusCodec
    {
        public byte[] Frame(byte address, int transId, byte[] pdu)
        {
            var bytes = new[] { address }.Concat(pdu).ToList();
            bytes.Add((byte)-bytes.Sum(b => b));
            return System.Text.Encoding.ASCII.GetBytes(":" + string.Concat(bytes.Select(b => b.ToString("X2"))) + "\r\n");
        }

        public bool IsWhole(IList<byte> frame) => frame.Count >= 3 && frame[0] == ':' && frame[frame.Count - 2] == '\r' && frame[frame.Count - 1] == '\n';

        public byte[] Unframe(byte[] frame, out byte address, out int transId)
        {
            var bytes = new byte[(frame.Length - 3) / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(System.Text.Encoding.ASCII.GetString(frame, 1 + 2 * i, 2), 16);
            if ((byte)bytes.Sum(b => b) != 0)
                throw new InvalidDataException("LRC error.");
            address = bytes[0];
            transId = -1;
            return bytes.Skip(1).Take(bytes.Length - 2).ToArray();
        }
    }
}

// Stand-in for SQL Server: speaks as much TDS on 127.0.0.1 as SqlConnection needs to log in with a SQL login, and answers every batch, RPC call and transaction request with an empty result; it stores nothing.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        // Message types (MS-TDS 2.2.3.1.1).
        private const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, TransactionManager = 0x0E, PreLogin = 0x12;
        // Tokens (MS-TDS 2.2.7).
        private const byte EnvChange = 0xE3, LoginAck = 0xAD, Done = 0xFD, DoneProc = 0xFE;
        private const ushort DoneCount = 0x0010, DoneAttention = 0x0020;
        // Packets sent before the client has agreed a bigger size must fit the login packet size.
        private const int PacketSize = 4096;

        /// <summary>
        /// Usage: SqlServer.exe port. Serves until killed.
        /// </summary>
        public static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            long transaction = 0;
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        var reply = new BinaryWriter(new MemoryStream());
                        switch (type)
                        {
                            case PreLogin: WritePreLogin(reply); break;
                            case Login7: WriteLogin(reply, message); break;
                            case TransactionManager: transaction = WriteTransaction(reply, message, transaction); break;
                            case Attention: WriteDone(reply, Done, DoneAttention); break;
                            case Rpc: WriteDone(reply, DoneProc, DoneCount); break;
                            default: WriteDone(reply, Done, DoneCount); break;
                        }
                        WriteMessage(stream, ((MemoryStream)reply.BaseStream).ToArray());
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Joins the packets of one message; null when the client has gone.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(stream, header, 8))
                {
                    return null;
                }
                type = header[0];
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, payload, payload.Length))
                {
                    return null;
                }
                message.Write(payload, 0, payload.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static void WriteMessage(Stream stream, byte[] message)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(PacketSize - 8, message.Length - offset);
                bool last = offset + length == message.Length;
                int size = length + 8;
                stream.Write(new byte[] { Reply, (byte)(last ? 0x01 : 0x00), (byte)(size >> 8), (byte)size, 0, 0, packetId++, 0 }, 0, 8);
                stream.Write(message, offset, length);
                offset += length;
            }
            while (offset < message.Length);
        }

        /// <summary>
        /// Version, encryption not supported (so the login travels without TLS), instance found, no MARS.
        /// </summary>
        private static void WritePreLogin(BinaryWriter w)
        {
            byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write(tokens[i]);
                WriteBigEndian(w, (ushort)offset);
                WriteBigEndian(w, (ushort)options[i].Length);
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] option in options)
            {
                w.Write(option);
            }
        }

        /// <summary>
        /// Any login is accepted: the database it names, a collation, LOGINACK for TDS 7.4, DONE.
        /// </summary>
        private static void WriteLogin(BinaryWriter w, byte[] login)
        {
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string database = length > 0 ? Encoding.Unicode.GetString(login, offset, length * 2) : "master";
            WriteEnvChange(w, 1, VarChar(database), VarChar(""));
            // Collation: LCID 0x0409, case-insensitive, sort id 52 (code page 1252).
            WriteEnvChange(w, 7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
            byte[] name = VarChar("SQL Server stand-in");
            w.Write(LoginAck);
            w.Write((ushort)(1 + 4 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write(name);
            w.Write(new byte[] { 11, 0, 0, 0 });
            WriteDone(w, Done, 0);
        }

        /// <summary>
        /// Begin hands out a new transaction descriptor; commit and rollback end it. Nothing is kept
        /// but the descriptor.
        /// </summary>
        private static long WriteTransaction(BinaryWriter w, byte[] request, long transaction)
        {
            // The request type follows the ALL_HEADERS block, whose first four bytes give its length.
            ushort requestType = BitConverter.ToUInt16(request, BitConverter.ToInt32(request, 0));
            if (requestType == 5)
            {
                transaction++;
                WriteEnvChange(w, 8, Descriptor(transaction), new byte[] { 0 });
            }
            else if (requestType == 7 || requestType == 8)
            {
                WriteEnvChange(w, (byte)(requestType == 7 ? 9 : 10), new byte[] { 0 }, Descriptor(transaction));
            }
            WriteDone(w, Done, 0);
            return transaction;
        }

        private static byte[] Descriptor(long transaction)
        {
            byte[] value = new byte[9];
            value[0] = 8;
            BitConverter.GetBytes(transaction).CopyTo(value, 1);
            return value;
        }

        private static void WriteEnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write(EnvChange);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write(newValue);
            w.Write(oldValue);
        }

        private static void WriteDone(BinaryWriter w, byte token, ushort status)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(0L);
        }

        /// <summary>
        /// B_VARCHAR: length in characters, then UTF-16.
        /// </summary>
        private static byte[] VarChar(string value)
        {
            byte[] text = Encoding.Unicode.GetBytes(value);
            byte[] result = new byte[text.Length + 1];
            result[0] = (byte)value.Length;
            text.CopyTo(result, 1);
            return result;
        }

        private static void WriteBigEndian(BinaryWriter w, ushort value)
        {
            w.Write((byte)(value >> 8));
            w.Write((byte)value);
        }
    }
}

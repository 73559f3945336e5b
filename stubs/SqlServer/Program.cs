// Stand-in for SQL Server, which cannot be had on these machines. It listens on 127.0.0.1 and
// speaks just enough of SQL Server's protocol (TDS) for System.Data.SqlClient 4.9.1: login, stored
// procedure calls with int and string parameters, result sets, rows affected and errors. Each
// procedure runs on MariaDB through MySqlConnector, and what MariaDB returns is sent back; the
// procedures themselves live in db/schema.sql, none here.
// Usage: dotnet SqlServer.dll <port> "<MariaDB connection string>"
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

namespace SqlServer
{
    public static class Program
    {
        const int PacketSize = 4096;
        // Collation sent at login and with every string column: Latin1_General_CI_AS.
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static string MariaDb;

        public static void Main(string[] args)
        {
            MariaDb = args[1];
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type, status;
                    byte[] message;
                    while (ReadMessage(stream, out type, out status, out message))
                    {
                        if ((status & 0x02) != 0) continue; // the client asked to ignore it
                        byte[] reply;
                        switch (type)
                        {
                            case 0x12: reply = PreLoginReply(); break;
                            case 0x10: reply = LoginReply(message); break;
                            case 0x03: reply = Rpc(message); break;
                            case 0x06: reply = Tokens(w => Done(w, 0xFD, 0x0020, 0, 0)); break;
                            // Any other message type, such as a plain SQL batch, gets this error,
                            // whereas SQL Server would run the batch; clients here can only call
                            // stored procedures.
                            default: reply = ErrorReply("Only stored procedure calls are supported.", 0, ""); break;
                        }
                        Send(stream, reply);
                    }
                }
                catch (IOException) { }
            }
        }

        // Joins the packets of one message until the end-of-message status bit.
        static bool ReadMessage(Stream stream, out byte type, out byte status, out byte[] message)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            status = 0;
            message = null;
            do
            {
                if (!ReadExactly(stream, header, 8)) return false;
                type = header[0];
                status = header[1];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(stream, body, body.Length)) return false;
                payload.Write(body, 0, body.Length);
            } while ((status & 0x01) == 0);
            message = payload.ToArray();
            return true;
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        // Sends a reply as type 0x04 packets of at most PacketSize bytes; the last has status 0x01.
        static void Send(Stream stream, byte[] reply)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, reply.Length - offset);
                bool last = offset + length == reply.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Array.Copy(reply, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < reply.Length);
            stream.Flush();
        }

        static byte[] PreLoginReply()
        {
            // Option table (token, big-endian offset and length), 0xFF, then the option data:
            // VERSION, ENCRYPTION 0x02 (not supported, so the client sends all in plain),
            // INSTOPT, an empty THREADID, MARS off.
            byte[] data = { 15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 };
            int[][] options = { new[] { 0x00, 0, 6 }, new[] { 0x01, 6, 1 }, new[] { 0x02, 7, 1 },
                                new[] { 0x03, 8, 0 }, new[] { 0x04, 8, 1 } };
            int tableLength = options.Length * 5 + 1;
            MemoryStream ms = new MemoryStream();
            foreach (int[] option in options)
            {
                int offset = tableLength + option[1];
                ms.Write(new[] { (byte)option[0], (byte)(offset >> 8), (byte)offset, (byte)0, (byte)option[2] }, 0, 5);
            }
            ms.WriteByte(0xFF);
            ms.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        static byte[] LoginReply(byte[] login)
        {
            // The password is not checked. The database named in LOGIN7 is echoed back.
            int at = BitConverter.ToUInt16(login, 68), count = BitConverter.ToUInt16(login, 70);
            string database = Encoding.Unicode.GetString(login, at, count * 2);
            return Tokens(w =>
            {
                WithLength(w, 0xE3, b => { b.Write((byte)1); BVarChar(b, database); BVarChar(b, "master"); });
                WithLength(w, 0xE3, b => { b.Write((byte)7); b.Write((byte)Collation.Length); b.Write(Collation); b.Write((byte)0); });
                WithLength(w, 0xE3, b => { b.Write((byte)4); BVarChar(b, PacketSize.ToString()); BVarChar(b, PacketSize.ToString()); });
                WithLength(w, 0xAD, b =>
                {
                    b.Write((byte)1);
                    b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                    BVarChar(b, "SQL Server stand-in");
                    b.Write(new byte[] { 15, 0, 0, 0 });
                });
                Done(w, 0xFD, 0, 0, 0);
            });
        }

        static byte[] Rpc(byte[] message)
        {
            string procedure = "";
            try
            {
                int pos = BitConverter.ToInt32(message, 0); // ALL_HEADERS, its length included
                int nameLength = BitConverter.ToUInt16(message, pos);
                pos += 2;
                // SQL Server also accepts a numeric id in place of the name for its built-in
                // procedures, such as sp_executesql; here that form fails with an error.
                if (nameLength == 0xFFFF) throw new NotSupportedException("Procedure ids are not supported.");
                procedure = Encoding.Unicode.GetString(message, pos, nameLength * 2);
                pos += nameLength * 2 + 2; // the name, then the option flags
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                while (pos < message.Length)
                {
                    int length = message[pos++];
                    string name = Encoding.Unicode.GetString(message, pos, length * 2).TrimStart('@');
                    // The parameter status flags are skipped, so an output parameter is passed
                    // only as input and never gets a value back, unlike SQL Server, which returns
                    // one for each output parameter.
                    pos += length * 2 + 1; // the name, then the status flags
                    parameters.Add(new MySqlParameter(name, ReadValue(message, ref pos)));
                }
                return Tokens(w => Execute(w, procedure, parameters));
            }
            catch (Exception e)
            {
                MySqlException mysql = e as MySqlException;
                // The error number is MariaDB's own, or 50000 for any other failure, and the class
                // is always 16, so a caller matching SQL Server error numbers will not find them.
                return ErrorReply(e.Message, mysql != null ? mysql.Number : 50000, procedure);
            }
        }

        // One parameter value: INTN, or NVARCHAR in its short or PLP form. NULL becomes DBNull.
        static object ReadValue(byte[] m, ref int pos)
        {
            byte type = m[pos++];
            if (type == 0x26)
            {
                pos++; // max length
                int length = m[pos++];
                object value;
                switch (length)
                {
                    case 0: value = DBNull.Value; break;
                    case 1: value = (int)m[pos]; break;
                    case 2: value = (int)BitConverter.ToInt16(m, pos); break;
                    case 4: value = BitConverter.ToInt32(m, pos); break;
                    default: value = BitConverter.ToInt64(m, pos); break;
                }
                pos += length;
                return value;
            }
            if (type != 0xE7) throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            int maxLength = BitConverter.ToUInt16(m, pos);
            pos += 2 + Collation.Length;
            if (maxLength != 0xFFFF)
            {
                int length = BitConverter.ToUInt16(m, pos);
                pos += 2;
                if (length == 0xFFFF) return DBNull.Value;
                pos += length;
                return Encoding.Unicode.GetString(m, pos - length, length);
            }
            ulong total = BitConverter.ToUInt64(m, pos);
            pos += 8;
            if (total == ulong.MaxValue) return DBNull.Value;
            MemoryStream text = new MemoryStream();
            for (int chunk = BitConverter.ToInt32(m, pos); chunk != 0; chunk = BitConverter.ToInt32(m, pos))
            {
                text.Write(m, pos + 4, chunk);
                pos += 4 + chunk;
            }
            pos += 4;
            return Encoding.Unicode.GetString(text.ToArray());
        }

        // Runs the procedure on MariaDB and writes each result set, or the rows affected when it
        // gave none, then the return status and DONEPROC.
        static void Execute(BinaryWriter w, string procedure, List<MySqlParameter> parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(MariaDb))
            {
                // A new MariaDB connection is opened for every call and closed after it, so
                // temporary tables, session settings and open transactions never carry from one
                // call to the next, as they would on one SQL Server connection.
                connection.Open();
                MySqlCommand command = new MySqlCommand(procedure, connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddRange(parameters.ToArray());
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    bool results = false;
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        results = true;
                        WriteResult(w, reader);
                    } while (reader.NextResult());
                    if (!results) Done(w, 0xFF, 0x11, 0xC3, Math.Max(reader.RecordsAffected, 0));
                }
            }
            w.Write((byte)0x79);
            // The return status is always 0, whereas SQL Server sends back the value the procedure
            // returned.
            w.Write(0);
            Done(w, 0xFE, 0, 0xE0, 0);
        }

        static void WriteResult(BinaryWriter w, MySqlDataReader reader)
        {
            int count = reader.FieldCount;
            int[] intSize = new int[count]; // 4 or 8 for an integer column, 0 for text
            w.Write((byte)0x81);
            w.Write((ushort)count);
            for (int i = 0; i < count; i++)
            {
                TypeCode code = Type.GetTypeCode(reader.GetFieldType(i));
                // Only integer columns keep a number type. Every other column, dates and decimals
                // included, is sent as NVARCHAR(MAX) text, with dates formatted as yyyy-MM-dd
                // HH:mm:ss, where SQL Server would send each in its own type.
                intSize[i] = code >= TypeCode.SByte && code <= TypeCode.Int32 ? 4
                           : code >= TypeCode.UInt32 && code <= TypeCode.UInt64 ? 8 : 0;
                w.Write(0);               // user type
                w.Write((ushort)0x0001);  // nullable
                if (intSize[i] > 0)
                {
                    w.Write((byte)0x26);
                    w.Write((byte)intSize[i]);
                }
                else
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)0xFFFF);
                    w.Write(Collation);
                }
                BVarChar(w, reader.GetName(i));
            }
            long rows = 0;
            while (reader.Read())
            {
                rows++;
                w.Write((byte)0xD1);
                for (int i = 0; i < count; i++)
                {
                    object value = reader.GetValue(i);
                    if (intSize[i] > 0)
                    {
                        w.Write((byte)(value is DBNull ? 0 : intSize[i]));
                        if (value is DBNull) continue;
                        if (intSize[i] == 4) w.Write(Convert.ToInt32(value));
                        else w.Write(Convert.ToInt64(value));
                    }
                    else if (value is DBNull) w.Write(ulong.MaxValue);
                    else
                    {
                        string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss")
                                                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                        byte[] bytes = Encoding.Unicode.GetBytes(text);
                        w.Write((ulong)bytes.Length);
                        if (bytes.Length > 0)
                        {
                            w.Write(bytes.Length);
                            w.Write(bytes);
                        }
                        w.Write(0);
                    }
                }
            }
            Done(w, 0xFF, 0x11, 0xC1, rows);
        }

        static byte[] ErrorReply(string text, int number, string procedure)
        {
            return Tokens(w =>
            {
                WithLength(w, 0xAA, b =>
                {
                    b.Write(number);
                    b.Write((byte)1);  // state
                    b.Write((byte)16); // class
                    b.Write((ushort)text.Length);
                    b.Write(Encoding.Unicode.GetBytes(text));
                    BVarChar(b, "");
                    BVarChar(b, procedure);
                    b.Write(1);        // line number
                });
                w.Write((byte)0x79);
                w.Write(0);
                Done(w, 0xFE, 0x02, 0xE0, 0);
            });
        }

        static byte[] Tokens(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            using (BinaryWriter w = new BinaryWriter(ms)) write(w);
            return ms.ToArray();
        }

        // A token whose body follows a 2-byte length.
        static void WithLength(BinaryWriter w, byte token, Action<BinaryWriter> body)
        {
            byte[] bytes = Tokens(body);
            w.Write(token);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        static void Done(BinaryWriter w, byte token, ushort status, ushort command, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(rows);
        }

        static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}

// Stand-in for SQL Server, which these machines cannot have: a small TDS server on
// 127.0.0.1 that hands every statement of goodHelper's DAL to PostgreSQL through Npgsql.
// It speaks only the part of TDS 7.4 that Mono's System.Data.SqlClient uses for this
// project (login, SQL batches, the RPCs of select_pageFind_proc and of parameterized
// queries through sp_executesql, transactions) and rewrites
// only the T-SQL that the project writes and PostgreSQL lacks.
// Usage: SqlServer [port] [PostgreSQL connection string]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string pg = args.Length > 1 ? args[1] : "Host=127.0.0.1;Username=goodhelper;Password=goodhelper;Database=goodhelper";
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(client, pg).Run());
}

class Session(TcpClient client, string pgConnStr)
{
    // Chinese_PRC_CI_AS: VarChar parameters then come in code page 936
    static readonly byte[] Collation = [0x04, 0x08, 0xD0, 0x00, 0x00];
    static readonly Encoding Gbk = Encoding.GetEncoding(936);
    readonly NetworkStream stream = client.GetStream();
    NpgsqlConnection pg;
    NpgsqlTransaction tx;
    long txId;

    public async Task Run()
    {
        try
        {
            using (client)
            {
                while (true)
                {
                    var (type, status, body) = await ReadMessage();
                    if (body == null) break;
                    // A reset-connection packet only rolls back the open transaction in this stub;
                    // SQL Server resets the whole session state.
                    if ((status & 0x08) != 0 && tx != null) { await tx.RollbackAsync(); tx = null; }
                    var reply = new Reply();
                    switch (type)
                    {
                        case 0x12: PreLogin(reply); break;
                        case 0x10: await Login(reply); break;
                        case 0x01: await Batch(reply, body); break;
                        case 0x03: await Rpc(reply, body); break;
                        case 0x0E: await Transaction(reply, body); break;
                        // Attention and any other unlisted message type get a plain DONE with
                        // status 0 here; SQL Server cancels the running request and answers an
                        // attention with the DONE attention bit set.
                        default: reply.Done(0xFD, 0, 0); break;
                    }
                    await reply.Send(stream);
                }
            }
        }
        catch (IOException) { }
        finally
        {
            if (pg != null) await pg.DisposeAsync();
        }
    }

    async Task<(byte, byte, byte[])> ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0, first = 0;
        var header = new byte[8];
        for (int n = 0; ; n++)
        {
            if (!await ReadExactly(header)) return (0, 0, null);
            if (n == 0) { type = header[0]; first = header[1]; }
            var data = new byte[((header[2] << 8) | header[3]) - 8];
            if (!await ReadExactly(data)) return (0, 0, null);
            body.Write(data);
            if ((header[1] & 0x01) != 0) return (type, first, body.ToArray());
        }
    }

    async Task<bool> ReadExactly(byte[] buffer)
    {
        try { await stream.ReadExactlyAsync(buffer); return true; }
        catch (EndOfStreamException) { return false; }
    }

    static void PreLogin(Reply reply)
    {
        // VERSION at offset 11 (6 bytes), ENCRYPTION at 17 (1 byte: not supported)
        reply.Bytes(0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF,
                    0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02);
    }

    async Task Login(Reply reply)
    {
        // The login message, user name and password included, is never read, so every login
        // succeeds in this stub; SQL Server checks the credentials and refuses a bad login with an
        // error.
        pg = new NpgsqlConnection(pgConnStr);
        await pg.OpenAsync();
        reply.EnvChange(1, BVarChar("goodhelper"), BVarChar("master"));
        reply.EnvChange(7, [(byte)Collation.Length, .. Collation], [0]);
        var ack = new MemoryStream();
        ack.Write([0x01, 0x74, 0x00, 0x00, 0x04]);
        ack.Write(BVarChar("Microsoft SQL Server"));
        ack.Write([0x0F, 0x00, 0x07, 0xD0]);
        reply.Token(0xAD, ack.ToArray());
        reply.EnvChange(4, BVarChar("4096"), BVarChar("4096"));
        reply.Done(0xFD, 0, 0);
    }

    static int SkipAllHeaders(byte[] body) => BitConverter.ToInt32(body, 0);

    async Task Batch(Reply reply, byte[] body)
    {
        int p = SkipAllHeaders(body);
        string sql = Rewrite(Encoding.Unicode.GetString(body, p, body.Length - p));
        using var cmd = new NpgsqlCommand(sql, pg);
        await Execute(reply, cmd, 0xFD);
    }

    async Task Rpc(Reply reply, byte[] body)
    {
        int p = SkipAllHeaders(body);
        int nameLen = BitConverter.ToUInt16(body, p); p += 2;
        // 0xFFFF: a procedure id instead of a name, which this client sends only for sp_executesql (10)
        string proc = nameLen == 0xFFFF ? "sp_executesql" : Encoding.Unicode.GetString(body, p, nameLen * 2);
        p += (nameLen == 0xFFFF ? 2 : nameLen * 2) + 2;
        var names = new List<string>();
        var values = new List<object>();
        while (p < body.Length)
        {
            names.Add(Encoding.Unicode.GetString(body, p + 1, body[p] * 2).TrimStart('@'));
            // The status byte is skipped, so output parameters get no value back and no return
            // status follows; SQL Server sends both after an RPC.
            p += 1 + body[p] * 2 + 1; // name, status
            byte type = body[p++];
            if (type == 0xA7 || type == 0xE7)
            {
                int max = BitConverter.ToUInt16(body, p); p += 2 + 5;
                int len = BitConverter.ToUInt16(body, p); p += 2;
                if (max == 0xFFFF) throw new NotSupportedException("PLP parameter");
                values.Add(len == 0xFFFF ? DBNull.Value : (type == 0xE7 ? Encoding.Unicode : Gbk).GetString(body, p, len));
                if (len != 0xFFFF) p += len;
            }
            else if (type == 0x26 || type == 0x68)
            {
                p++;
                int len = body[p++];
                object v = len == 0 ? DBNull.Value
                    : type == 0x68 ? body[p] != 0
                    : len == 8 ? BitConverter.ToInt64(body, p) : (object)BitConverter.ToInt32(body, p);
                values.Add(v);
                p += len;
            }
            else throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
        if (proc == "sp_executesql")
        {
            // @stmt, @params (the declarations), then the statement's own parameters by name
            using var cmd = new NpgsqlCommand(Rewrite((string)values[0]), pg, tx);
            for (int i = 2; i < values.Count; i++) cmd.Parameters.AddWithValue(names[i], values[i]);
            await Execute(reply, cmd, 0xFF);
            reply.Done(0xFE, 0, 0);
            return;
        }
        bool own = tx == null;
        try
        {
            if (own) tx = await pg.BeginTransactionAsync();
            string call = "select " + proc + "(" + string.Join(",", values.Select((_, i) => "$" + (i + 1))) + ")";
            using var cmd = new NpgsqlCommand(call, pg);
            foreach (var v in values) cmd.Parameters.Add(new NpgsqlParameter { Value = v });
            string cursor = (string)await cmd.ExecuteScalarAsync();
            using var fetch = new NpgsqlCommand("fetch all from \"" + cursor.Replace("\"", "\"\"") + "\"", pg);
            await Execute(reply, fetch, 0xFF);
            if (own) { await tx.CommitAsync(); tx = null; }
        }
        catch (PostgresException e)
        {
            if (own && tx != null) { await tx.RollbackAsync(); tx = null; }
            reply.Error(e.MessageText);
        }
        reply.Done(0xFE, 0, 0);
    }

    async Task Transaction(Reply reply, byte[] body)
    {
        int p = SkipAllHeaders(body);
        int request = BitConverter.ToUInt16(body, p);
        byte[] id = BitConverter.GetBytes(txId);
        byte[] none = [0];
        // Only begin, commit and rollback act; a save-point request gets a bare DONE here, unlike
        // SQL Server, which sets the save point.
        if (request == 5)
        {
            if (tx == null) tx = await pg.BeginTransactionAsync();
            id = BitConverter.GetBytes(++txId);
            reply.EnvChange(8, [8, .. id], none);
        }
        else if (request == 7 || request == 8)
        {
            if (tx != null)
            {
                if (request == 7) await tx.CommitAsync(); else await tx.RollbackAsync();
                tx = null;
            }
            reply.EnvChange((byte)(request == 7 ? 9 : 10), none, [8, .. id]);
        }
        reply.Done(0xFD, 0, 0);
    }

    async Task Execute(Reply reply, NpgsqlCommand cmd, byte doneToken)
    {
        try
        {
            using var reader = await cmd.ExecuteReaderAsync();
            bool rows = false;
            do
            {
                if (reader.FieldCount == 0) continue;
                rows = true;
                reply.Columns(reader);
                long count = 0;
                while (await reader.ReadAsync()) { reply.Row(reader); count++; }
                reply.Done(doneToken, 0x10, 0xC1, count);
            } while (await reader.NextResultAsync());
            if (!rows) reply.Done(doneToken, 0x10, 0xC3, Math.Max(reader.RecordsAffected, 0));
        }
        catch (PostgresException e)
        {
            reply.Error(e.MessageText);
            reply.Done(doneToken, 0x02, 0, 0);
        }
    }

    // T-SQL that the project writes and PostgreSQL reads otherwise; string literals are left alone
    static string Rewrite(string sql)
    {
        var parts = Regex.Split(sql, "('(?:[^']|'')*')");
        for (int i = 0; i < parts.Length; i += 2)
        {
            string s = parts[i];
            s = Regex.Replace(s, @"\bgetdate\s*\(\s*\)", "localtimestamp", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"^(\s*delete)\s+(?!from\b)", "$1 from ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bcount\s*\(([^()]*)\)", "cast(count($1) as int)", RegexOptions.IgnoreCase);
            // '+' joining strings
            if (i > 0) s = Regex.Replace(s, @"^\s*\+", "||");
            if (i < parts.Length - 1) s = Regex.Replace(s, @"\+\s*$", "||");
            parts[i] = s;
        }
        return string.Concat(parts);
    }

    static byte[] BVarChar(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];

    class Reply
    {
        readonly MemoryStream data = new();

        public void Bytes(params byte[] b) => data.Write(b);

        public void Token(byte token, byte[] body)
        {
            data.WriteByte(token);
            data.Write(BitConverter.GetBytes((ushort)body.Length));
            data.Write(body);
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
            Token(0xE3, [type, .. newValue, .. oldValue]);

        public void Done(byte token, ushort status, ushort command, long count = 0)
        {
            data.WriteByte(token);
            data.Write(BitConverter.GetBytes(status));
            data.Write(BitConverter.GetBytes(command));
            data.Write(BitConverter.GetBytes(count));
        }

        public void Error(string message)
        {
            var b = new MemoryStream();
            // Every error goes out as number 50000, state 1, class 16, whatever PostgreSQL
            // reported; SQL Server sends the actual error number, state and severity.
            b.Write(BitConverter.GetBytes(50000));
            b.Write([1, 16]);
            b.Write(BitConverter.GetBytes((ushort)message.Length));
            b.Write(Encoding.Unicode.GetBytes(message));
            b.Write(BVarChar("goodhelper"));
            b.WriteByte(0);
            b.Write(BitConverter.GetBytes(1));
            Token(0xAA, b.ToArray());
        }

        static readonly HashSet<string> Ints = ["smallint", "integer"];

        public void Columns(NpgsqlDataReader reader)
        {
            data.WriteByte(0x81);
            data.Write(BitConverter.GetBytes((ushort)reader.FieldCount));
            for (int i = 0; i < reader.FieldCount; i++)
            {
                data.Write(BitConverter.GetBytes(0));
                // Every column is flagged nullable, and any type but integers, booleans and dates
                // goes out as nvarchar(max) text, decimals included; SQL Server sends each
                // column's real type and nullability.
                data.Write(BitConverter.GetBytes((ushort)0x0001));
                string type = reader.GetDataTypeName(i);
                if (Ints.Contains(type)) Bytes(0x26, 4);
                else if (type == "bigint") Bytes(0x26, 8);
                else if (type == "boolean") Bytes(0x68, 1);
                else if (type.StartsWith("timestamp") || type == "date") Bytes(0x6F, 8);
                else { Bytes(0xE7, 0xFF, 0xFF); data.Write(Collation); }
                data.Write(BVarChar(reader.GetName(i)));
            }
        }

        public void Row(NpgsqlDataReader reader)
        {
            data.WriteByte(0xD1);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string type = reader.GetDataTypeName(i);
                bool isNull = reader.IsDBNull(i);
                if (Ints.Contains(type))
                {
                    if (isNull) data.WriteByte(0);
                    else { data.WriteByte(4); data.Write(BitConverter.GetBytes(Convert.ToInt32(reader.GetValue(i)))); }
                }
                else if (type == "bigint")
                {
                    if (isNull) data.WriteByte(0);
                    else { data.WriteByte(8); data.Write(BitConverter.GetBytes(reader.GetInt64(i))); }
                }
                else if (type == "boolean")
                {
                    if (isNull) data.WriteByte(0);
                    else Bytes(1, reader.GetBoolean(i) ? (byte)1 : (byte)0);
                }
                else if (type.StartsWith("timestamp") || type == "date")
                {
                    if (isNull) { data.WriteByte(0); continue; }
                    DateTime t = reader.GetDateTime(i);
                    data.WriteByte(8);
                    data.Write(BitConverter.GetBytes((t.Date - new DateTime(1900, 1, 1)).Days));
                    data.Write(BitConverter.GetBytes((int)Math.Round(t.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0))));
                }
                else if (isNull) data.Write(BitConverter.GetBytes(-1L));
                else
                {
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                    data.Write(BitConverter.GetBytes((long)text.Length));
                    if (text.Length > 0) { data.Write(BitConverter.GetBytes(text.Length)); data.Write(text); }
                    data.Write(BitConverter.GetBytes(0));
                }
            }
        }

        public async Task Send(Stream stream)
        {
            byte[] all = data.ToArray();
            const int size = 4096 - 8;
            byte id = 1;
            for (int p = 0; p < all.Length || p == 0; p += size)
            {
                int len = Math.Min(size, all.Length - p);
                bool last = p + size >= all.Length;
                var packet = new byte[len + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((len + 8) >> 8);
                packet[3] = (byte)(len + 8);
                packet[6] = id++;
                Array.Copy(all, p, packet, 8, len);
                await stream.WriteAsync(packet);
                if (last) break;
            }
        }
    }
}

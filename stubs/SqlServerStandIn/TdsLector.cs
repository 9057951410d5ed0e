// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// Reads a TDS request: ALL_HEADERS, UCS-2 text and RPC parameter values (TYPE_INFO + data) as CLR values.
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    class TdsLector
    {
        static readonly Encoding Ansi = ObtenerAnsi();
        readonly byte[] d;
        public int Pos;

        public TdsLector(byte[] datos) { d = datos; }
        public bool Fin => Pos >= d.Length;
        public byte Mirar() => d[Pos];
        public byte U8() => d[Pos++];
        public ushort U16() { Pos += 2; return BitConverter.ToUInt16(d, Pos - 2); }
        public int I32() { Pos += 4; return BitConverter.ToInt32(d, Pos - 4); }
        public string Ucs2(int caracteres) => Encoding.Unicode.GetString(Bytes(caracteres * 2));

        public byte[] Bytes(int n)
        {
            if (n < 0 || Pos + n > d.Length) throw new ErrorSql("Petición TDS mal formada.");
            var b = new byte[n];
            Buffer.BlockCopy(d, Pos, b, 0, n);
            Pos += n;
            return b;
        }

        public void SaltarEncabezados() // ALL_HEADERS (TDS 7.2+): total length includes itself
        {
            // The headers' contents, such as the transaction descriptor, are skipped unread,
            // unlike in SQL Server.
            if (d.Length >= 4) { int total = BitConverter.ToInt32(d, 0); if (total >= 4 && total <= d.Length) Pos = total; }
        }

        /// <summary>One RPC parameter value: TYPE_INFO then the value; NULL → null.</summary>
        public object Valor()
        {
            byte tipo = U8();
            switch (tipo)
            {
                case 0x1F: return null; // NULLTYPE
                case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN, BITN, FLTN, DATETIMEN
                {
                    U8();
                    byte[] b = Bytes(U8());
                    if (b.Length == 0) return null;
                    switch (tipo)
                    {
                        case 0x68: return b[0] != 0;
                        case 0x6D: return b.Length == 4 ? (double)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        case 0x6F:
                            return b.Length == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (100000 / 3.0)));
                        default:
                            return b.Length == 8 ? (object)BitConverter.ToInt64(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0)
                                 : b.Length == 2 ? (int)BitConverter.ToInt16(b, 0) : (int)b[0];
                    }
                }
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                {
                    U8(); U8();
                    byte escala = U8();
                    byte[] b = Bytes(U8());
                    if (b.Length == 0) return null;
                    var m = new int[4];
                    for (int i = 0; i * 4 + 1 < b.Length; i++) m[i] = BitConverter.ToInt32(b, 1 + i * 4);
                    return new decimal(m[0], m[1], m[2], b[0] == 0, escala);
                }
                case 0x28: // DATE
                {
                    byte[] b = Bytes(U8());
                    return b.Length == 0 ? (object)null : new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
                }
                case 0x2A: // DATETIME2(n)
                {
                    byte escala = U8();
                    byte[] b = Bytes(U8());
                    if (b.Length == 0) return null;
                    long unidades = 0;
                    for (int i = b.Length - 4; i >= 0; i--) unidades = (unidades << 8) | b[i];
                    for (int i = escala; i < 7; i++) unidades *= 10;
                    int dias = b[b.Length - 3] | b[b.Length - 2] << 8 | b[b.Length - 1] << 16;
                    return new DateTime(1, 1, 1).AddDays(dias).AddTicks(unidades);
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // N/VARCHAR, N/CHAR, VAR/BINARY
                {
                    int maximo = U16();
                    if (tipo != 0xA5 && tipo != 0xAD) Bytes(5); // collation
                    byte[] b = maximo == 0xFFFF ? Plp() : LeerLargo(U16(), 0xFFFF);
                    return Decodificar(tipo, b);
                }
                case 0x63: case 0x23: case 0x22: // NTEXT, TEXT, IMAGE
                {
                    I32();
                    if (tipo != 0x22) Bytes(5);
                    return Decodificar(tipo, LeerLargo(I32(), -1));
                }
                // Types such as uniqueidentifier, money or table-valued parameters end the request
                // with an error here, while SQL Server accepts them.
                default: throw new ErrorSql("Tipo de parámetro TDS no soportado: 0x" + tipo.ToString("X2"));
            }
        }

        byte[] LeerLargo(int n, int nulo) => n == nulo ? null : Bytes(n);

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int trozo = I32(); trozo > 0; trozo = I32()) ms.Write(Bytes(trozo), 0, trozo);
            return ms.ToArray();
        }

        static object Decodificar(byte tipo, byte[] b)
        {
            if (b == null) return null;
            switch (tipo)
            {
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(b);
                // Non-Unicode text is always decoded as code page 1252 (or Latin-1), with the sent
                // collation skipped, where SQL Server uses the collation's code page.
                case 0xA7: case 0xAF: case 0x23: return Ansi.GetString(b);
                default: return b;
            }
        }

        static Encoding ObtenerAnsi()
        {
            try { return Encoding.GetEncoding(1252); } catch (Exception) { return Encoding.GetEncoding(28591); }
        }
    }
}

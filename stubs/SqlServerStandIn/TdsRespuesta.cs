// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// Builds the TDS token stream of a response: ENVCHANGE, INFO/ERROR, LOGINACK, COLMETADATA, ROW, DONE*.
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    class TdsRespuesta
    {
        public const ushort DoneMas = 0x01, DoneError = 0x02, DoneCuenta = 0x10, DoneAtencion = 0x20;
        static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;

        public TdsRespuesta() { w = new BinaryWriter(ms); }
        public byte[] Bytes => ms.ToArray();

        void U16(int v) => w.Write((ushort)v);
        void BVarChar(string s) { if (s.Length > 255) s = s.Substring(0, 255); w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        long Abrir(byte token) { w.Write(token); U16(0); return ms.Position; }
        void Cerrar(long inicio)
        {
            long fin = ms.Position;
            ms.Position = inicio - 2;
            U16((int)(fin - inicio));
            ms.Position = fin;
        }

        public void CambioEntorno(byte tipo, string nuevo, string viejo)
        {
            long i = Abrir(0xE3); w.Write(tipo); BVarChar(nuevo); BVarChar(viejo); Cerrar(i);
        }

        public void CambioIntercalacion()
        {
            long i = Abrir(0xE3); w.Write((byte)7); w.Write((byte)5); w.Write(Intercalacion); w.Write((byte)0); Cerrar(i);
        }

        public void Mensaje(bool error, int numero, byte clase, string texto)
        {
            long i = Abrir(error ? (byte)0xAA : (byte)0xAB);
            w.Write(numero); w.Write((byte)1); w.Write(clase);
            U16(texto.Length); w.Write(Encoding.Unicode.GetBytes(texto));
            // The server name is fixed, the procedure name empty and the line number always 1,
            // where SQL Server reports where the error arose.
            BVarChar("SQLSTANDIN"); BVarChar(""); w.Write(1);
            Cerrar(i);
        }

        public void LoginAck()
        {
            long i = Abrir(0xAD);
            w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 0x04 }); // TDS 7.4
            BVarChar("Microsoft SQL Server"); w.Write(new byte[] { 13, 0, 0x07, 0xD0 });
            Cerrar(i);
        }

        public void Done(byte token, ushort estado, ushort comando, long filas)
        {
            w.Write(token); U16(estado); U16(comando); w.Write(filas);
        }

        /// <summary>The whole answer to a batch (DONE tokens) or an RPC (DONEINPROC ... DONEPROC).</summary>
        public static byte[] Armar(ResultadoLote res, bool rpc, bool reinicio = false, string baseAnterior = null, string baseNueva = null)
        {
            var r = new TdsRespuesta();
            if (reinicio) { long i = r.Abrir(0xE3); r.w.Write((byte)18); r.U16(0); r.Cerrar(i); }
            if (baseAnterior != null) r.CambioEntorno(1, baseNueva, baseAnterior);
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            for (int k = 0; k < res.Salidas.Count; k++)
            {
                var s = res.Salidas[k];
                ushort mas = !rpc && res.Error == null && k == res.Salidas.Count - 1 ? (ushort)0 : DoneMas;
                if (s.Conjunto != null && s.Conjunto.Columnas.Count > 0)
                {
                    r.Conjunto(s.Conjunto);
                    r.Done(done, (ushort)(mas | DoneCuenta), 0xC1, s.Conjunto.Filas.Count);
                }
                else if (s.FilasAfectadas >= 0) r.Done(done, (ushort)(mas | DoneCuenta), 0xC3, s.FilasAfectadas);
                else r.Done(done, mas, 0, 0);
            }
            if (res.Error != null)
            {
                // Every error goes out with severity 16 and state 1, whatever its number; SQL
                // Server sends each error's own severity and state.
                r.Mensaje(true, res.Error.Numero, 16, res.Error.Message);
                r.Done(rpc ? (byte)0xFE : (byte)0xFD, DoneError, 0, 0);
            }
            else if (rpc) { r.w.Write((byte)0x79); r.w.Write(0); r.Done(0xFE, 0, 0, 0); } // RETURNSTATUS, DONEPROC
            else if (res.Salidas.Count == 0) r.Done(0xFD, 0, 0, 0);
            return r.Bytes;
        }

        void Conjunto(ConjuntoResultados c)
        {
            int n = c.Columnas.Count;
            var plp = new bool[n];
            var precision = new byte[n];
            w.Write((byte)0x81); U16(n); // COLMETADATA
            for (int j = 0; j < n; j++)
            {
                var col = c.Columnas[j];
                // Every column is marked nullable, where SQL Server reports each column's real
                // nullability.
                w.Write(0); U16(0x0001); // user type, flags: nullable
                switch (col.Tipo)
                {
                    case TipoColumna.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    case TipoColumna.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case TipoColumna.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case TipoColumna.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case TipoColumna.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    case TipoColumna.Decimal:
                        precision[j] = col.Precision;
                        if (c.Filas.Any(f => f[j] != null && !(f[j] is DBNull) && Decimal(f[j], col.Precision, col.Escala) == null)) precision[j] = 38;
                        w.Write((byte)0x6A); w.Write((byte)17); w.Write(precision[j]); w.Write(col.Escala);
                        break;
                    case TipoColumna.NVarChar:
                        // Text columns are declared as 4000 characters, or as max when a value in
                        // the rows is longer, rather than with the column's own length as SQL
                        // Server does; binary columns below follow the same rule at 8000 bytes.
                        plp[j] = c.Filas.Any(f => f[j] != null && !(f[j] is DBNull) && Texto(f[j]).Length > 4000);
                        w.Write((byte)0xE7); U16(plp[j] ? 0xFFFF : 8000); w.Write(Intercalacion);
                        break;
                    case TipoColumna.VarBinary:
                        plp[j] = c.Filas.Any(f => f[j] is byte[] b && b.Length > 8000);
                        w.Write((byte)0xA5); U16(plp[j] ? 0xFFFF : 8000);
                        break;
                }
                BVarChar(col.Nombre ?? "");
            }
            foreach (var fila in c.Filas)
            {
                w.Write((byte)0xD1); // ROW
                for (int j = 0; j < n; j++) Valor(c.Columnas[j], precision[j], plp[j], fila[j]);
            }
        }

        void Valor(Columna col, byte precision, bool plp, object v)
        {
            bool nulo = v == null || v is DBNull;
            var ci = CultureInfo.InvariantCulture;
            switch (col.Tipo)
            {
                case TipoColumna.Bit: w.Write((byte)(nulo ? 0 : 1)); if (!nulo) w.Write(Convert.ToBoolean(v, ci)); break;
                case TipoColumna.Int: w.Write((byte)(nulo ? 0 : 4)); if (!nulo) w.Write(Convert.ToInt32(v, ci)); break;
                case TipoColumna.BigInt: w.Write((byte)(nulo ? 0 : 8)); if (!nulo) w.Write(Convert.ToInt64(v, ci)); break;
                case TipoColumna.Float: w.Write((byte)(nulo ? 0 : 8)); if (!nulo) w.Write(Convert.ToDouble(v, ci)); break;
                case TipoColumna.DateTime:
                    w.Write((byte)(nulo ? 0 : 8));
                    if (nulo) break;
                    var f = Convert.ToDateTime(v, ci);
                    int dias = (f.Date - Base1900).Days;
                    long tics = (long)Math.Round(f.TimeOfDay.Ticks * 3 / 100000.0); // 1/300 s
                    if (tics >= 300L * 86400) { dias++; tics = 0; }
                    w.Write(dias); w.Write((uint)tics);
                    break;
                case TipoColumna.Decimal:
                    w.Write((byte)(nulo ? 0 : 17));
                    if (nulo) break;
                    var d = Decimal(v, precision, col.Escala).Value;
                    w.Write((byte)(d.IsPositive ? 1 : 0));
                    foreach (int x in d.Data) w.Write(x);
                    break;
                case TipoColumna.NVarChar: Variable(nulo ? null : Encoding.Unicode.GetBytes(Texto(v)), plp); break;
                case TipoColumna.VarBinary: Variable(nulo ? null : (byte[])v, plp); break;
            }
        }

        void Variable(byte[] b, bool plp)
        {
            if (!plp) { U16(b == null ? 0xFFFF : b.Length); if (b != null) w.Write(b); return; }
            if (b == null) { w.Write(ulong.MaxValue); return; } // PLP_NULL
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write(b.Length); w.Write(b); } // one chunk
            w.Write(0); // PLP terminator
        }

        static string Texto(object v) => v as string ?? (v is DateTime f ? f.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                                                                       : Convert.ToString(v, CultureInfo.InvariantCulture));

        static SqlDecimal? Decimal(object v, byte precision, byte escala)
        {
            try { return SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(v, CultureInfo.InvariantCulture)), precision, escala); }
            catch (SqlTruncateException) { return null; }
            catch (OverflowException) { return null; }
        }
    }
}

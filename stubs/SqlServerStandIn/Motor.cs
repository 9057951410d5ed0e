// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// Contract between the TDS layer (Tds*.cs) and the SQL engine (Motor*.cs).
using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    /// <summary>Wire type of a result column.</summary>
    public enum TipoColumna { Bit, Int, BigInt, Float, Decimal, DateTime, NVarChar, VarBinary }

    public class Columna
    {
        public string Nombre;
        public TipoColumna Tipo;
        public byte Precision = 18, Escala = 4; // Decimal only
    }

    /// <summary>Values: null (NULL), bool, int, long, double, decimal, DateTime, string, byte[].</summary>
    public class ConjuntoResultados
    {
        public List<Columna> Columnas = new List<Columna>();
        public List<object[]> Filas = new List<object[]>();
    }

    /// <summary>One output of a batch, in order: a result set, or the row count of a DML statement.</summary>
    public class Salida
    {
        public ConjuntoResultados Conjunto;   // null for a DML statement
        public int FilasAfectadas = -1;       // -1: no count (DDL, SET, ...)
    }

    public class ErrorSql : Exception
    {
        public int Numero;
        public ErrorSql(string mensaje, int numero = 50000) : base(mensaje) { Numero = numero; }
    }

    /// <summary>A typed parameter of an RPC sp_executesql (name with '@').</summary>
    public class Parametro
    {
        public string Nombre;
        public object Valor;
    }

    public class Sesion
    {
        public string BaseDatos = "master";
        public string Usuario;
    }

    public class ResultadoLote
    {
        public List<Salida> Salidas = new List<Salida>();
        public ErrorSql Error; // outputs before the failing statement are still sent
    }

    public interface IMotorSql
    {
        ResultadoLote Ejecutar(Sesion sesion, string sql, IList<Parametro> parametros);
    }
}

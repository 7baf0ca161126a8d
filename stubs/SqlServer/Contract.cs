// Stand-in for Microsoft SQL Server: the types that the TDS listener (Tds.cs) and the query
// engine (Engine.cs) hand to each other.
using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    /// <summary>The TDS column types the stand-in sends and receives.</summary>
    public enum ColumnType { Bit, TinyInt, SmallInt, Int, BigInt, Real, Float, Money, DateTime, NVarChar, NText }

    public sealed class Column
    {
        public string Name;
        public ColumnType Type;
        public Column(string name, ColumnType type) { Name = name; Type = type; }
    }

    /// <summary>
    /// A whole result set. Row values are null or the CLR type of their column: bool, byte, short,
    /// int, long, float, double, decimal (Money), DateTime, string (NVarChar, NText).
    /// </summary>
    public sealed class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>Rows affected by an INSERT, UPDATE or DELETE (a DONE token with a count).</summary>
    public sealed class RowCount
    {
        public int Count;
        public RowCount(int count) { Count = count; }
    }

    /// <summary>An error as SQL Server reports it (ERROR token); ends the batch.</summary>
    public sealed class SqlError : Exception
    {
        public int Number;
        public byte Class;
        public SqlError(int number, string message, byte severity = 16) : base(message) { Number = number; Class = severity; }
    }

    /// <summary>
    /// A parameter of an RPC call. Name keeps its '@'. Value is null or a CLR value as in
    /// ResultSet. Output parameters get their new Value from the engine.
    /// </summary>
    public sealed class Parameter
    {
        public string Name;
        public ColumnType Type;
        public object Value;
        public bool Output;
    }

    /// <summary>One client connection's state.</summary>
    public sealed class Session
    {
        public string Login;
        /// <summary>The database named at login; RESETCONNECTION goes back to it.</summary>
        public string InitialDatabase;
        /// <summary>The current database (USE changes it).</summary>
        public string Database;
        /// <summary>What the engine keeps for this session (its SQLite connection, variables).</summary>
        public object State;
    }
}

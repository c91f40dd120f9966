// Stand-in for the Oracle client (Oracle.DataAccess.Client), which cannot be had here. It keeps
// only the members the program calls and hands every statement on to PostgreSQL through Npgsql,
// with the FSVeg schema in stubs/fsveg-schema.sql standing for the Oracle database:
// - the Oracle connection string "Data Source=host[:port]/database;User Id=..;Password=.." is read
//   into an Npgsql one, and ConnectionString keeps the Oracle text;
// - ":name" binds are Npgsql's own; an empty string binds as NULL, as Oracle stores it, and text
//   goes untyped so that the server reads it as the column's number or date;
// - "RETURNING x INTO :p" fills the output parameter p; TO_DATE(:p, 'fmt') and NVL become CAST
//   and COALESCE;
// - a stored procedure "package.name" is a function in the schema "package", called with named
//   arguments; its OUT columns and its result fill the Output and ReturnValue parameters;
// - a statement that fails inside a transaction is undone alone (a savepoint), as in Oracle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;
using StatementType = System.Data.StatementType;
using NpgsqlTypes;
using Oracle.DataAccess.Types;

namespace Oracle.DataAccess.Client
{
	public enum OracleDbType { Varchar2, Int64, Decimal }

	public sealed class OracleConnection
	{
		internal readonly NpgsqlConnection pg = new NpgsqlConnection();
		internal OracleTransaction transaction;

		public OracleConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		public ConnectionState State
		{
			get { return pg.State; }
		}

		public void Open()
		{
			DbConnectionStringBuilder oracle = new DbConnectionStringBuilder();
			oracle.ConnectionString = ConnectionString;
			NpgsqlConnectionStringBuilder npgsql = new NpgsqlConnectionStringBuilder();
			object value;
			if (oracle.TryGetValue("Data Source", out value))
			{
				string[] hostAndDatabase = value.ToString().Split('/');
				string[] hostAndPort = hostAndDatabase[0].Split(':');
				npgsql.Host = hostAndPort[0];
				if (hostAndPort.Length > 1) npgsql.Port = int.Parse(hostAndPort[1], CultureInfo.InvariantCulture);
				if (hostAndDatabase.Length > 1) npgsql.Database = hostAndDatabase[1];
			}
			// "User Id=/" is Oracle's sign-in as the operating system's user, which Npgsql takes when no name is given.
			if (oracle.TryGetValue("User Id", out value) && value.ToString() != "/") npgsql.Username = value.ToString();
			if (oracle.TryGetValue("Password", out value)) npgsql.Password = value.ToString();
			pg.ConnectionString = npgsql.ConnectionString;
			pg.Open();
		}

		public void Close()
		{
			pg.Close();
		}

		public OracleTransaction BeginTransaction()
		{
			transaction = new OracleTransaction(pg.BeginTransaction());
			return transaction;
		}
	}

	public sealed class OracleTransaction
	{
		private readonly NpgsqlTransaction pg;
		internal bool done;

		internal OracleTransaction(NpgsqlTransaction transaction)
		{
			pg = transaction;
		}

		public void Commit()
		{
			pg.Commit();
			done = true;
		}

		public void Rollback()
		{
			pg.Rollback();
			done = true;
		}

		// Like the Oracle client's, an open transaction is rolled back when it is disposed.
		public void Dispose()
		{
			done = true;
			pg.Dispose();
		}
	}

	public sealed class OracleCommand
	{
		private readonly OracleParameterCollection parameters = new OracleParameterCollection();

		public OracleCommand()
		{
		}

		public OracleCommand(string sql)
		{
			CommandText = sql;
		}

		public OracleCommand(string sql, OracleConnection connection)
		{
			CommandText = sql;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public CommandType CommandType { get; set; }
		// Names and places of the binds agree in every statement the program sends, so binding
		// by name serves both settings.
		public bool BindByName { get; set; }
		public OracleConnection Connection { get; set; }
		// As in the Oracle client, a statement runs in its connection's open transaction.
		public OracleTransaction Transaction { get; set; }
		public UpdateRowSource UpdatedRowSource { get; set; }

		public long RowSize
		{
			get { return 0; }
		}

		public OracleParameterCollection Parameters
		{
			get { return parameters; }
		}

		public int ExecuteNonQuery()
		{
			int affected;
			Execute(out affected);
			return CommandType == CommandType.StoredProcedure ? -1 : affected;
		}

		public object ExecuteScalar()
		{
			int affected;
			return Execute(out affected);
		}

		public OracleDataReader ExecuteReader()
		{
			return new OracleDataReader(ToNpgsql().ExecuteReader());
		}

		internal NpgsqlCommand ToNpgsql()
		{
			string sql = CommandText;
			if (CommandType == CommandType.StoredProcedure)
			{
				List<string> arguments = new List<string>();
				OracleParameter result = null;
				foreach (OracleParameter parameter in parameters)
				{
					if (parameter.Direction == ParameterDirection.Input) arguments.Add(parameter.Name + " => @" + parameter.Name);
					if (parameter.Direction == ParameterDirection.ReturnValue) result = parameter;
				}
				string call = sql + "(" + string.Join(", ", arguments) + ")";
				sql = result != null ? "SELECT " + call + " AS \"" + result.Name + "\"" : "SELECT * FROM " + call;
			}
			else
			{
				sql = Regex.Replace(sql, @"\bRETURNING\s+(\w+)\s+INTO\s+:(\w+)", "RETURNING $1 AS \"$2\"", RegexOptions.IgnoreCase);
				sql = Regex.Replace(sql, @"\bTO_DATE\(\s*(:\w+)\s*,\s*'[^']*'\s*\)", "CAST($1 AS DATE)", RegexOptions.IgnoreCase);
				sql = Regex.Replace(sql, @"\bNVL\(", "COALESCE(", RegexOptions.IgnoreCase);
			}
			NpgsqlCommand command = new NpgsqlCommand(sql, Connection.pg);
			foreach (OracleParameter parameter in parameters)
			{
				if (parameter.Direction == ParameterDirection.Input) command.Parameters.Add(parameter.ToNpgsql());
			}
			return command;
		}

		private object Execute(out int affected)
		{
			NpgsqlCommand command = ToNpgsql();
			OracleTransaction transaction = Connection.transaction;
			bool savepoint = transaction != null && !transaction.done;
			if (savepoint) Run("SAVEPOINT oracle_statement");
			try
			{
				object first = null;
				using (NpgsqlDataReader reader = command.ExecuteReader())
				{
					if (reader.FieldCount > 0 && reader.Read())
					{
						first = reader.GetValue(0);
						for (int i = 0; i < reader.FieldCount; i++)
						{
							OracleParameter output = parameters[reader.GetName(i)];
							if (output != null && output.Direction != ParameterDirection.Input) output.Value = new OracleString(reader.GetValue(i));
						}
					}
					while (reader.NextResult()) { }
					affected = reader.RecordsAffected;
				}
				if (savepoint) Run("RELEASE SAVEPOINT oracle_statement");
				return first;
			}
			catch
			{
				if (savepoint) Run("ROLLBACK TO SAVEPOINT oracle_statement");
				throw;
			}
		}

		private void Run(string sql)
		{
			new NpgsqlCommand(sql, Connection.pg).ExecuteNonQuery();
		}
	}

	public sealed class OracleParameterCollection : IEnumerable
	{
		private readonly List<OracleParameter> list = new List<OracleParameter>();

		public OracleParameter Add(OracleParameter parameter)
		{
			list.Add(parameter);
			return parameter;
		}

		public OracleParameter Add(string name, object value)
		{
			OracleParameter parameter = new OracleParameter(name, OracleDbType.Varchar2);
			parameter.Value = value;
			return Add(parameter);
		}

		public OracleParameter Add(string name, OracleDbType type, int size, string sourceColumn)
		{
			OracleParameter parameter = new OracleParameter(name, type, size);
			parameter.sourceColumn = sourceColumn;
			return Add(parameter);
		}

		public void Clear()
		{
			list.Clear();
		}

		public int Count
		{
			get { return list.Count; }
		}

		public OracleParameter this[int index]
		{
			get { return list[index]; }
		}

		// Names match without their ':' and without regard to case, as the server folds them.
		public OracleParameter this[string name]
		{
			get { return list.Find(p => string.Equals(p.Name, name.TrimStart(':'), StringComparison.OrdinalIgnoreCase)); }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public sealed class OracleParameter
	{
		private readonly string name;
		private readonly OracleDbType type;
		internal string sourceColumn;

		public OracleParameter(string name, OracleDbType type)
		{
			this.name = name;
			this.type = type;
			Direction = ParameterDirection.Input;
		}

		public OracleParameter(string name, OracleDbType type, int size) : this(name, type)
		{
		}

		public ParameterDirection Direction { get; set; }
		public object Value { get; set; }
		public byte Precision { get; set; }

		internal string Name
		{
			get { return name.TrimStart(':'); }
		}

		internal NpgsqlParameter ToNpgsql()
		{
			object value = Value;
			if (value == null || value is DBNull || value.ToString().Length == 0)
			{
				return new NpgsqlParameter(Name, NpgsqlDbType.Unknown) { Value = DBNull.Value };
			}
			if (type == OracleDbType.Decimal) return new NpgsqlParameter(Name, Convert.ToDecimal(value, CultureInfo.InvariantCulture));
			if (type == OracleDbType.Int64) return new NpgsqlParameter(Name, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			return new NpgsqlParameter(Name, NpgsqlDbType.Unknown) { Value = Convert.ToString(value, CultureInfo.InvariantCulture) };
		}
	}

	public sealed class OracleDataReader
	{
		private readonly NpgsqlDataReader pg;

		internal OracleDataReader(NpgsqlDataReader reader)
		{
			pg = reader;
		}

		public bool IsClosed
		{
			get { return pg.IsClosed; }
		}

		public bool HasRows
		{
			get { return pg.HasRows; }
		}

		public bool Read()
		{
			return pg.Read();
		}

		public void Close()
		{
			pg.Close();
		}

		public object this[string name]
		{
			get { return pg[name]; }
		}
	}

	public delegate void OracleRowUpdatedEventHandler(object sender, OracleRowUpdatedEventArgs e);

	public sealed class OracleRowUpdatedEventArgs : RowUpdatedEventArgs
	{
		internal OracleRowUpdatedEventArgs(DataRow row, StatementType statementType) : base(row, null, statementType, null)
		{
		}
	}

	public sealed class OracleDataAdapter
	{
		public OracleDataAdapter()
		{
		}

		public OracleDataAdapter(OracleCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public OracleCommand SelectCommand { get; set; }
		public OracleCommand InsertCommand { get; set; }
		public OracleCommand DeleteCommand { get; set; }

		public event OracleRowUpdatedEventHandler RowUpdated;

		public int Fill(DataTable table)
		{
			return new NpgsqlDataAdapter(SelectCommand.ToNpgsql()).Fill(table);
		}

		// Inserts each added row through InsertCommand, its parameters read from the row's columns
		// of the same name, then tells RowUpdated. The row itself is not written to: an output value
		// stays in its parameter for the handler to take.
		public int Update(DataRow[] rows)
		{
			int inserted = 0;
			foreach (DataRow row in rows)
			{
				if (row.RowState != DataRowState.Added) continue;
				foreach (OracleParameter parameter in InsertCommand.Parameters)
				{
					if (parameter.sourceColumn != null) parameter.Value = row[parameter.sourceColumn];
				}
				inserted += InsertCommand.ExecuteNonQuery();
				if (RowUpdated != null) RowUpdated(this, new OracleRowUpdatedEventArgs(row, StatementType.Insert));
				row.AcceptChanges();
			}
			return inserted;
		}
	}
}

/*
 * Runs MSSqlProvider against a fresh SQL Server database made for each test instance, since xUnit
 * builds a new class instance per test. The constructor creates the database and the zbozi table,
 * writes a configuration and the command file below into a temp folder, and builds the provider
 * over that folder. The first test writes three rows through an output parameter and reads them
 * back through the row, scalar, reader, table and XPath calls, then updates prices and counts
 * again. The second test checks that an unknown command, a short argument list and a failing query
 * each throw.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml.XPath;
using XmlServer.Providers;
using Xunit;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The result paths of the project's MSSqlProvider, each as the program calls it, over named
	/// commands of a command file against the SQL Server stand-in.
	/// </summary>
	public class ProviderTests
	{
		private const string Commands = @"<commands>
  <command name='zbozi_insert'><type /><sql>insert into zbozi (nazev, cena, datum, aktivni) values (@nazev, @cena, @datum, @aktivni)
select @id = scope_identity()</sql>
    <param name='@nazev' datatype='nvarchar' size='50' /><param name='@cena' datatype='money' />
    <param name='@datum' datatype='datetime' /><param name='@aktivni' datatype='bit' /><param name='@id' datatype='int' direction='output' /></command>
  <command name='zbozi_radek'><type /><sql>select nazev, cena, datum, aktivni from zbozi where id = @id</sql><param name='@id' datatype='int' /></command>
  <command name='zbozi_pocet'><type /><sql>select count(*) from zbozi where cena > @cena</sql><param name='@cena' /></command>
  <command name='zbozi_nejdrazsi'><type /><sql>select top 2 nazev from zbozi order by cena desc</sql></command>
  <command name='zbozi_tabulka'><type /><sql>select id, nazev, cena from zbozi order by id</sql></command>
  <command name='zbozi_xml'><type /><sql>select id, nazev, cena, datum, aktivni from zbozi order by id for xml raw</sql></command>
  <command name='zbozi_auto'><type /><sql>select z.nazev from zbozi z where z.aktivni = @aktivni for xml auto</sql><param name='@aktivni' datatype='bit' /></command>
  <command name='zbozi_zdrazit'><type /><sql>update zbozi set cena = cena * @koeficient</sql><param name='@koeficient' datatype='int' /></command>
  <command name='chyba'><type /><sql>select * from neni_tabulka</sql></command>
</commands>";

		private readonly MSSqlProvider _sql;

		public ProviderTests()
		{
			// A random eight-hex-digit suffix gives each test its own database, so identity values
			// start at 1 and no rows are shared between tests.
			string database = "zkousky" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// The Replace only changes the catalog if the configured string holds exactly "Initial
			// Catalog=jizdy".
			string connection = Execution.Sql.Connections["127.0.0.1_jizdy"].Replace("Initial Catalog=jizdy", "Initial Catalog=" + database);
			// The new database does not exist yet, so the create statement runs over a connection
			// to master.
			using (SqlConnection master = new SqlConnection(connection.Replace("Initial Catalog=" + database, "Initial Catalog=master")))
			{
				master.Open();
				new SqlCommand("create database " + database, master).ExecuteNonQuery();
			}
			using (SqlConnection conn = new SqlConnection(connection))
			{
				conn.Open();
				// cena is NOT NULL, so the third insert passes a price while leaving name, date
				// and flag null.
				new SqlCommand("CREATE TABLE zbozi (id int IDENTITY(1,1) NOT NULL PRIMARY KEY, nazev nvarchar(50) NULL, cena money NOT NULL, datum datetime NULL, aktivni bit NULL)", conn).ExecuteNonQuery();
			}

			string folder = Path.Combine(Path.GetTempPath(), database);
			Directory.CreateDirectory(folder);
			// The configuration names the command file and one default connection to the new
			// database. Both files are written through CrpProvider20.Encrypt under .xmlc names,
			// while the provider is given the name provider.xml.
			File.WriteAllText(Path.Combine(folder, "provider.xmlc"), CrpProvider20.Encrypt(
				"<configuration><commands file='prikazy.xml' /><connections><connection name='zkousky' value='" + connection + "' default='true' /></connections></configuration>"));
			File.WriteAllText(Path.Combine(folder, "prikazy.xmlc"), CrpProvider20.Encrypt(Commands));
			_sql = new MSSqlProvider(folder, "provider.xml");
		}

		[Fact]
		public void RowsWrittenWithAnOutputParameterComeBackThroughEveryResultPath()
		{
			// The identity starts at 1 in the fresh table, so the three inserts return 1, 2 and 3.
			// The third insert shows that null arguments reach nullable columns.
			ListDictionary output = _sql.ExecuteOutput("zbozi_insert", "Nafta", 35.5m, new DateTime(2026, 12, 1), true);
			Assert.Equal(1, output["@id"]);
			Assert.Equal(2, _sql.ExecuteOutput("zbozi_insert", "Olej", 250m, new DateTime(2026, 12, 2, 14, 30, 0), false)["@id"]);
			Assert.Equal(3, _sql.ExecuteOutput("zbozi_insert", null, 10m, null, null)["@id"]);

			using (SqlDataReader row = _sql.ExecToRow("zbozi_radek", 2))
			{
				Assert.True(row.Read());
				Assert.Equal("Olej", row.GetString(0));
				Assert.Equal(250m, row.GetDecimal(1));
				Assert.Equal(new DateTime(2026, 12, 2, 14, 30, 0), row.GetDateTime(2));
				Assert.False(row.GetBoolean(3));
			}
			// Of the prices 35.5, 250 and 10, two are above 10.
			Assert.Equal(2, _sql.ExecToValue("zbozi_pocet", 10));

			// Top 2 by price descending gives 250 then 35.5, and a third Read returns false.
			using (SqlDataReader reader = _sql.ExecToReader("zbozi_nejdrazsi"))
			{
				Assert.True(reader.Read());
				Assert.Equal("Olej", reader["nazev"]);
				Assert.True(reader.Read());
				Assert.Equal("Nafta", reader["nazev"]);
				Assert.False(reader.Read());
			}

			DataTable table = _sql.ExecToTable("zbozi_tabulka");
			Assert.Equal(3, table.Rows.Count);
			// The third row was inserted with a null name, so the table holds DBNull.
			Assert.Equal(DBNull.Value, table.Rows[2]["nazev"]);
			Assert.Equal(typeof(decimal), table.Columns["cena"].DataType);

			XPathNodeIterator rows = _sql.ExecToXPathIterator("zbozi_xml", "/row");
			Assert.Equal(3, rows.Count);
			rows.MoveNext();
			Assert.Equal("Nafta", rows.Current.GetAttribute("nazev", ""));
			// A money value comes out with four decimals in FOR XML RAW.
			Assert.Equal("35.5000", rows.Current.GetAttribute("cena", ""));
			Assert.Equal("2026-12-01T00:00:00", rows.Current.GetAttribute("datum", ""));
			Assert.Equal("1", rows.Current.GetAttribute("aktivni", ""));
			rows.MoveNext();
			rows.MoveNext();
			// The third row's null name is left out of its row element rather than written as an
			// empty attribute.
			Assert.False(rows.Current.MoveToAttribute("nazev", ""));

			// FOR XML AUTO names the elements after the alias z. With @aktivni false, only the
			// second row matches; the third row's null flag matches neither value.
			XPathNodeIterator auto = _sql.ExecToXPathIterator("zbozi_auto", "/z", false);
			Assert.Equal(1, auto.Count);
			auto.MoveNext();
			Assert.Equal("Olej", auto.Current.GetAttribute("nazev", ""));

			// Doubling gives the prices 71, 500 and 20. None is above 500 and one is above 499.99.
			_sql.Execute("zbozi_zdrazit", 2);
			Assert.Equal(0, _sql.ExecToValue("zbozi_pocet", 500));
			Assert.Equal(1, _sql.ExecToValue("zbozi_pocet", 499.99m));
		}

		[Fact]
		public void AMissingCommandAWrongParameterCountAndAFailingQueryAreErrors()
		{
			Assert.Contains("Chybí povinný element", Assert.Throws<InvalidOperationException>(() => _sql.ExecToRow("neni_prikaz")).Message);
			Assert.Equal("Předaný počet parametrů se neshoduje s počtem deklarovaných parametrů.",
				Assert.Throws<InvalidOperationException>(() => _sql.ExecuteOutput("zbozi_insert", "Nafta", 35.5m)).Message);
			// 208 is SQL Server's error number for an invalid object name.
			Assert.Equal(208, Assert.Throws<SqlException>(() => _sql.ExecToTable("chyba")).Number);
		}
	}
}

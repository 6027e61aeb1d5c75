/*
 * Runs T-SQL through DBAL's ServerConnection and SqlCommand against a fresh PostgreSQL database
 * and checks that rewritten statements give the expected rows and values. The constructor creates
 * table T with a uuid key, an integer, a varchar and a boolean Gelöscht. Each test fills T and
 * reads back through Scalar, a reader or an output parameter. Counts come back as long because
 * count(*) is bigint, and catalog names are compared in lower case because unquoted identifiers
 * are folded.
 */
using System;
using System.Data;
using DBAL.SQL.Client;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Die T-SQL-Formen, die DBAL umschreibt, und die Hilfen des Schemas, auf dem Server ausgeführt
	/// </summary>
	public class TSqlTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);

		public TSqlTests()
		{
			db.Connection.ExecuteSQLQuery("CREATE TABLE T (ID uuid PRIMARY KEY, Nummer integer, Alt varchar(10), Gelöscht boolean NOT NULL DEFAULT false)");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		[Fact]
		public void IfBeginEndOhneLeerzeichenMitKlammernUndNewId()
		{
			// No space between "0" and "BEGIN", bracketed names, NEWID() and 0 for a boolean; on
			// the second run the IF sees the row and inserts nothing.
			string query="IF (select count(*) from T where Nummer = 1) = 0"+"BEGIN INSERT INTO [T]([ID], [Nummer], [Gelöscht]) VALUES(NEWID(), 1, 0) END ";
			db.Connection.ExecuteSQLQuery(query);
			db.Connection.ExecuteSQLQuery(query);
			Assert.Equal(1L,db.Scalar("SELECT count(*) FROM T WHERE Gelöscht = 0"));
		}

		[Fact]
		public void SpRenameBenenntSpalteUndTabelleUm()
		{
			// Renames column Alt to Neu, then table T to T2, each guarded by a check on the
			// sysobjects/syscolumns catalog.
			db.Connection.ExecuteSQLQuery("if (exists (select 'Alt' from syscolumns as c, sysobjects as o where o.name = 'T' and c.name = 'Alt')) begin EXEC SP_RENAME 'T.Alt', 'Neu' end ");
			db.Connection.ExecuteSQLQuery("if (exists (select * from sysobjects as o where o.name = 'T')) begin EXEC SP_RENAME 'T', 'T2' end ");
			// Only "neu" is found among alt/neu in t2, so both renames took effect.
			Assert.Equal("neu",db.Scalar("SELECT column_name FROM information_schema.columns WHERE table_name = 't2' AND column_name IN ('alt', 'neu')"));
		}

		[Fact]
		public void AlterColumnMitNVarCharUndNotNull()
		{
			db.Connection.ExecuteSQLQuery("ALTER TABLE T ALTER COLUMN Alt nvarchar(30) not null");
			Assert.Equal("30 NO",db.Scalar("SELECT character_maximum_length || ' ' || is_nullable FROM information_schema.columns WHERE table_name = 't' AND column_name = 'alt'"));
		}

		[Fact]
		public void TopWirdLimit()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO T (ID, Nummer) VALUES (NEWID(), 1), (NEWID(), 3), (NEWID(), 2)");
			Assert.Equal(3,db.Scalar("SELECT TOP 1 Nummer FROM T ORDER BY Nummer desc"));
		}

		[Fact]
		public void OrderByNachUnionSortiertNachDenAusdrückenDerAbfragen()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO T (ID, Nummer) VALUES (NEWID(), 1), (NEWID(), 3), (NEWID(), 2)");
			// The "(FROM) T" inside the comment must not disturb the rewrite. After UNION ALL the
			// sort uses the expressions t.Gelöscht and t.Nummer; with all Gelöscht false, Nummer
			// DESC puts 3 first.
			Assert.Equal(3,db.Scalar("SELECT t.Nummer FROM T t WHERE t.Nummer < 3 -- aus (FROM) T\nUNION ALL SELECT t.Nummer FROM T t WHERE t.Nummer = 3 ORDER BY t.Gelöscht, t.Nummer DESC"));
		}

		[Fact]
		public void OrderByNachUnionNachPositionUndAlias()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO T (ID, Nummer, Alt) VALUES (NEWID(), 1, 'a'), (NEWID(), 2, 'a'), (NEWID(), 3, 'b')");
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=db.Connection;
			// Sorts by column 1 (Alt), then by the first query's alias Nr descending, giving a2,
			// a1, b3.
			cmd.CommandText="SELECT t.Alt, t.Nummer AS Nr FROM T t WHERE t.Nummer < 3 UNION ALL SELECT t.Alt, t.Nummer FROM T t WHERE t.Nummer = 3 ORDER BY 1, Nr DESC";
			string zeilen="";
			using(IDataReader reader=cmd.ExecuteReader())
				while(reader.Read())
					zeilen+=reader.GetString(0)+reader.GetInt32(1)+" ";
			Assert.Equal("a2 a1 b3 ",zeilen);
		}

		[Fact]
		public void SetVariableFuelltAusgabeparameterUndZeichenkettenNehmenDenTypDerSpalte()
		{
			Guid id=Guid.NewGuid();
			db.Connection.ExecuteSQLQuery("INSERT INTO T (ID, Nummer, Gelöscht) VALUES ('"+id+"', 5, 1), (NEWID(), 7, 0)");
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=db.Connection;
			// Parameters passed as strings must take the uuid and integer types of ID and Nummer;
			// SET fills @RowCount after the select.
			cmd.CommandText="select Nummer from T where ID = @ID and Nummer >= @Von order by Nummer; SET @RowCount = (SELECT COUNT(*) FROM T where Nummer >= @Von);";
			cmd.Parameters.Add(new SqlParameter("@ID",id.ToString()));
			cmd.Parameters.Add(new SqlParameter("@Von","5"));
			SqlParameter rowCount=new SqlParameter("@RowCount",SqlDbType.Int);
			rowCount.Direction=ParameterDirection.Output;
			cmd.Parameters.Add(rowCount);

			using(IDataReader reader=cmd.ExecuteReader())
			{
				Assert.True(reader.Read());
				Assert.Equal(5,reader.GetInt32(0));
				Assert.False(reader.Read());
			}
			// Both rows have Nummer ≥ 5 (5 and 7); the value is read after the reader is disposed.
			Assert.Equal(2L,Convert.ToInt64(((SqlParameter)cmd.Parameters["@RowCount"]).Value));
		}

		[Fact]
		public void SetVariableOhneStrichpunktDavor()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO T (ID, Nummer) VALUES (NEWID(), 1), (NEWID(), 2)");
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=db.Connection;
			// SET follows the SELECT with no semicolon, and the count still reaches the output
			// parameter with ExecuteNonQuery.
			cmd.CommandText="SELECT Nummer FROM T WHERE Gelöscht = 0 SET @RowCount = (SELECT COUNT(*) FROM T WHERE Gelöscht = 0 )";
			SqlParameter rowCount=new SqlParameter("@RowCount",SqlDbType.Int);
			rowCount.Direction=ParameterDirection.Output;
			cmd.Parameters.Add(rowCount);
			cmd.ExecuteNonQuery();
			Assert.Equal(2L,Convert.ToInt64(rowCount.Value));
		}
	}
}

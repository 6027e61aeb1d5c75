using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace DBAL
{
	/// <summary>
	/// Schreibt die T-SQL-Formen, die das Programm sendet, in PostgreSQL um:
	/// [Name], nvarchar, IF … BEGIN … END, EXEC SP_RENAME, ALTER COLUMN … Typ NOT NULL, SELECT TOP n,
	/// ORDER BY nach UNION mit Spalten der Abfragen.
	/// SET @Variable = (…) erledigt SqlCommand mit Hilfe von Statements und Assignment.
	/// Funktionen wie NEWID(), sp_rename und sysobjects/syscolumns legt das Schema an.
	/// </summary>
	public static class TSql
	{
		private const RegexOptions Options=RegexOptions.IgnoreCase|RegexOptions.Singleline;

		/// <summary>
		/// A doubled quote stays inside the literal, so 'O''Brien' is one literal.
		/// </summary>
		private static readonly Regex Literal=new Regex(@"'(?:[^']|'')*'");
		private static readonly Regex Bracket=new Regex(@"\[([^\[\]']+)\]");
		private static readonly Regex NVarChar=new Regex(@"\bnvarchar\b",RegexOptions.IgnoreCase);
		private static readonly Regex IfBlock=new Regex(@"^\s*IF\s*(?<cond>.+?)\s*BEGIN\s+(?<body>.*?)\s*;?\s*END\s*;?\s*$",Options);
		private static readonly Regex SpRename=new Regex(@"\bEXEC\s+SP_RENAME\s+(?<args>'[^']*'\s*,\s*'[^']*')",RegexOptions.IgnoreCase);
		private static readonly Regex AlterColumn=new Regex(@"^\s*ALTER\s+TABLE\s+(?<table>\S+)\s+ALTER\s+COLUMN\s+(?<column>\S+)\s+(?<type>(?!SET\b|DROP\b|TYPE\b)\w+(\s*\([^)]*\))?)\s*(?<null>NOT\s+NULL|NULL)?\s*;?\s*$",Options);
		private static readonly Regex Top=new Regex(@"^(?<select>\s*SELECT\s+)TOP\s+(?<n>\d+)\s+(?<rest>.*?)\s*;?\s*$",Options);

		/// <summary>
		/// SET @Name = Ausdruck: eine Zuweisung an einen Ausgabeparameter
		/// </summary>
		public static readonly Regex Assignment=new Regex(@"^\s*SET\s+@(?<name>\w+)\s*=\s*(?<expr>.+?)\s*$",Options);

		public static string ToPostgreSql(string sql)
		{
			// Brackets and nvarchar are replaced only outside string literals.
			sql=MapCode(sql,delegate(string code)
			{
				code=Bracket.Replace(code,"$1");
				return NVarChar.Replace(code,"varchar");
			});

			// The forms below match only a whole statement, and only the first form that matches
			// is applied. Inside an IF body only EXEC SP_RENAME is rewritten.
			Match m=IfBlock.Match(sql);
			if(m.Success)
				return "DO $tsql$ BEGIN IF "+m.Groups["cond"].Value+" THEN "+
					SpRename.Replace(m.Groups["body"].Value,"PERFORM sp_rename(${args})")+"; END IF; END $tsql$";

			m=AlterColumn.Match(sql);
			if(m.Success)
			{
				string column=m.Groups["column"].Value;
				// PostgreSQL needs TYPE and a separate SET or DROP NOT NULL. For example, "ALTER
				// TABLE t ALTER COLUMN c varchar(20) NOT NULL" becomes "ALTER TABLE t ALTER COLUMN
				// c TYPE varchar(20), ALTER COLUMN c SET NOT NULL".
				string result="ALTER TABLE "+m.Groups["table"].Value+" ALTER COLUMN "+column+" TYPE "+m.Groups["type"].Value;
				if(m.Groups["null"].Success)
					result+=", ALTER COLUMN "+column+(m.Groups["null"].Value.ToUpper().StartsWith("NOT") ? " SET NOT NULL" : " DROP NOT NULL");
				return result;
			}

			m=Top.Match(sql);
			if(m.Success)
				return m.Groups["select"].Value+m.Groups["rest"].Value+" LIMIT "+m.Groups["n"].Value;

			return UnionOrderBy(sql);
		}

		/// <summary>
		/// \G ties the match to the position being scanned. The lookbehind keeps words such as
		/// XFROM from counting.
		/// </summary>
		private static readonly Regex Schlüsselwort=new Regex(@"\G(?<=^|\W)(UNION|FROM|ORDER\s+BY)\b",RegexOptions.IgnoreCase);

		/// <summary>
		/// ORDER BY nach UNION: T-SQL sortiert nach Ausdrücken der Abfragen (kd.Nummer), PostgreSQL nur nach
		/// Spalten des Ergebnisses. Jede Abfrage (mit denselben Tabellennamen) bekommt die Ausdrücke als Spalten
		/// Sortierung1 … hinten angefügt, das ORDER BY sortiert nach ihnen.
		/// </summary>
		private static string UnionOrderBy(string sql)
		{
			List<int> from=new List<int>();
			int unions=0, orderBy=-1, tiefe=0;
			for(int i=0;i<sql.Length;i++)
			{
				char c=sql[i];
				// Skips a literal. With a doubled quote, the scan closes the literal and reopens
				// it at the next quote. An unclosed quote gives -1, and the text is then returned
				// unchanged.
				if(c=='\'')
					i=sql.IndexOf('\'',i+1);
				else if(c=='-' && i+1<sql.Length && sql[i+1]=='-')
					i=sql.IndexOf('\n',i) < 0 ? sql.Length : sql.IndexOf('\n',i);
				else if(c=='(')
					tiefe++;
				else if(c==')')
					tiefe--;
				else if(tiefe==0)
				{
					Match m=Schlüsselwort.Match(sql,i);
					if(!m.Success)
						continue;
					string wort=m.Value.ToUpper();
					if(wort=="UNION")
					{
						unions++;
						// An ORDER BY before a later UNION belongs to a subquery part, so only one
						// after the last UNION counts.
						orderBy=-1;
					}
					else if(wort=="FROM" && from.Count==unions)
						from.Add(i);
					else if(wort.StartsWith("ORDER"))
						orderBy=i;
				}
				if(i<0)
					return sql;
			}
			if(unions==0 || orderBy<0 || from.Count!=unions+1)
				return sql;

			Match ob=Regex.Match(sql.Substring(orderBy),@"^ORDER\s+BY\s+(?<items>.*?)\s*;?\s*$",Options);
			string spalten="", sortierung="";
			int n=0;
			foreach(string item in ob.Groups["items"].Value.Split(','))
			{
				Match r=Regex.Match(item.Trim(),@"^(?<expr>.*?)(\s+(?<dir>ASC|DESC))?$",Options);
				// eine Spaltennummer oder ein Name der Auswahl gilt für die ganze Union; ein Ausdruck wird Spalte jeder Abfrage
				string spalte=r.Groups["expr"].Value;
				if(!Regex.IsMatch(spalte,@"^\w+$"))
				{
					n++;
					spalten+=", "+spalte+" AS Sortierung"+n;
					spalte="Sortierung"+n;
				}
				sortierung+=(sortierung.Length>0 ? ", " : "")+spalte+(r.Groups["dir"].Success ? " "+r.Groups["dir"].Value : "");
			}
			// "SELECT a FROM t UNION SELECT a FROM u ORDER BY kd.Nummer DESC" gives each query ",
			// kd.Nummer AS Sortierung1" before its FROM and ends with "ORDER BY Sortierung1 DESC".
			StringBuilder result=new StringBuilder(sql.Substring(0,orderBy)+"ORDER BY "+sortierung);
			// Inserting from the last position backwards keeps the earlier positions valid.
			for(int f=from.Count-1;f>=0;f--)
				result.Insert(from[f],spalten+" ");
			return result.ToString();
		}

		/// <summary>
		/// Anfang einer Zuweisung SET @Name = im Stapel, auch ohne Strichpunkt davor
		/// </summary>
		private static readonly Regex AssignmentStart=new Regex(@"\G(?<=^|\s)SET\s+@\w+\s*=",RegexOptions.IgnoreCase);

		/// <summary>
		/// Zerlegt einen Stapel an den Strichpunkten außerhalb von Zeichenketten und vor
		/// jeder Zuweisung SET @Name = (T-SQL braucht dort keinen Strichpunkt)
		/// </summary>
		public static List<string> Statements(string sql)
		{
			List<string> statements=new List<string>();
			StringBuilder current=new StringBuilder();
			bool inLiteral=false;
			for(int i=0;i<sql.Length;i++)
			{
				char c=sql[i];
				// Toggling on every quote also handles '' inside a literal, as a close followed by
				// a reopen.
				if(c=='\'')
					inLiteral=!inLiteral;
				if(!inLiteral && current.Length>0 && AssignmentStart.IsMatch(sql,i))
				{
					statements.Add(current.ToString());
					current.Length=0;
				}
				if(c==';' && !inLiteral)
				{
					statements.Add(current.ToString());
					current.Length=0;
				}
				else
					current.Append(c);
			}
			statements.Add(current.ToString());
			// Empty pieces, for example from ";;" or a trailing semicolon, are dropped.
			return statements.FindAll(delegate(string s) { return s.Trim().Length>0; });
		}

		private static string MapCode(string sql, Converter<string,string> map)
		{
			StringBuilder result=new StringBuilder();
			int position=0;
			foreach(Match literal in Literal.Matches(sql))
			{
				result.Append(map(sql.Substring(position,literal.Index-position))).Append(literal.Value);
				position=literal.Index+literal.Length;
			}
			return result.Append(map(sql.Substring(position))).ToString();
		}
	}
}

/*
 * Holds the SQL statements that upgrade the database schema to version 2. They add two bit columns
 * to Cegek with a default of 0, then rebuild DbVerzio by copying it to a temporary table, dropping
 * the original, renaming the copy and restoring its primary key, and finally record version 2.
 */
using System.Collections.Generic;

namespace Konverter.Data2025
{
	public class SqlScripts
	{
		//V2
		public static List<string> V2 = new List<string>()
		{
			"ALTER TABLE [Cegek] ADD [AtvettVevoEsArbevetelFokonyviSzamlakHasznalata] [bit] NOT NULL DEFAULT 0",
			"ALTER TABLE [Cegek] ADD [AfaMentesTetelekAfaParamterekNelkulKonyvelese] [bit] NOT NULL DEFAULT 0",
			// DbVerzio tábla újralétrehozása
			"CREATE TABLE [DbVerzioTmp] ([Verzio] int NOT NULL, [Ev] int NOT NULL, [ProgramMegnevezes] nvarchar(9) NOT NULL);",
			"INSERT INTO [DbVerzioTmp] (Verzio, Ev, ProgramMegnevezes) SELECT Verzio, Ev, ProgramMegnevezes FROM DbVerzio;",
			"DROP TABLE [DbVerzio];",
			"EXEC sp_rename 'DbVerzioTmp', 'DbVerzio';",
			"ALTER TABLE[DbVerzio] ADD CONSTRAINT[PK_dbo.DbVerzio] PRIMARY KEY([Verzio]);",
			"UPDATE DbVerzio SET Verzio = 2;"
		};

	}
}

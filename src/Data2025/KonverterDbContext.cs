/*
 * Defines the EF context for a file-based database, together with a static shared instance. GetDb
 * builds that instance lazily from AdatbazisAllomanyHelye and opens its connection. Reset and
 * Bezar close it and dispose it. The model comes only from the registered configuration classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Configuration;
using Konverter.Data2025.Entities;
using Konverter.Data2025.EntityConfigurations;

namespace Konverter.Data2025
{
	public class KonverterDbContext : DbContext
	{
		/// <summary>
		/// This number is passed as "Max Database Size" in the connection string.
		/// </summary>
		public static readonly int AdatbazisMaxMeret = 4000;
		private static KonverterDbContext db;
		/// <summary>
		/// Must be set before the first GetDb call. The instance is built once, so a later change
		/// takes effect only after Reset.
		/// </summary>
		public static string AdatbazisAllomanyHelye;

		public KonverterDbContext() : base("KonverterDb.sdf")
		{
		}

		public KonverterDbContext(string connectionString) : base(connectionString)
		{
		}

		/// <summary>
		/// The first call creates the context and opens its connection explicitly. Later calls
		/// return that same object until Reset or Bezar clears it.
		/// </summary>
		public static KonverterDbContext GetDb()
		{
			if (db == null)
			{
				db = new KonverterDbContext(string.Format(@"Data Source={0};Max Database Size={1}", AdatbazisAllomanyHelye, AdatbazisMaxMeret));

				if (db.Database.Connection.State != ConnectionState.Open)
				{
					db.Database.Connection.Open();
				}
			}

			return db;
		}

		public static string KapcsolatiKarakterlanc
		{
			get
			{
				return string.Format(@"Data Source={0};Max Database Size={1}", AdatbazisAllomanyHelye, AdatbazisMaxMeret);
			}
		}

		public DbSet<Ceg> Cegek { get; set; }
		public DbSet<DbVerzio> AdatbazisVerzioszam { get; set; }
		public DbSet<BankiFeltetel> BankiFeltetelek { get; set; }
		public DbSet<PenztargepTorzs> PenztargepTorzsek { get; set; }
		public DbSet<KSzOsaAdat> CaldarelAdatok { get; set; }
		public DbSet<BSzOdaAdat> BejovoSzamlaCaldarelAdatok { get; set; }
		public DbSet<OpgAdat> OpgAdatok { get; set; }
		public DbSet<AutomataLetoltesNaplo> AutomaticDownloadLogEntries { get; set; }

		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			// With a null initializer, EF never creates or alters the schema. Schema changes come
			// only from scripts such as those run by FuttatSqlSzkript.
			Database.SetInitializer<KonverterDbContext>(null);

			modelBuilder.Configurations.Add(new CegConfiguration());
			modelBuilder.Configurations.Add(new DbVerzioConfiguration());
			modelBuilder.Configurations.Add(new BankiFeltetelConfiguration());
			modelBuilder.Configurations.Add(new PenztargepTorzsConfiguration());
			modelBuilder.Configurations.Add(new KSzOsaAdatConfiguration());
			modelBuilder.Configurations.Add(new BSzOsaAdatConfiguration());
			modelBuilder.Configurations.Add(new OpgAdatConfiguration());
			modelBuilder.Configurations.Add(new AutomataLetoltesNaploConfiguration());
		}

		public static void Reset()
		{
			if (db != null && db.Database.Connection.State == ConnectionState.Open)
			{
				db.Database.Connection.Close();
			}

			if (db != null)
			{
				db.Database.Connection.Dispose();
				db.Dispose();
				db = null;
			}

			// After disposing the old instance, the same file is reopened.
			db = GetDb();
		}

		public static void Bezar()
		{
			if (db != null && db.Database.Connection.State == ConnectionState.Open)
			{
				db.Database.Connection.Close();
			}

			if (db != null)
			{
				db.Database.Connection.Dispose();
				db.Dispose();
				db = null;
			}
		}

		public static bool VanAdatbazisKapcsolat()
		{
			return db != null && db.Database != null && db.Database.Connection.State == ConnectionState.Open;
		}

		/// <summary>
		/// The scripts run in list order inside a single transaction. Any failure rolls back every
		/// earlier script, and the error is rethrown wrapped with the original as its inner
		/// exception.
		/// </summary>
		public void FuttatSqlSzkript(List<string> scripts)
		{
			using (var transaction = GetDb().Database.BeginTransaction())
			{
				try
				{
					foreach (var script in scripts)
					{
						Database.ExecuteSqlCommand(script);
						SaveChanges();
					}

					transaction.Commit();
				}
				catch (Exception e)
				{
					transaction.Rollback();
					throw new Exception("Adatbázis frissítés hiba!", e);
				}
			}
		}
	}
}

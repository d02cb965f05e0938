using System.Data;
using System.Data.Entity;
using Konverter.Data.Entities;
using Konverter.Data.EntityConfigurations;

namespace Konverter.Data
{
	/// <summary>
	/// The current year's database. One shared context serves the whole process: GetDb creates and
	/// opens it lazily, Reset and Bezar discard it.
	/// </summary>
	public class KonverterDbContext : DbContext
	{
		public static readonly int AdatbazisMaxMeret = 4000;
		private static KonverterDbContext db;
		/// <summary>
		/// Must be set before the first GetDb call; it becomes the Data Source of the connection.
		/// </summary>
		public static string AdatbazisAllomanyHelye;

		public KonverterDbContext(string connectionString) : base(connectionString)
		{
		}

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
			// The schema comes only from Konverter.sql; EF never creates or alters it.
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

		/// <summary>
		/// Discards the shared context (and every entity it tracks), then opens a fresh one.
		/// </summary>
		public static void Reset()
		{
			Bezar();
			db = GetDb();
		}

		public static void Bezar()
		{
			if (db != null)
			{
				db.Database.Connection.Close();
				db.Database.Connection.Dispose();
				db.Dispose();
				db = null;
			}
		}

		public static bool VanAdatbazisKapcsolat()
		{
			return db != null && db.Database != null && db.Database.Connection.State == ConnectionState.Open;
		}
	}
}

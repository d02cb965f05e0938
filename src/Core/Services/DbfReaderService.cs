/*
 * Reads dBASE and Visual FoxPro tables from a folder through OLE DB and turns their rows into
 * record objects. It also turns record lists back into DataTables for writing. The constructor
 * uses the accounting program identifier to pick a connection string. Each reader method fills
 * that string's {0} placeholder with the path it is given. The constructor also sets the dos flag,
 * which decides whether numeric columns are read as double or decimal and where invoice payment
 * totals come from. Text cells are trimmed and DBNull becomes null. Outside dos mode, reading
 * invoices runs a second query on a payment table and sums the paid amounts for each invoice.
 */
using Konverter.Bank.Dtos;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Konverter.Helpers;
using Konverter.Helpers.Models;

namespace Konverter.Core.Services;

/// <summary>
/// Dbf beolvasó service
/// </summary>
public class DbfReaderService : IDbfReaderService
{
	/// <summary>
	/// True only for Ujegyke and Ujegysz. In that mode numeric cells are read as double and cast to
	/// decimal; otherwise they are read directly as decimal.
	/// </summary>
	private readonly bool dos;

	/// <summary>
	/// Column names, grouped by table; the same name (for example konyvel or fokszam) appears under
	/// more than one prefix.
	/// </summary>
	private const string FokszamDbf_Fokszam = "fokszam";
	private const string FokszamDbf_Foknev = "foknev";
	private const string FokszamDbf_Konyvel = "konyvel";

	private const string GyujtoDbf_Gyujto = "gyujto";
	private const string GyujtoDbf_Gyujtnev = "gyujtnev";
	private const string GyujtoDbf_Konyvel = "konyvel";

	private const string PartnerDbf_Vsz = "vsz";
	private const string PartnerDbf_Vsznev = "vsznev";
	private const string PartnerDbf_Fokszam = "fokszam";
	private const string PartnerDbf_Adoszam = "adoszam";
	private const string PartnerDbf_Euadosz = "euadosz";
	private const string PartnerDbf_Adosz3o = "adosz3o";
	private const string PartnerDbf_Banksz95 = "banksz95";

	private readonly string _connectionString;
	private readonly CalsaVelAzonosito _calsaVelAzonosito;

	public DbfReaderService(CalsaVelAzonosito calsaVelAzonosito)
	{
		_calsaVelAzonosito = calsaVelAzonosito;

		if (calsaVelAzonosito == CalsaVelAzonosito.Ujegyke || calsaVelAzonosito == CalsaVelAzonosito.Ujegysz)
		{
			dos = true;

			// With the Jet dBASE III provider the data source is the folder, so each table name in
			// a SELECT (vevo, kisz, ...) refers to a .dbf file inside it.
			_connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE III;";
		}
		else
		{
			dos = false;

			// Every other identifier, Wujegyke included, uses the VFPOLEDB provider.
			_connectionString = "Provider=VFPOLEDB;Data Source={0}";
		}
	}

	/// <summary>
	/// The vevo and szall tables share one row layout, so both go through PartnerDbfBeolvasasa.
	/// </summary>
	public List<PartnerDbfRekord> VevoDbfBeolvasasa(string utvonal) => PartnerDbfBeolvasasa(utvonal, "SELECT * FROM vevo");
	public List<PartnerDbfRekord> SzallDbfBeolvasasa(string utvonal) => PartnerDbfBeolvasasa(utvonal, "SELECT * FROM szall");

	/// <summary>
	/// Each column is looked up by name, so a table without one of these columns makes DataRow
	/// throw ArgumentException. A cell holding "  1234 " is stored as "1234", and a DBNull cell as
	/// null.
	/// </summary>
	private List<PartnerDbfRekord> PartnerDbfBeolvasasa(string utvonal, string sql)
	{
		List<PartnerDbfRekord> rekordok = [];

		DataTable adattabla = Segedprogramok.BeolvasDbf(string.Format(_connectionString, utvonal), sql);
		foreach (DataRow sor in adattabla.Rows)
		{
			PartnerDbfRekord rekord = new()
			{
				Vsz = sor.IsNull(PartnerDbf_Vsz) ? null : sor.Field<string>(PartnerDbf_Vsz)?.Trim(),
				Vsznev = sor.IsNull(PartnerDbf_Vsznev) ? null : sor.Field<string>(PartnerDbf_Vsznev)?.Trim(),
				Fokszam = sor.IsNull(PartnerDbf_Fokszam) ? null : sor.Field<string>(PartnerDbf_Fokszam)?.Trim(),
				Adoszam = sor.IsNull(PartnerDbf_Adoszam) ? null : sor.Field<string>(PartnerDbf_Adoszam)?.Trim(),
				Euadosz = sor.IsNull(PartnerDbf_Euadosz) ? null : sor.Field<string>(PartnerDbf_Euadosz)?.Trim(),
				Adosz3o = sor.IsNull(PartnerDbf_Adosz3o) ? null : sor.Field<string>(PartnerDbf_Adosz3o)?.Trim(),
				Banksz95 = sor.IsNull(PartnerDbf_Banksz95) ? null : sor.Field<string>(PartnerDbf_Banksz95)?.Trim()
			};

			rekordok.Add(rekord);
		}

		return rekordok;
	}

	/// <summary>
	/// Forintos Kimenő számlák beolvasása penzügyi teljesítésekkel
	/// </summary>
	/// <param name="utvonal">Kimenő számla útvonala</param>
	/// <returns>Forintos Kimenő számla penzügyi teljesítésekkel</returns>
	public List<SzamlaDto> ForintosKimenoSzamlakBeolvasasaPenzugyiTeljesitesekkel(string utvonal) => ForintosSzamlakBeolvasasaPenzugyiTeljesitessekkel(utvonal, false, "SELECT * FROM kisz");

	/// <summary>
	/// Forintos bejövő számlák beolvasása penzügyi teljesítésekkel
	/// </summary>
	/// <param name="utvonal">Bejövő számla útvonala</param>
	/// <returns>Forintos Bejövő számla penzügyi teljesítésekkel</returns>
	public List<SzamlaDto> ForintosBejovoSzamlakBeolvasasaPenzugyiTeljesitesekkel(string utvonal) => ForintosSzamlakBeolvasasaPenzugyiTeljesitessekkel(utvonal, true, "SELECT * FROM besz");

	private List<SzamlaDto> ForintosSzamlakBeolvasasaPenzugyiTeljesitessekkel(string utvonal, bool bejovoSzamla, string sql)
	{
		List<SzamlaDto> rekordok = [];

		DataTable adatTabla = Segedprogramok.BeolvasDbf(string.Format(_connectionString, utvonal), sql);
		foreach (DataRow sor in adatTabla.Rows)
		{
			// kibdat and esedat are read without a null check, so a DBNull date makes
			// Field<DateTime> throw. A null vegossz becomes 0.
			SzamlaDto rekord = new()
			{
				Szamla = sor.IsNull("szamla") ? null : sor.Field<string>("szamla")?.Trim(),
				Azon = sor.IsNull("azon") ? null : sor.Field<string>("azon")?.Trim(),
				Vsz = sor.IsNull(PartnerDbf_Vsz) ? null : sor.Field<string>(PartnerDbf_Vsz)?.Trim(),
				Kibdat = sor.Field<DateTime>("kibdat"),
				Esedat = sor.Field<DateTime>("esedat"),
				Vegossz = sor.IsNull("vegossz") ? decimal.Zero : dos ? (decimal)sor.Field<double>("vegossz") : sor.Field<decimal>("vegossz")
			};

			// Only incoming invoices carry a szallszam column, so outgoing ones leave it null.
			if (bejovoSzamla)
			{
				rekord.Szallszam = sor.IsNull("szallszam") ? null : sor.Field<string>("szallszam")?.Trim();
			}
			else
			{
				rekord.Szallszam = null;
			}

			// In dos mode the invoice row holds the partner name and every payment column itself.
			// Any column whose name starts with "FIZOSSZ" (case-sensitive) is added up. For
			// example, FIZOSSZ1=1000, FIZOSSZ2=null and FIZOSSZ3=250 give 1250.
			if (dos)
			{
				rekord.Vsznev = sor.IsNull(PartnerDbf_Vsznev) ? null : sor.Field<string>(PartnerDbf_Vsznev)?.Trim();

				decimal fizossz = 0;
				foreach (DataColumn oszlop in adatTabla.Columns)
				{
					if (oszlop.ColumnName.StartsWith("FIZOSSZ"))
					{
						// Inside this branch dos is true, so each cell is read as double.
						fizossz += sor.IsNull(oszlop.ColumnName) ? decimal.Zero : dos ? (decimal)sor.Field<double>(oszlop.ColumnName) : sor.Field<decimal>(oszlop.ColumnName);
					}
				}

				rekord.Fizossz = fizossz;
			}
			else
			{
				// In VFP mode the name comes from rvsznev, and Fizossz is filled after the loop.
				rekord.Vsznev = sor.IsNull("rvsznev") ? null : sor.Field<string>("rvsznev")?.Trim();
			}

			rekordok.Add(rekord);
		}

		// The payment table is read once and then filtered for each invoice by equal Szamla.
		// Payments of 500 and 300 for "A1" give 800, and an invoice with no payments gets 0, the
		// sum of an empty sequence. A null Szamla matches payment rows whose Szamla is also null.
		if (!dos)
		{
			List<PuszDbfRekord> pusz = bejovoSzamla ? PubeszDbfBeolvasasa(utvonal) : PukiszDbfBeolvasasa(utvonal);
			foreach (SzamlaDto rekord in rekordok)
			{
				rekord.Fizossz = pusz.Where(pdr => pdr.Szamla == rekord.Szamla).Sum(pdr => pdr.Fizossz);
			}
		}

		return rekordok;
	}

	private List<PuszDbfRekord> PukiszDbfBeolvasasa(string utvonal) => PuszDbfBeolvasasa(utvonal, "SELECT * FROM pukisz");
	private List<PuszDbfRekord> PubeszDbfBeolvasasa(string utvonal) => PuszDbfBeolvasasa(utvonal, "SELECT * FROM pubesz");

	/// <summary>
	/// Called only from the non-dos path, so fizossz is read as decimal there.
	/// </summary>
	private List<PuszDbfRekord> PuszDbfBeolvasasa(string utvonal, string sql)
	{
		List<PuszDbfRekord> rekordok = [];

		DataTable adatTabla = Segedprogramok.BeolvasDbf(string.Format(_connectionString, utvonal), sql);
		foreach (DataRow sor in adatTabla.Rows)
		{
			PuszDbfRekord rekord = new()
			{
				Szamla = sor.IsNull("szamla") ? null : sor.Field<string>("szamla")?.Trim(),
				Fizossz = sor.IsNull("fizossz") ? decimal.Zero : dos ? (decimal)sor.Field<double>("fizossz") : sor.Field<decimal>("fizossz")
			};

			rekordok.Add(rekord);
		}

		return rekordok;
	}

	/// <summary>
	/// Főkönyvi Főszámok konvertálása kiírási formátumba (DataTable)
	/// </summary>
	/// <param name="fokszamDbfRekordok">Főkönyvi Főszámok</param>
	/// <returns>Konvertált rekordok DataTable-ban</returns>
	public DataTable FokszamDbfRekordokKonvertalasa(List<FokszamDbfRekord> fokszamDbfRekordok)
	{
		// The output column names must match the names used when filling the rows below. konyvel
		// is typed bool; a null Konyvel goes in as DBNull.
		DataTable adatTabla = new();
		adatTabla.Columns.Add("fokszam", typeof(string));
		adatTabla.Columns.Add(FokszamDbf_Foknev, typeof(string));
		adatTabla.Columns.Add("konyvel", typeof(bool));
		adatTabla.Columns.Add("defgyujt", typeof(string));

		foreach (FokszamDbfRekord rekord in fokszamDbfRekordok)
		{
			DataRow dr = adatTabla.NewRow();
			dr["fokszam"] = rekord.Fokszam;
			dr[FokszamDbf_Foknev] = rekord.Foknev;
			dr["konyvel"] = rekord.Konyvel ?? (object)DBNull.Value;
			// defgyujt is copied as is.
			dr["defgyujt"] = rekord.Defgyujt;

			adatTabla.Rows.Add(dr);
		}

		return adatTabla;
	}

	/// <summary>
	/// Gyűjtő számok konvertálása kiírási formátumba (DataTable)
	/// </summary>
	/// <param name="gyujtoDbfRekordok">Gyűjtők</param>
	/// <returns>Konvertált rekordok DataTable-ban</returns>
	public DataTable GyujtoDbfRekordokKonvertalasa(List<GyujtoDbfRekord> gyujtoDbfRekordok)
	{
		// Mirrors FokszamDbfRekordokKonvertalasa: konyvel is a bool column, and a null Konyvel is
		// written as DBNull.
		DataTable adatTabla = new();
		adatTabla.Columns.Add(GyujtoDbf_Gyujto, typeof(string));
		adatTabla.Columns.Add(GyujtoDbf_Gyujtnev, typeof(string));
		adatTabla.Columns.Add("konyvel", typeof(bool));

		foreach (GyujtoDbfRekord rekord in gyujtoDbfRekordok)
		{
			DataRow dr = adatTabla.NewRow();
			dr[GyujtoDbf_Gyujto] = rekord.Gyujto;
			dr[GyujtoDbf_Gyujtnev] = rekord.Gyujtnev;
			dr["konyvel"] = rekord.Konyvel ?? (object)DBNull.Value;

			adatTabla.Rows.Add(dr);
		}

		return adatTabla;
	}

	/// <summary>
	/// Partnerek konvertálása kiírási formátumba (DataTable)
	/// </summary>
	/// <param name="partnerDbfRekordok">Partnerek</param>
	/// <returns>Konvertált rekordok DataTable-ban</returns>
	public DataTable PartnerDbfRekordokKonvertalasa(List<PartnerDbfRekord> partnerDbfRekordok)
	{
		// The output columns use the same names the partner reader reads from.
		DataTable adatTabla = new();
		adatTabla.Columns.Add(PartnerDbf_Vsz, typeof(string));
		adatTabla.Columns.Add(PartnerDbf_Vsznev, typeof(string));
		adatTabla.Columns.Add("fokszam", typeof(string));
		adatTabla.Columns.Add(PartnerDbf_Adoszam, typeof(string));
		adatTabla.Columns.Add(PartnerDbf_Euadosz, typeof(string));
		adatTabla.Columns.Add(PartnerDbf_Adosz3o, typeof(string));
		adatTabla.Columns.Add(PartnerDbf_Banksz95, typeof(string));

		foreach (PartnerDbfRekord rekord in partnerDbfRekordok)
		{
			DataRow dr = adatTabla.NewRow();
			dr[PartnerDbf_Vsz] = rekord.Vsz;
			dr[PartnerDbf_Vsznev] = rekord.Vsznev;
			dr["fokszam"] = rekord.Fokszam;
			dr[PartnerDbf_Adoszam] = rekord.Adoszam;
			dr[PartnerDbf_Euadosz] = rekord.Euadosz;
			dr[PartnerDbf_Adosz3o] = rekord.Adosz3o;
			dr[PartnerDbf_Banksz95] = rekord.Banksz95;

			adatTabla.Rows.Add(dr);
		}

		return adatTabla;
	}

	/// <summary>
	/// sorszam holds one row per numbering field, keyed by mezo, with tartkezd and tartvege as the
	/// range start and end. Wujegyke stores the mezo keys in upper case, so the lookup keys are
	/// upper-cased. First throws InvalidOperationException if no row matches, and a null mezo cell
	/// makes Trim throw.
	/// </summary>
	public SorszamDbfRekord SorszamDbfBeolvasasa(string utvonal)
	{
		string sql = "SELECT * FROM sorszam";

		using DataTable adattabla = DbfBeolvasasa(string.Format(_connectionString, utvonal), sql);
		string szamlaSorHeader = "szamla";
		string kszamlaSorHeader = "kszamla";
		if (_calsaVelAzonosito == CalsaVelAzonosito.Wujegyke)
		{
			szamlaSorHeader = szamlaSorHeader.ToUpper();
			kszamlaSorHeader = kszamlaSorHeader.ToUpper();
		}

		// The matching row is searched once for each field read.
		string szamlaKezdes = adattabla.AsEnumerable().First(row => row.Field<string>("mezo").Trim() == szamlaSorHeader).Field<string>("tartkezd")?.Trim();
		string szamlaVege = adattabla.AsEnumerable().First(row => row.Field<string>("mezo").Trim() == szamlaSorHeader).Field<string>("tartvege");
		szamlaVege = szamlaVege?.Trim();

		string kozpontiSzamlaKezdes = null;
		string kozpontiSzamlaVege = null;
		// Ujegysz has no kszamla row, so its central range stays null.
		if (_calsaVelAzonosito != CalsaVelAzonosito.Ujegysz)
		{
			kozpontiSzamlaKezdes = adattabla.AsEnumerable().First(row => row.Field<string>("mezo").Trim() == kszamlaSorHeader).Field<string>("tartkezd");
			kozpontiSzamlaVege = adattabla.AsEnumerable().First(row => row.Field<string>("mezo").Trim() == kszamlaSorHeader).Field<string>("tartvege");
			kozpontiSzamlaKezdes = kozpontiSzamlaKezdes?.Trim();
			kozpontiSzamlaVege = kozpontiSzamlaVege?.Trim();
		}

		return new SorszamDbfRekord(szamlaKezdes, szamlaVege, kozpontiSzamlaKezdes, kozpontiSzamlaVege);
	}

	public List<NaploDbfRekord> NaploDbfRekordBeolvasasa(string utvonal)
	{
		// Ujegysz has no naplo table, so this throws before any query runs.
		if (_calsaVelAzonosito == CalsaVelAzonosito.Ujegysz)
		{
			throw new NotSupportedException("UJEGYSZ könyvelő program esetén nincs naplo.dbf fájl!");
		}

		List<NaploDbfRekord> naploDbfRekordok = [];
		string sql = "SELECT * FROM naplo";

		using DataTable adattabla = DbfBeolvasasa(string.Format(_connectionString, utvonal), sql);
		foreach (DataRow sor in adattabla.Rows)
		{
			string naplo = CMezoBeolvasasa("naplo", sor);
			string naplonev = CMezoBeolvasasa("naplonev", sor);
			string naplofok = CMezoBeolvasasa("naplofok", sor);
			string naplotk = CMezoBeolvasasa("naplotk", sor);
			// atlepszla is read only for Wujegyke and is null for every other program.
			string atlepszla = null;
			if (_calsaVelAzonosito == CalsaVelAzonosito.Wujegyke)
			{
				atlepszla = CMezoBeolvasasa("atlepszla", sor);
			}

			// After trimming, "T" maps to true and "K" to false, while a blank or null value maps
			// to null. Any other value, including lower-case "t", throws InvalidDataException.
			bool? naplotkertek;
			if (string.IsNullOrWhiteSpace(naplotk))
			{
				naplotkertek = null;
			}
			else if (naplotk == "T")
			{
				naplotkertek = true;
			}
			else if (naplotk == "K")
			{
				naplotkertek = false;
			}
			else
			{
				throw new InvalidDataException("Nem várt naplotk jelölés: " + naplotk + "!");
			}

			naploDbfRekordok.Add(new NaploDbfRekord(naplo, naplonev, naplofok, naplotkertek, atlepszla));
		}

		return naploDbfRekordok;
	}

	public List<FokszamDbfRekord> FokszamDbfBeolvasasa(string utvonal)
	{
		List<FokszamDbfRekord> fokszamRekordok = [];
		string sql = "SELECT * FROM fokszam";

		using DataTable adattabla = DbfBeolvasasa(string.Format(_connectionString, utvonal), sql);
		foreach (DataRow sor in adattabla.Rows)
		{
			string fokszam = CMezoBeolvasasa("fokszam", sor);
			string foknev = CMezoBeolvasasa("foknev", sor);
			string foknev2 = CMezoBeolvasasa("foknev2", sor);
			string foknev3 = CMezoBeolvasasa("foknev3", sor);
			bool? konyvel = null;
			string konyvelstr = CMezoBeolvasasa("konyvel", sor);
			// "1" maps to true and "2" to false, while a blank value maps to null. Any other value
			// throws.
			if (konyvelstr == "1")
			{
				konyvel = true;
			}
			else if (konyvelstr == "2")
			{
				konyvel = false;
			}
			else if (string.IsNullOrWhiteSpace(konyvelstr))
			{
				konyvel = null;
			}
			else
			{
				throw new InvalidDataException("Nem várt konyvel jelölés: " + konyvelstr + "!");
			}

			bool? kapcsafa = null;
			// For Wujegyke, kapcsafa is read as a bool? field. Elsewhere it is text where "I" is
			// true and "N" is false, a blank is null and anything else throws.
			if (_calsaVelAzonosito == CalsaVelAzonosito.Wujegyke)
			{
				kapcsafa = LMezoBeolvasasa("kapcsafa", sor);
			}
			else
			{
				string kapcsafaText = CMezoBeolvasasa("kapcsafa", sor);
				if (kapcsafaText == "I")
				{
					kapcsafa = true;
				}
				else if (kapcsafaText == "N")
				{
					kapcsafa = false;
				}
				else if (string.IsNullOrWhiteSpace(kapcsafaText))
				{
					kapcsafa = null;
				}
				else
				{
					throw new InvalidDataException("Nem várt kapcsafa jelölés: " + kapcsafaText + "!");
				}
			}

			string afafoksz = CMezoBeolvasasa("afafoksz", sor);
			string afagykod = CMezoBeolvasasa("afagykod", sor);
			string afakod = CMezoBeolvasasa("afakod", sor);
			string defgyujt = CMezoBeolvasasa("defgyujt", sor);

			fokszamRekordok.Add(new FokszamDbfRekord(fokszam, foknev, foknev2, foknev3, konyvel, kapcsafa, afafoksz,
				afagykod, afakod, defgyujt));
		}

		return fokszamRekordok;
	}

	public List<GyujtoDbfRekord> GyujtoDbfBeolvasasa(string utvonal)
	{
		List<GyujtoDbfRekord> gyujtoRekordok = [];
		string sql = "SELECT * FROM gyujto";

		using DataTable adattabla = DbfBeolvasasa(string.Format(_connectionString, utvonal), sql);
		foreach (DataRow sor in adattabla.Rows)
		{
			string gyujto = CMezoBeolvasasa(GyujtoDbf_Gyujto, sor);
			string gyujtnev = CMezoBeolvasasa(GyujtoDbf_Gyujtnev, sor);
			string konyvelstr = CMezoBeolvasasa("konyvel", sor);
			bool? konyvel = null;
			// Same konyvel mapping as in the fokszam reader: "1" true, "2" false, blank null,
			// anything else throws.
			if (konyvelstr == "1")
			{
				konyvel = true;
			}
			else if (konyvelstr == "2")
			{
				konyvel = false;
			}
			else if (string.IsNullOrWhiteSpace(konyvelstr))
			{
				konyvel = null;
			}
			else
			{
				throw new InvalidDataException("Nem várt konyvel jelölés: " + konyvelstr + "!");
			}

			gyujtoRekordok.Add(new GyujtoDbfRekord(gyujto, gyujtnev, konyvel));
		}

		return gyujtoRekordok;
	}

	/// <summary>
	/// The connection, command and adapter are disposed on return. The filled DataTable stays
	/// usable afterwards, and callers dispose it themselves.
	/// </summary>
	private DataTable DbfBeolvasasa(string kapcsolatiKarakterlanc, string sql)
	{
		DataTable res = new();

		using OleDbConnection kapcsolat = new(kapcsolatiKarakterlanc);
		kapcsolat.Open();
		using OleDbCommand csosolatiObjektum = new(sql, kapcsolat);
		using OleDbDataAdapter dataAdapter = new(csosolatiObjektum);
		dataAdapter.Fill(res);

		return res;
	}

	private string CMezoBeolvasasa(string oszlopNev, DataRow dr)
	{
		// Returns null for DBNull and the trimmed text otherwise. Throws if the column is missing
		// or does not hold strings.
		return dr.IsNull(oszlopNev) ? null : dr.Field<string>(oszlopNev)?.Trim();
	}

	private bool? LMezoBeolvasasa(string oszlopnev, DataRow dr)
	{
		// Returns null for DBNull and the cell's boolean value otherwise.
		return dr.IsNull(oszlopnev) ? null : dr.Field<bool?>(oszlopnev);
	}
}

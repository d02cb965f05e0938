/*
 * Builds a company with fixed ledger accounts and fixed posting settings. It runs invoice files
 * through loading, partner code filling and posting generation, asserting that the result
 * balances. It reads back the dBASE tables a posting writes, so tests can compare their columns as
 * text. UjCeg must come first, since it creates the books folder that later writes and Dbf reads
 * use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Konverter.Caldarel.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Invoice;

/// <summary>
/// A company whose books folder is in the test folder, invoices with generated postings, and a
/// reader of the written dBASE files.
/// </summary>
public abstract class FeladasTestBase : InvoiceTestBase
{
    protected Ceg UjCeg(CalsaVelAzonosito program)
    {
        var ceg = new Ceg
        {
            Id = "T01", Nev = "Teszt", Meghajto = mappa, CegKodjaKonyvelesben = "T01", Konyveloprogram = program, KonyvelesFeladasMod = KonyvelesFeladasMod.Kontirral,
            _0SzazalekosAfaKulcsKod = "0", SzallitokFokszam = "454", LevonhatoAfaFokszam = "466", FizetendoAfaFokszam = "467", KerekitesiKulonbozetFokszam = "969",
            BelfoldiVevokFokszam = "311", BelfoldiVevokDevizabanFokszam = "312", BelfoldiErtekesitesNettoArbevetele27Fokszam = "911",
        };
        // Created here because posting writes its tables into this folder and Dbf reads them from
        // there.
        Directory.CreateDirectory(ceg.KonyvelesiAllomanyEleresiUtvonala);
        return ceg;
    }

    /// <summary>
    /// A new settings object on each call, because the posting can change it, as the single-entry
    /// test shows with the forint starting number.
    /// </summary>
    protected static FeladasBeallitas Beallitas() => new FeladasBeallitas
    {
        ForintosKezdoSzamlasorszam = 100, DevizasKezdoSzamlasorszam = 500, PartnerNaplo = "V", DevizasPartnerNaplo = "D", PenztarNaplo = "P"
    };

    protected SzamlakFeldolgozasaModel Generalt(Ceg ceg, bool kimeno, params string[] fajlok)
    {
        var model = new SzamlakFeldolgozasaModel(ceg, kimeno);
        // BetoltTesztSzamlak is asserted to return nothing for the given files; partner codes are
        // then filled before the postings are generated.
        Assert.Empty(model.BetoltTesztSzamlak(fajlok));
        model.FeltoltFixPartnerkoddal();
        model.GeneralKonyveles(false, false, false);
        // Both checks must be false: the debit and credit sides agree, and the analytics agree
        // with the postings.
        Assert.False(model.ElterTartozikEsKovetelOldal());
        Assert.False(model.ElterAnalitikaEsKonyveles());
        return model;
    }

    /// <summary>
    /// Reads a dBASE file's rows as column name to trimmed text.
    /// </summary>
    protected static List<Dictionary<string, string>> Dbf(Ceg ceg, string nev)
    {
        byte[] b = File.ReadAllBytes(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, nev));
        // The dBASE header holds the record count as a 32-bit number at byte 4, the header length
        // at byte 8 and the record length at byte 10.
        int db = BitConverter.ToInt32(b, 4), fejHossz = BitConverter.ToInt16(b, 8), rekHossz = BitConverter.ToInt16(b, 10);
        var mezok = new List<(string Nev, int Hossz)>();
        // Field descriptors are 32 bytes each from byte 32 up to the 0x0D terminator; a name is 11
        // null-padded bytes and the field length sits at byte 16.
        for (int p = 32; b[p] != 0x0D; p += 32)
            mezok.Add((Encoding.ASCII.GetString(b, p, 11).TrimEnd('\0'), b[p + 16]));
        var kodlap = Encoding.GetEncoding(852);
        return Enumerable.Range(0, db).Select(i =>
        {
            // Records follow the header and each starts with a one-byte deletion flag, hence the
            // +1: with a 97-byte header and 50-byte records, row 1 starts at byte 148.
            int p = fejHossz + i * rekHossz + 1;
            var sor = new Dictionary<string, string>();
            foreach (var m in mezok) { sor[m.Nev] = kodlap.GetString(b, p, m.Hossz).Trim(); p += m.Hossz; }
            return sor;
        }).ToList();
    }
}

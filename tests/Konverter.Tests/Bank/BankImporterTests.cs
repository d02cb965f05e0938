/*
 * Runs fifteen bank statement formats through the importer end to end. Each theory row gives a
 * format, a code page and a sample text. The test writes the text to a temporary file in that
 * encoding and has BankImportService build an importer with the March 2024 window. It then calls
 * BeolvasImportFajl and Importal and checks the two kept items field by field. The second test
 * feeds the first sample through again with the importer switched to file order, showing that this
 * setting decides the order of the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Konverter.Bank.Models;
using Konverter.Bank.Services;
using Konverter.Data;
using Xunit;

namespace Konverter.Tests.Bank;

/// <summary>
/// Every statement below holds the same two March items (Alfa Kft +12 500 on the 5th, Gödör Bt
/// -3 400 on the 2nd) and a third one the importer must drop (April date or EUR).
/// </summary>
public class BankImporterTests
{
    /// <summary>
    /// Ig is midnight at the start of 31 March, and every kept item is dated well before it, so
    /// these tests do not show whether an item on the last day would be kept.
    /// </summary>
    private static readonly DateTime Tol = new DateTime(2024, 3, 1), Ig = new DateTime(2024, 3, 31);

    /// <summary>
    /// Each row is format, code page and file text, and code page 0 means Encoding.Default in the
    /// theory. The samples write dates as 2024-03-05, 20240305, a 2024-03-05 10:15:00 timestamp or
    /// the MT940 240305. They write amounts as 12500, 12500.00, 12500,00 or 12500 Ft. Some samples
    /// open with extra heading lines and some have no heading row at all. Yet all are expected to
    /// give the same two items.
    /// </summary>
    public static IEnumerable<object[]> Allomanyok() => new List<object[]>
    {
        new object[] { BankImportFormatum.Erste1Csv, 65001,
            "Tranzakció dátuma,Partner neve,Partner számlaszáma,Közlemény,Tranzakció devizaneme,Tranzakció összege\n" +
            "2024-03-05,Alfa Kft,11773016-11111018,SZ-2024-001,HUF,12500\n" +
            "2024-03-02,Gödör Bt,10918001-00000012,Bérleti díj,HUF,-3400\n" +
            "2024-03-10,Charlie Ltd,12345678-12345678,X,EUR,99\n" },
        new object[] { BankImportFormatum.KinizsiBankCsv, 1250,
            "Dátum;Partner;Ellenszámla;Közlemény;Dnem;Összeg;Tranzakció neve\n" +
            "2024-03-05;Alfa Kft;11773016-11111018;SZ-2024-001;HUF;12500;Jóváírás\n" +
            "2024-03-02;Gödör Bt;10918001-00000012;Bérleti díj;HUF;-3400;Átutalás\n" +
            "2024-03-10;Charlie Ltd;12345678-12345678;X;EUR;99;Jóváírás\n" },
        new object[] { BankImportFormatum.OFSZCsv, 0,
            "Könyvelés dátuma;Partner neve;Partner számlaszáma;Közlemény;Számla devizaneme;Összeg;Terhelés vagy jóváírás (T/J)\n" +
            "2024-03-05;Alfa Kft;11773016-11111018;SZ-2024-001;HUF;12500;J\n" +
            "2024-03-02;Gödör Bt;10918001-00000012;Bérleti díj;HUF;3400;T\n" +
            "2024-04-10;Charlie Ltd;12345678-12345678;X;HUF;99;J\n" },
        new object[] { BankImportFormatum.CibBusinessOnlineCsv, 1250,
            "Könyvelési nap;Partner neve;Kártyaelfogadó;Közlemény;Tranzakció megnevezése;Partner számlaszáma;Számla devizaneme;Összeg\n" +
            "2024-03-05;Alfa Kft;;SZ-2024-001;Jóváírás;11773016-11111018;HUF;12500\n" +
            "2024-03-02;;Gödör Bt;Bérleti díj;Kártya;10918001-00000012;HUF;-3400\n" +
            "2024-03-10;Charlie Ltd;;X;Jóváírás;12345678-12345678;EUR;99\n" },
        // Erste2 reads with the encoding chosen on the screen, here code page 852.
        new object[] { BankImportFormatum.Erste2Csv, 852,
            "Könyvelés dátuma;Partner neve;Partner számlaszáma;Közlemény;Összeg;Tranzakció típusa\n" +
            "2024-03-05;Alfa Kft;11773016-11111018;SZ-2024-001;12500;Jóváírás\n" +
            "2024-03-02;Gödör Bt;10918001-00000012;Bérleti díj;-3400;Átutalás\n" +
            "2024-04-10;Charlie Ltd;12345678-12345678;X;99;Jóváírás\n" },
        new object[] { BankImportFormatum.KHElectraCsv, 1250,
            "20240305;a;b;12500;HUF;c;Alfa Kft;11773016-11111018;;;SZ-2024-001\n" +
            "20240302;a;b;-3400;HUF;c;;;Gödör Bt;10918001-00000012;Bérleti díj\n" +
            "20240310;a;b;99;EUR;c;Charlie Ltd;12345678-12345678;;;X\n" },
        new object[] { BankImportFormatum.OTPElectraXls, 0,
            "a;J;12500;HUF;20240305;b;c;11773016-11111018;Alfa Kft;SZ-2024-;001;;\n" +
            "a;T;3400;HUF;20240302;b;c;10918001-00000012;Gödör Bt;Bérleti díj;;;\n" +
            "a;J;99;EUR;20240310;b;c;12345678-12345678;Charlie Ltd;X;;;\n" },
        new object[] { BankImportFormatum.BudapestBankTerminalCsv, 1250,
            "a;2024-03-05;b;Alfa Kft;11773016-11111018;12500 Ft;c;ATUT;SZ-2024-001\n" +
            "a;2024-03-02;b;Gödör Bt;10918001-00000012;-3400 Ft;c;ATUT;Bérleti díj\n" +
            "a;2024-04-10;b;Charlie Ltd;12345678-12345678;99 Ft;c;ATUT;X\n" },
        new object[] { BankImportFormatum.BudapestBankCsv, 0,
            "Kivonat;1\nIdőszak;2024\nSzámlaszám;1\n" +
            "Számla;Könyvelési dátum;Megbízás típusa;Kiegészítő információ;Ellenoldali számla tulajdonosa;Ellenoldali számla száma;Devizanem;Összeg;Közlemény\n" +
            "1;2024-03-05;Átutalás;;Alfa Kft;11773016-11111018;HUF;12500;SZ-2024-001\n" +
            "1;2024-03-02;Vásárlás;Gödör Bt;Bolt;10918001-00000012;HUF;-3400;Bérleti díj\n" +
            "1;2024-03-10;Átutalás;;Charlie Ltd;12345678-12345678;EUR;99;X\n" },
        // The account id of the credit is an IBAN, that of the debit an "Othr" id.
        new object[] { BankImportFormatum.UnicreditCam, 65001,
            "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"><BkToCstmrStmt><GrpHdr><MsgId>1</MsgId></GrpHdr>" +
            "<Stmt><Acct><Ccy>EUR</Ccy></Acct>" + Cam("2024-03-10", "EUR", "99", "CRDT", "Dbtr", "Charlie Ltd", "<IBAN>HU00123456781234567812345678</IBAN>", "X") + "</Stmt>" +
            "<Stmt><Acct><Ccy>HUF</Ccy></Acct>" +
            Cam("2024-03-05", "HUF", "12500.00", "CRDT", "Dbtr", "Alfa Kft", "<IBAN>HU001177301611111018</IBAN>", "SZ-2024-001") +
            Cam("2024-03-02", "HUF", "3400.00", "DBIT", "Cdtr", "Gödör Bt", "<Othr><Id>10918001-00000012</Id></Othr>", "Bérleti díj") +
            Cam("2024-04-10", "HUF", "99", "CRDT", "Dbtr", "Charlie Ltd", "<IBAN>HU00123456781234567812345678</IBAN>", "X") +
            "</Stmt></BkToCstmrStmt></Document>" },
        new object[] { BankImportFormatum.OTPDirektCsv, 65001,
            "<BkToCstmrAcctRpt><Rpt>" +
            Otp("2024-03-05", "HUF", "12500", "CRDT", "Dbtr", "Alfa Kft", "11773016-11111018", "SZ-2024-001") +
            Otp("2024-03-02", "HUF", "3400", "DBIT", "Cdtr", "Gödör Bt", "10918001-00000012", "Bérleti díj") +
            Otp("2024-03-10", "EUR", "99", "CRDT", "Dbtr", "Charlie Ltd", "1234567812345678", "X") +
            "</Rpt></BkToCstmrAcctRpt>" },
        new object[] { BankImportFormatum.MKBCsv, 1250,
            "Számlakivonat\nSzámla;1\nIdőszak;2024\n" +
            "Értéknap;Kedvezményezett neve;Kedvezményezett számlaazonosítója;Devizanem;Közlemény;Tranzakció típusa;Összeg\n" +
            "20240305;Alfa Kft;11773016-11111018;HUF;SZ-2024-001;GIRO átutalás jóváírása;12500\n" +
            "20240302;Gödör Bt;10918001-00000012;HUF;Bérleti díj;GIRO átutalás terhelése;-3400\n" +
            "20240310;Charlie Ltd;12345678-12345678;EUR;X;GIRO átutalás jóváírása;99\n" },
        // Spreadsheet XML leaves out empty cells; the next cell gives its column in ss:Index.
        new object[] { BankImportFormatum.GranitBankXml, 65001,
            "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet><Table>" +
            "<Row><Cell>Fejléc</Cell></Row>" +
            "<Row><Cell>a</Cell><Cell>12500</Cell><Cell>HUF</Cell><Cell>b</Cell><Cell>2024-03-05</Cell><Cell>c</Cell><Cell>Jóváírás</Cell>" +
            "<Cell>Alfa Kft</Cell><Cell>11773016-11111018</Cell><Cell ss:Index=\"12\">SZ-2024-001</Cell></Row>" +
            "<Row><Cell>a</Cell><Cell>-3400</Cell><Cell>HUF</Cell><Cell>b</Cell><Cell>2024-03-02</Cell><Cell>c</Cell><Cell>Átutalás</Cell>" +
            "<Cell ss:Index=\"10\">Gödör Bt</Cell><Cell>10918001-00000012</Cell><Cell>Bérleti díj</Cell></Row>" +
            "<Row><Cell>a</Cell><Cell>99</Cell><Cell>EUR</Cell><Cell>b</Cell><Cell>2024-03-10</Cell><Cell>c</Cell><Cell>Jóváírás</Cell></Row>" +
            "</Table></Worksheet></Workbook>" },
        // Barion gives no account numbers.
        new object[] { BankImportFormatum.BarionCsv, 65001,
            "Tranzakció időpontja;Vásárló / Kedvezményezett;Megjegyzés;Deviza;Tranzakció összege;Tranzakció típusa\n" +
            "2024-03-05 10:15:00;Alfa Kft;SZ-2024-001;HUF;12500;Fizetés\n" +
            "2024-03-02 18:00:00;Gödör Bt;Bérleti díj;HUF;-3400;Átutalás\n" +
            "2024-03-10 09:00:00;Charlie Ltd;X;EUR;99;Fizetés\n" },
        // MT940 for Oberbank: the EUR item comes in a second statement of the same file.
        new object[] { BankImportFormatum.OberBankSta, 437,
            ":20:STARTUMS\n:25:19043/00012345\n:28C:1/1\n:60F:C240301HUF100000,00\n" +
            ":61:2403050305C12500,00NTRFNONREF\n:86:~20SZ-2024-001\n~31HU001177301611111018\n~32Alfa Kft\n" +
            ":61:2403020302D3400,00NTRFNONREF\n:86:~20Bérleti díj\n~31HU001091800100000012\n~32Gödör Bt\n" +
            ":62F:C240331HUF109100,00\n-\n" +
            ":20:STARTUMS\n:25:19043/00012346\n:28C:1/1\n:60F:C240301EUR0,00\n" +
            ":61:2403100310C99,00NTRFNONREF\n:86:~20X\n~31HU001234567812345678\n~32Charlie Ltd\n:62F:C240331EUR99,00\n-\n" },
    };

    [Theory]
    [MemberData(nameof(Allomanyok))]
    public void Importal_SzurtRendezettTetelek(BankImportFormatum formatum, int kodlap, string tartalom)
    {
        // This one encoding object both writes the sample and is set as the import type's
        // Karakterkodolas, so the importer is told the encoding the bytes were actually written
        // in.
        Encoding kodolas = kodlap == 0 ? Encoding.Default : Encoding.GetEncoding(kodlap);
        // The name carries the format, so each theory row writes its own file, and running a row
        // again overwrites it. The extension is txt whatever the format, matching the txt given to
        // the import type.
        string fajl = Path.Combine(Path.GetTempPath(), $"bank_{formatum}.txt");
        // For code page 65001, GetEncoding returns the UTF-8 encoding that emits a byte order
        // mark, so those samples, the XML ones included, start with one.
        File.WriteAllText(fajl, tartalom, kodolas);
        // Date order is what puts Gödör Bt (2 March) ahead of Alfa Kft (5 March), the reverse of
        // their order in every sample file.
        var tipus = new BankImportTipus(formatum, "txt", "", TetelSorrend.TranzakcioDatumaSzerintiSorrend) { Karakterkodolas = kodolas };

        // The same call serves all fifteen formats. It is given the import type, a one-element
        // file list and the Tol–Ig window.
        var importer = new BankImportService().ImporterLetrehozasa(CalsaVelAzonosito.Wujegyke, tipus, new List<string> { fajl }, Tol, Ig);
        importer.BeolvasImportFajl();
        // Both tests read the file with BeolvasImportFajl before asking Importal for the items.
        List<BankiTetel> tetelek = importer.Importal();

        // In the Unicredit sample the EUR item sits in a first statement and the two HUF items in
        // a second, so a count of two there also requires that the importer reads past the first
        // statement.
        Assert.Equal(2, tetelek.Count);
        // Debits must come out negative whichever way the file marks them. The marker can be a
        // minus sign, T in a T/J column, DBIT in the camt and OTP XML, or D in the MT940 :61:
        // line. For example, 3400 with T is expected as -3400.
        Assert.Equal(new[] { -3400m, 12500m }, tetelek.Select(t => t.Osszeg));
        // Datum is nullable, hence DateTime?. Barion's 2024-03-05 10:15:00 must come out as a bare
        // date, because the comparison is with midnight values.
        Assert.Equal(new DateTime?[] { new DateTime(2024, 3, 2), new DateTime(2024, 3, 5) }, tetelek.Select(t => t.Datum));
        // The debit's name sits in other places in several samples, yet each must give Gödör Bt.
        // CIB leaves the partner column empty and fills the card acceptor column. Budapest Bank
        // puts it in the extra information column, with Bolt as account owner. KH Electra and
        // GranitBank place it two columns after where the credit's name is, and GranitBank reaches
        // that column through ss:Index 10.
        Assert.Equal(new[] { "Gödör Bt", "Alfa Kft" }, tetelek.Select(t => t.Nev));
        // Accounts are expected as bare 16 digits. The dash is dropped from 11773016-11111018, and
        // the IBAN HU001177301611111018 loses its first four characters. Barion gives no account,
        // and the expected result is then an empty string, not null.
        Assert.Equal(formatum == BankImportFormatum.BarionCsv ? new[] { "", "" } : new[] { "1091800100000012", "1177301611111018" }, tetelek.Select(t => t.Bankszamlaszam));
        // Only the credit's notice is checked. OTP Electra splits it over two cells as SZ-2024-
        // and 001, and they must come back joined.
        Assert.Equal("SZ-2024-001", tetelek[1].Kozlemeny);
        // NemKerulFeladasba is expected to be false on every imported item.
        Assert.All(tetelek, t => Assert.False(t.NemKerulFeladasba));
        // No collector is read from a statement, so posting asks about none.
        Assert.All(tetelek, t => Assert.Null(t.BankKonyvelesiTetelsorGyujto));
        // The screen tells the items apart by Index.
        Assert.NotEqual(tetelek[0].Index, tetelek[1].Index);
    }

    [Fact]
    public void FajlbanSzereploSorrend_AFajlSorrendjetTartja()
    {
        // A file name of its own, so this test does not write over the theory's
        // bank_Erste1Csv.txt.
        string fajl = Path.Combine(Path.GetTempPath(), "bank_sorrend.csv");
        // Reuses the Erste1 sample, the first row of Allomanyok. Encoding.UTF8 writes the same
        // byte order mark as that row's code page 65001.
        File.WriteAllText(fajl, (string)Allomanyok().First()[2], Encoding.UTF8);
        // The type still asks for date order and sets no Karakterkodolas. Only the setting made on
        // the importer itself changes the order.
        var tipus = new BankImportTipus(BankImportFormatum.Erste1Csv, "csv", "", TetelSorrend.TranzakcioDatumaSzerintiSorrend);

        var importer = new BankImportService().ImporterLetrehozasa(CalsaVelAzonosito.Wujegyke, tipus, new List<string> { fajl }, Tol, Ig);
        // Set after the importer is created and before the file is read, overriding the order
        // taken from the import type.
        importer.TetelSorrend = TetelSorrend.FajlbanSzereploSorrend;
        importer.BeolvasImportFajl();

        // In file order Alfa Kft (5 March) stays ahead of Gödör Bt (2 March), the opposite of the
        // theory's date order, and the EUR item is still dropped.
        Assert.Equal(new[] { "Alfa Kft", "Gödör Bt" }, importer.Importal().Select(t => t.Nev));
    }

    /// <summary>
    /// Builds one camt.053 Ntry. Fel is Dbtr for a credit and Cdtr for a debit, and szamla goes
    /// inside Acct/Id as given, so the caller passes the whole IBAN or Othr element.
    /// </summary>
    private static string Cam(string datum, string deviza, string osszeg, string irany, string fel, string nev, string szamla, string kozlemeny) =>
        $"<Ntry><Amt Ccy=\"{deviza}\">{osszeg}</Amt><CdtDbtInd>{irany}</CdtDbtInd><BookgDt><Dt>{datum}</Dt></BookgDt><NtryDtls><TxDtls>" +
        $"<RltdPties><{fel}><Nm>{nev}</Nm></{fel}><{fel}Acct><Id>{szamla}</Id></{fel}Acct></RltdPties>" +
        $"<RmtInf><Ustrd>{kozlemeny}</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>";

    /// <summary>
    /// Same entry shape as Cam, but the account is always wrapped in Othr/Id, so callers pass only
    /// the number.
    /// </summary>
    private static string Otp(string datum, string deviza, string osszeg, string irany, string fel, string nev, string szamla, string kozlemeny) =>
        $"<Ntry><Amt Ccy=\"{deviza}\">{osszeg}</Amt><CdtDbtInd>{irany}</CdtDbtInd><BookgDt><Dt>{datum}</Dt></BookgDt><NtryDtls><TxDtls>" +
        $"<RltdPties><{fel}><Nm>{nev}</Nm></{fel}><{fel}Acct><Id><Othr><Id>{szamla}</Id></Othr></Id></{fel}Acct></RltdPties>" +
        $"<RmtInf><Ustrd>{kozlemeny}</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>";
}

/*
 * Builds NAV v3 digest and data query requests for one tax number, one technical user and one
 * direction. Each builder fills its query body and then calls BeallitFejlec, which adds the
 * header, user and software blocks. Every request therefore gets a fresh request ID and timestamp,
 * and a signature computed from that same ID and instant.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Konverter.Semak.NavOnlineSzamlaSema3;
using Org.BouncyCastle.Crypto.Digests;

namespace Konverter.Caldarel.Models;

/// <summary>
/// Builds the NAV Online Számla v3 query requests of one company's technical user.
/// </summary>
public class KeresFactory
{
    private readonly string adoszam;
    private readonly TechnikaiFelhasznalo felhasznalo;
    private readonly bool kimeno;

    public KeresFactory(string adoszam, TechnikaiFelhasznalo felhasznalo, bool kimeno)
    {
        this.adoszam = adoszam;
        this.felhasznalo = felhasznalo;
        this.kimeno = kimeno;
    }

    private string Irany => kimeno ? "OUTBOUND" : "INBOUND";

    public QueryInvoiceDigestRequest GetQueryInvoiceDigestRequest(Idoszak idoszak, int lapSzam)
    {
        // Only the date parts of Tol and Ig are sent, and the page number is passed on as given.
        var keres = new QueryInvoiceDigestRequest
        {
            page = lapSzam,
            invoiceDirection = Irany,
            invoiceQueryParams = new InvoiceQueryParamsType
            {
                mandatoryQueryParams = new MandatoryQueryParamsType
                {
                    invoiceIssueDate = new DateIntervalParamType { dateFrom = idoszak.Tol.Date, dateTo = idoszak.Ig.Date }
                }
            }
        };
        BeallitFejlec(keres);
        return keres;
    }

    public QueryInvoiceDataRequest GetQueryInvoiceDataRequest(SzamlaKivonat szamlaKivonat)
    {
        var keres = new QueryInvoiceDataRequest
        {
            invoiceNumberQuery = new InvoiceNumberQueryType
            {
                invoiceNumber = szamlaKivonat.SzamlaSorszam,
                invoiceDirection = Irany,
                // For an incoming invoice the supplier's own tax number (the group's, if any) names it.
                supplierTaxNumber = kimeno ? null : szamlaKivonat.CsoporttagAdotorzsszam ?? szamlaKivonat.Adotorzsszam
            }
        };
        BeallitFejlec(keres);
        return keres;
    }

    private void BeallitFejlec(BasicOnlineInvoiceRequestType keres)
    {
        var most = DateTime.UtcNow;
        // "RID" plus 27 hex characters gives a 30-character ID per request. The same ID goes into
        // the signature.
        string requestId = "RID" + Guid.NewGuid().ToString("N").Substring(0, 27);
        // The timestamp and the signature both use the same instant in most, at millisecond and
        // whole-second precision.
        keres.header = new BasicHeaderType
        {
            requestId = requestId,
            timestamp = most.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"),
            requestVersion = "3.0",
            headerVersion = "1.0"
        };
        keres.user = new UserHeaderType
        {
            login = felhasznalo.Nev,
            passwordHash = new CryptoType { cryptoType = "SHA-512", Value = Hash(new SHA512Managed(), felhasznalo.Jelszo) },
            taxNumber = adoszam,
            requestSignature = new CryptoType { cryptoType = "SHA3-512", Value = Sha3Hash(requestId + most.ToString("yyyyMMddHHmmss") + felhasznalo.Alairokulcs) }
        };
        keres.software = new SoftwareType
        {
            softwareId = "HUKONVERTER0000001",
            softwareName = "Konverter",
            softwareOperation = "LOCAL_SOFTWARE",
            softwareMainVersion = typeof(KeresFactory).Assembly.GetName().Version.ToString(),
            softwareDevName = "Konverter",
            softwareDevContact = "konverter@localhost"
        };
    }

    private static string Hash(HashAlgorithm algoritmus, string szoveg)
    {
        // The using block disposes the algorithm that was passed in, so each call needs a new
        // instance, as BeallitFejlec creates.
        using (algoritmus)
        {
            return Hex(algoritmus.ComputeHash(Encoding.UTF8.GetBytes(szoveg ?? string.Empty)));
        }
    }

    private static string Sha3Hash(string szoveg)
    {
        // Sha3Digest(512) yields 64 bytes, which become 128 hex characters.
        var digest = new Sha3Digest(512);
        byte[] bemenet = Encoding.UTF8.GetBytes(szoveg ?? string.Empty);
        digest.BlockUpdate(bemenet, 0, bemenet.Length);
        byte[] eredmeny = new byte[digest.GetDigestSize()];
        digest.DoFinal(eredmeny, 0);
        return Hex(eredmeny);
    }

    /// <summary>
    /// BitConverter writes uppercase byte pairs joined by dashes. Removing the dashes leaves plain
    /// uppercase hex.
    /// </summary>
    private static string Hex(byte[] bajtok) => BitConverter.ToString(bajtok).Replace("-", string.Empty);
}

/*
 * One VAT-key line of an invoice's analytics, with amounts in the invoice currency and in HUF and
 * both VAT collector fields.
 */
namespace Konverter.Caldarel.Models;

public class AnalitikaTetel
{
    public string AfaKulcs { get; set; }
    public string LevonhatoAfaGyujto { get; set; }
    public string FizetendoAfaGyujto { get; set; }
    public decimal Netto { get; set; }
    public decimal NettoHuf { get; set; }
    public decimal Afa { get; set; }
    public decimal AfaHuf { get; set; }
    public decimal Brutto { get; set; }
    public decimal BruttoHuf { get; set; }
}

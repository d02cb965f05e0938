/*
 * One parsed CSV row: ApSzam as the only nullable property, a DateTime, then Netto and Afa decimal
 * pairs for groups A, B, C and E.
 */
using System;

namespace Konverter.Ptgadat.Models;

public class EAfaPenztargepFajlSor
{
    public string? ApSzam { get; set; }
    public DateTime KibocsatasDatuma { get; set; }
    public decimal AGyujtoNettoFt { get; set; }
    public decimal AGyujtoAfaFt { get; set; }
    public decimal BGyujtoNettoFt { get; set; }
    public decimal BGyujtoAfaFt { get; set; }
    public decimal CGyujtoNettoFt { get; set; }
    public decimal CGyujtoAfaFt { get; set; }
    public decimal EGyujtoNettoFt { get; set; }
    public decimal EGyujtoAfaFt { get; set; }
}

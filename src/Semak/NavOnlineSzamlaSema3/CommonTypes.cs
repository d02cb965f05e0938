/*
 * Base-schema types for tax numbers and addresses, serialized in the base namespace with
 * properties in declaration order. AddressType has slots for a simple and a detailed address; a
 * null slot is left out when writing and stays null when absent on reading.
 */
using System.Xml.Serialization;

// NAV Online Számla v3 common (base) types shared by the invoice data and the API classes.
namespace Konverter.Semak.NavOnlineSzamlaSema3;

/// <summary>
/// The namespace is a literal equal to ApiNevterek.Base, so changing that constant does not affect
/// these types.
/// </summary>
[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
public class TaxNumberType
{
    /// <summary>
    /// The tax number parts are separate strings, so leading zeros in each part survive.
    /// </summary>
    public string taxpayerId { get; set; }
    public string vatCode { get; set; }
    public string countyCode { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
public class AddressType
{
    public SimpleAddressType simpleAddress { get; set; }
    public DetailedAddressType detailedAddress { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
public class SimpleAddressType
{
    public string countryCode { get; set; }
    public string region { get; set; }
    public string postalCode { get; set; }
    public string city { get; set; }
    public string additionalAddressDetail { get; set; }
}

/// <summary>
/// Repeats SimpleAddressType's first four fields and splits the rest of the address into street,
/// number, building, staircase, floor and door.
/// </summary>
[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
public class DetailedAddressType
{
    public string countryCode { get; set; }
    public string region { get; set; }
    public string postalCode { get; set; }
    public string city { get; set; }
    public string streetName { get; set; }
    public string publicPlaceCategory { get; set; }
    public string number { get; set; }
    public string building { get; set; }
    public string staircase { get; set; }
    public string floor { get; set; }
    public string door { get; set; }
}

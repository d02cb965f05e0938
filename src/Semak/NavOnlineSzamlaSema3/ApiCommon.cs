/*
 * XmlSerializer classes for the header, user and result blocks shared by NAV Online Számla v3
 * requests and answers, plus the namespace constants the API classes use. Public fields are
 * serialized as elements in declaration order.
 */
using System.Xml.Serialization;

namespace Konverter.Semak.NavOnlineSzamlaSema3;

// NAV Online Számla v3 API, common schema (http://schemas.nav.gov.hu/NTCA/1.0/common): header, user, result.

[XmlType(Namespace = ApiNevterek.Common)]
public class BasicHeaderType
{
    public string requestId;
    /// <summary>UTC, yyyy-MM-ddTHH:mm:ss.fffZ as the schema's pattern requires.</summary>
    public string timestamp;
    public string requestVersion;
    public string headerVersion;
}

[XmlType(Namespace = ApiNevterek.Common)]
public class UserHeaderType
{
    public string login;
    /// <summary>
    /// Both hash values carry their algorithm name in the cryptoType attribute of CryptoType.
    /// </summary>
    public CryptoType passwordHash;
    public string taxNumber;
    public CryptoType requestSignature;
}

[XmlType(Namespace = ApiNevterek.Common)]
public class CryptoType
{
    /// <summary>
    /// cryptoType becomes an attribute of the element and Value its text content.
    /// </summary>
    [XmlAttribute]
    public string cryptoType;
    [XmlText]
    public string Value;
}

[XmlType(Namespace = ApiNevterek.Common)]
public class BasicResultType
{
    public string funcCode;
    public string errorCode;
    public string message;
}

[XmlType(Namespace = ApiNevterek.Common)]
public class TechnicalValidationResultType
{
    public string validationResultCode;
    public string validationErrorCode;
    public string message;
}

/// <summary>
/// These URIs feed attribute arguments, which must be compile-time constants, hence const rather
/// than static readonly.
/// </summary>
public static class ApiNevterek
{
    public const string Api = "http://schemas.nav.gov.hu/OSA/3.0/api";
    public const string Common = "http://schemas.nav.gov.hu/NTCA/1.0/common";
    public const string Base = "http://schemas.nav.gov.hu/OSA/3.0/base";
    public const string Data = "http://schemas.nav.gov.hu/OSA/3.0/data";
}

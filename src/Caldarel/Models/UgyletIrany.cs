namespace Konverter.Caldarel.Models
{
    /// <summary>
    /// Direction of the business deal. The codes are single letters and are kept as they are.
    /// </summary>
    public enum UgyletIrany
    {
        B,//belföld
        E,//export
        S,//szolgáltatás
        I,//import
        J,//import szolgáltatás
        X,//tárgyi adómentes
        F = B//belföldi forintos, older name of B
    }
}

// Namespaces that files import but from which they use nothing.
namespace Konverter.Caldarel.Exceptions { }
namespace Konverter.Client { }

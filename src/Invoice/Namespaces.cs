// Namespaces of the older invoice import that the main window imports; its menu items now open
// the newer invoice processing screen.
namespace Konverter.Invoice.Controller { }
namespace Konverter.Invoice.View { }

// Namespaces that files import but from which they use nothing.
namespace Konverter.Core.Interfaces { }
namespace Konverter.Core.Enums { }
namespace Konverter.Core.Constants { }
namespace Konverter.Core.Utils { }
namespace Konverter.Core.ViewModels { }
namespace Konverter.Helpers { }
namespace Konverter.Helpers.Models { }

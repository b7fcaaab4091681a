// Stand-in for Unity IAP (UnityEngine.Purchasing) and the Stores plug-in: the game only imports
// them, so the namespaces are declared and nothing in them answers paid.
namespace UnityEngine.Purchasing { }

namespace Stores { }

// Stand-in for WPF's WindowsFormsIntegration assembly at run time under Mono (which has no WPF): only the type
// that the 2-D plot classes name in fields and signatures, no behaviour. Never compiled against.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
    }
}

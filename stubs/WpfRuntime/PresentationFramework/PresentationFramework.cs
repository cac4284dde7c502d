// Stand-in for WPF's PresentationFramework assembly at run time under Mono (which has no WPF): only the types and
// members that the 2-D plot path names or touches while a plot builds its (unused) 3-D parts, no drawing.
// Never compiled against.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
    }

    public class Application
    {
        /// <summary>Creates the named elements of a component (its null fields of these stand-in types) in place of loading its markup.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                Assembly home = field.FieldType.Assembly;
                if (field.GetValue(component) == null && !field.FieldType.IsAbstract
                    && (home == typeof(Application).Assembly || home == typeof(UIElement).Assembly))
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
    }

    public class UserControl : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
    }

    public class Grid : Panel
    {
    }

    public class Viewport3D : FrameworkElement
    {
        public Viewport3D()
        {
            Camera = new System.Windows.Media.Media3D.PerspectiveCamera();
        }

        public System.Windows.Media.Media3D.Camera Camera { get; set; }
    }
}

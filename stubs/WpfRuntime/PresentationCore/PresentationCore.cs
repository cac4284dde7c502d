// Stand-in for WPF's PresentationCore assembly at run time under Mono (which has no WPF): only the types and
// members that the 2-D plot path names or touches while a plot builds its (unused) 3-D parts, no behaviour.
// Never compiled against.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        public bool Focusable { get; set; }

        protected virtual void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        protected virtual void OnMouseUp(System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        protected virtual void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
        }

        protected virtual void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }

    public class KeyEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media.Media3D
{
    public struct Point3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    public class Transform3D
    {
    }

    public class TranslateTransform3D : Transform3D
    {
    }

    public class RotateTransform3D : Transform3D
    {
    }

    public class ScaleTransform3D : Transform3D
    {
    }

    public class Transform3DGroup : Transform3D
    {
        public Transform3DCollection Children { get; } = new Transform3DCollection();
    }

    public class Transform3DCollection
    {
        /// <summary>
        /// Always returns an empty enumerator, and the collection has no way to add items, unlike
        /// WPF's Transform3DCollection, which enumerates the transforms added to it.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator();
        }

        /// <summary>Enumerates no transforms.</summary>
        public struct Enumerator : System.Collections.Generic.IEnumerator<Transform3D>
        {
            public Transform3D Current
            {
                get { return null; }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return null; }
            }

            public bool MoveNext()
            {
                return false;
            }

            public void Reset()
            {
            }

            public void Dispose()
            {
            }
        }
    }

    public class Camera
    {
        /// <summary>
        /// Starts null in this stub, whereas WPF's Camera.Transform starts as the identity
        /// transform.
        /// </summary>
        public Transform3D Transform { get; set; }
    }

    public class PerspectiveCamera : Camera
    {
    }

    public class Model3DGroup
    {
    }
}

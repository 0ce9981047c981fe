// Stand-in for WPF, which does not run here and is not rebuilt: an assembly named
// PresentationFramework holding only the types that loading ErrorDetailDialog and calling its
// constructor touch, so that Mono can compile the methods that mention the dialog. Loading the
// dialog's XAML throws NotSupportedException. The build never references it; MONO_PATH brings
// it in at run time.
using System;

namespace System.Windows
{
    public class Window
    {
        public bool? ShowDialog()
        {
            throw new NotSupportedException("WPF does not run here");
        }
    }

    public class Application
    {
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            throw new NotSupportedException("WPF does not run here");
        }
    }
}

namespace System.Windows.Controls
{
    public class Image { }

    public class TextBlock { }

    public class Expander { }
}

namespace System.Windows.Interop
{
    public class WindowInteropHelper
    {
        public WindowInteropHelper(Window window) { }

        public IntPtr Owner { get; set; }
    }
}

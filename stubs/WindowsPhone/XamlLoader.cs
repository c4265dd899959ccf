// Stand-in for the phone's XAML load: it makes each named element of a view, registers it for
// FindName, joins its events to the component's handlers and gives a list its ItemTemplate.
// No bindings, styles, layout or drawing: the renderer is not rebuilt.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        // A view is embedded in its assembly under its file name; null when there is none.
        internal static XElement Read(Assembly assembly, string view)
        {
            using (var stream = assembly.GetManifestResourceStream(view))
            {
                return stream == null ? null : XElement.Load(stream);
            }
        }

        // The type comes from the element's xmlns: "clr-namespace:" or, by default, System.Windows.Controls.
        internal static object Create(XElement element)
        {
            string ns = element.Name.NamespaceName == Presentation
                ? "System.Windows.Controls"
                : element.Name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0];
            Type type = typeof(XamlLoader).Assembly.GetType(ns + "." + element.Name.LocalName);
            if (type == null)
            {
                throw new InvalidOperationException("No element " + element.Name);
            }
            return Activator.CreateInstance(type);
        }

        // Loads what stands below parent; a DataTemplate's elements wait for its LoadContent.
        internal static void Load(XElement parent, FrameworkElement scope, object component)
        {
            foreach (XElement child in parent.Elements().Where(e => e.Name.LocalName != "DataTemplate"))
            {
                string name = (string)child.Attribute(X + "Name");
                if (name != null)
                {
                    var element = (FrameworkElement)Create(child);
                    scope.RegisterName(name, element);
                    foreach (XAttribute attribute in child.Attributes())
                    {
                        EventInfo handler = element.GetType().GetEvent(attribute.Name.LocalName);
                        if (handler != null)
                        {
                            handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                        }
                    }
                    var list = element as LongListSelector;
                    if (list != null)
                    {
                        list.ItemTemplate = new DataTemplate(child.Descendants().First(e => e.Name.LocalName == "DataTemplate"), component);
                    }
                }
                Load(child, scope, component);
            }
        }
    }
}

// Stand-in for Silverlight's XAML parser: builds the elements that a XAML file names, sets their plain attribute
// values, joins event attributes to the component's methods and takes each {Binding X} from a template's item.
// Theme resources ({StaticResource …}), attached properties and layout are ignored.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
        readonly object component, item;

        internal XamlLoader(object component, object item)
        {
            this.component = component;
            this.item = item;
        }

        internal object Create(XElement xaml)
        {
            string space = xaml.Name.NamespaceName.StartsWith("clr-namespace:") ? xaml.Name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
            Type type = typeof(XamlLoader).Assembly.GetType(space + "." + xaml.Name.LocalName) ?? typeof(XamlLoader).Assembly.GetType("System.Windows." + xaml.Name.LocalName);
            if (type == typeof(DataTemplate))
                return new DataTemplate { xaml = xaml.Elements().Single(), component = component };
            object element = Activator.CreateInstance(type);
            Fill(element, xaml);
            return element;
        }

        internal void Fill(object element, XElement xaml)
        {
            Type type = element.GetType();
            // A plain value is set only if the property takes a string, so a bool or number
            // property throws here, where XAML converts the text; an attribute that names no
            // property is skipped instead of failing the parse, and a {Binding} is read once and
            // never updated.
            foreach (var attribute in xaml.Attributes())
            {
                string name = attribute.Name.LocalName, value = attribute.Value;
                if (attribute.Name == X + "Name")
                    names[((FrameworkElement)element).Name = value] = element;
                else if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || value.StartsWith("{StaticResource"))
                    continue;
                else if (type.GetEvent(name) is EventInfo handled)
                    handled.AddEventHandler(element, Delegate.CreateDelegate(handled.EventHandlerType, component,
                        component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                else if (value.StartsWith("{Binding "))
                    type.GetProperty(name).SetValue(element, item.GetType().GetProperty(value.Substring(9).TrimEnd('}')).GetValue(item));
                else
                    type.GetProperty(name)?.SetValue(element, value);
            }
            foreach (var child in xaml.Elements())
            {
                string name = child.Name.LocalName;
                if (!name.Contains('.'))
                {
                    object content = Create(child);
                    if (element is Controls.Panel panel)
                        panel.Children.Add((FrameworkElement)content);
                    else
                        type.GetProperty("Content").SetValue(element, content);
                    continue;
                }
                PropertyInfo property = type.GetProperty(name.Substring(name.IndexOf('.') + 1));
                foreach (var value in property == null ? Enumerable.Empty<XElement>() : child.Elements())
                {
                    if (property.GetValue(element) is IList list)
                        list.Add(Create(value));
                    else
                        property.SetValue(element, Create(value));
                }
            }
        }
    }
}

/*
 * Applies values from a form type's embedded resources to every control on the form and every
 * component in its private "components" container. Each form type gets one ResourceManager, which
 * is cached, and it reads resources named after the type's namespace and name. For each target,
 * the Text resource is tried first, then every other public property that has a matching
 * "name.Property" resource, except the layout properties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
namespace ldr
{
	public partial class ResourceLoader
	{
		/// <summary>
		/// Cache keyed by the form's assembly-qualified type name, shared by all instances of that
		/// form.
		/// </summary>
		private static Hashtable resourceManagers = new Hashtable();
		public static void load_resources(Form form)
		{
			Type type = form.GetType();
			ResourceManager resourceManager = (ResourceManager)ldr.ResourceLoader.resourceManagers[type.AssemblyQualifiedName];
			if (resourceManager == null)
			{
				resourceManager = new ResourceManager(type.Namespace + "." + type.Name, type.Assembly);
				ldr.ResourceLoader.resourceManagers.Add(type.AssemblyQualifiedName, resourceManager);
			}
			// Controls inside panels and group boxes are appended as they are reached.
			ArrayList controls = new ArrayList(form.Controls);
			// Children are appended to the list while it is being iterated, so nested controls at
			// any depth are visited in breadth-first order.
			for (int i = 0; i < controls.Count; i++)
			{
				Control control = (Control)controls[i];
				ldr.ResourceLoader.ApplyResources(control.Name, control, resourceManager);
				controls.AddRange(control.Controls);
			}
			FieldInfo field = type.GetField("components", BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null)
			{
				IContainer container = (IContainer)field.GetValue(form);
				if (container != null)
				{
					foreach (Component component in container.Components)
					{
						// Components are looked up by their site name, because components have no
						// Name property of their own.
						ldr.ResourceLoader.ApplyResources(component.Site.Name, component, resourceManager);
					}
				}
			}
		}
		private static void ApplyResources(string name, object target, ResourceManager resourceManager)
		{
			string text = resourceManager.GetString(name + ".Text");
			if (text != null)
			{
				PropertyInfo property = target.GetType().GetProperty("Text", BindingFlags.Instance | BindingFlags.Public);
				if (property != null)
				{
					property.SetValue(target, text, null);
				}
			}
			// A target with an empty name has only its Text resource looked up.
			if (name.Equals(""))
			{
				return;
			}
			PropertyInfo[] properties = target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
			for (int i = 0; i < properties.Length; i++)
			{
				PropertyInfo propertyInfo = properties[i];
				// Controls, Location, Bounds, ClientSize and Size are never taken from resources,
				// so the designer layout stays in place.
				if (!"Controls".Equals(propertyInfo.Name) && !"Location".Equals(propertyInfo.Name) && !"Bounds".Equals(propertyInfo.Name) && !"ClientSize".Equals(propertyInfo.Name) && !"Size".Equals(propertyInfo.Name))
				{
					try
					{
						object value = resourceManager.GetObject(name + "." + propertyInfo.Name, CultureInfo.CurrentCulture);
						if (propertyInfo.Name.StartsWith("Accessible") && value == null)
						{
							// With no resource, an Accessible* property is copied from the
							// property named by the text after "Accessible". For example,
							// AccessibleName gets the value of Name.
							PropertyInfo unprefixedProperty = target.GetType().GetProperty(propertyInfo.Name.Substring(10), BindingFlags.Instance | BindingFlags.Public);
							if (unprefixedProperty != null)
							{
								value = unprefixedProperty.GetValue(target, null);
							}
						}
						// The value is assigned only when it fits the property's type. Any error
						// while reading or setting is logged to the console, and the remaining
						// properties are still processed.
						if (value != null && propertyInfo.PropertyType.IsInstanceOfType(value))
						{
							propertyInfo.SetValue(target, value, null);
						}
					}
					catch
					{
						Console.WriteLine("[WARNING]  Error processing " + name + "." + propertyInfo.Name);
					}
				}
			}
		}
	}
}

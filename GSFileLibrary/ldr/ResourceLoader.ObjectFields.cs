/*
 * Applies a type's embedded .resources to an object and to the components held in its instance
 * fields, much as designer code does with ComponentResourceManager. It looks for the resource
 * stream for the current culture, falls back to the neutral one, and copies the entries into a
 * table used to test which keys exist. It then suspends layout on the target and on field controls
 * that have children, applies resources to each field object by a resolved name, fills
 * Content-serialized list properties from numbered keys, and applies "$this" to the target.
 * Layouts are resumed in reverse field order. Any exception ends the call without being reported.
 */
using System;
using System.Collections;
using System.ComponentModel; // ComponentResourceManager
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection; // BindingFlags

namespace ldr
{
    public partial class ResourceLoader
    {
        /// <summary>
        /// Gives no result: a missing stream, an empty resource set or any exception all return
        /// quietly, so callers cannot tell whether anything was applied.
        /// </summary>
        public static void load_resources(object target)
        {
            try
            {
                // Suspended here and resumed in the inner finally, so the early returns below
                // still resume the target's layout.
                if (target is Control) ((Control)target).SuspendLayout();

                try
                {
                    System.Type type = target.GetType();
                    MethodInfo getter = null;
                    System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // Culture-specific name first, e.g. "NS.MyForm.de-DE.resources" for a de-DE
                    // thread culture, then "NS.MyForm.resources"; both are looked up in the target
                    // type's own assembly.
                    string resourceName = type.FullName + "." + culture.Name + ".resources";
                    System.IO.Stream stream = type.Assembly.GetManifestResourceStream(resourceName);
                    if (stream == null) stream = type.Assembly.GetManifestResourceStream(type.FullName + ".resources");
                    if (stream == null) return;
                    ResourceSet resourceSet = new ResourceSet(stream);
                    IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
                    // Entries are copied into a Hashtable so the list-item loop below can test
                    // which numbered keys exist; the resource set is closed once copied.
                    Hashtable entries = new Hashtable();
                    while (enumerator.MoveNext()) entries.Add(enumerator.Key, enumerator.Value);
                    resourceSet.Close();
                    if (entries.Count == 0) return;

                    FieldInfo[] fields;
                    int i, j;

                    // For a Component, the fields of each class from the runtime type up to, but
                    // not including, Component are gathered, so controls declared in base classes
                    // are included; other targets get only their own type's declared fields.
                    if (target is System.ComponentModel.Component)
                    {
                        i = 0;
                        Type currentType = type;
                        while (currentType != null)
                        {
                            FieldInfo[] declaredFields = currentType.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                            i += declaredFields.Length;
                            currentType = currentType.BaseType;
                            // The counting pass and the filling pass walk the same chain with the
                            // same break, so the array is exactly full, with the most derived
                            // type's fields first.
                            if (currentType == typeof(System.ComponentModel.Component)) break;
                        }
                        fields = new FieldInfo[i];
                        currentType = type;
                        i = 0;
                        while (currentType != null)
                        {
                            FieldInfo[] declaredFields = currentType.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                            for (j = 0; j < declaredFields.Length; j++)
                            {
                                fields[i] = declaredFields[j];
                                i++;
                            }

                            currentType = currentType.BaseType;
                            if (currentType == typeof(System.ComponentModel.Component)) break;
                        }
                    }
                    else fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                    FieldInfo field;
                    object fieldValue;
                    Control control;

                    // First pass: suspends layout on each field control that has children, so
                    // applying sizes and locations to those children does not relayout the parent
                    // for every property.
                    for (i = 0; i < fields.Length; i++)
                    {
                        field = fields[i];
                        if (field.FieldType.IsClass)
                        {
                            fieldValue = field.GetValue(target);
                            if (fieldValue != null && fieldValue is Control)
                            {
                                control = (Control)fieldValue;
                                if (control.Controls.Count > 0) control.SuspendLayout();
                            }
                        }
                    }

                    // Built from the same type, so ApplyResources reads resources under the same
                    // type name in the same assembly as the streams opened above.
                    ComponentResourceManager resourceManager = new ComponentResourceManager(type);

                    object fieldObject;
                    System.Reflection.PropertyInfo nameProperty;
                    string name;
                    System.Reflection.PropertyInfo[] properties;
                    object propertyValue;

                    for (i = 0; i < fields.Length; i++)
                    {
                        field = fields[i];
                        // Skips [NonSerialized] fields and value-type fields; a null field has
                        // nothing to apply to.
                        if (!field.IsNotSerialized && field.FieldType.IsClass)
                        {
                            fieldObject = field.GetValue(target);
                            if (fieldObject != null)
                            {
                                // The key prefix is the object's own non-empty string Name, e.g. a
                                // label named labelNested is given keys such as
                                // "labelNested.Text"; a Name getter that throws is treated as no
                                // name.
                                nameProperty = fieldObject.GetType().GetProperty("Name", typeof(string));
                                name = null;
                                if (nameProperty != null) try { name = (string)nameProperty.GetValue(fieldObject, null); }
                                    catch { }
                                // Without a name, a parameterless property declared on the target
                                // type whose getter returns this same instance lends its name; the
                                // getter's return type must equal the object's runtime type
                                // exactly.
                                if (name == null || name == "")
                                {
                                    properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                                    for (j = 0; j < properties.Length; j++)
                                    {
                                        getter = properties[j].GetGetMethod(true);
                                        if (getter != null && getter.ReturnType == fieldObject.GetType())
                                        {
                                            if (getter.GetParameters().Length == 0)
                                            {
                                                propertyValue = getter.Invoke(target, null);
                                                if (propertyValue == fieldObject)
                                                {
                                                    name = properties[j].Name;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Last fallback is the field's own name.
                                if (name == null || name == "") name = field.Name;
                                if (name != null && name != "")
                                {
                                    resourceManager.ApplyResources(fieldObject, name);
                                    System.ComponentModel.PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(fieldObject);
                                    for (j = 0; j < descriptors.Count; j++)
                                    {
                                        PropertyDescriptor descriptor = descriptors[j];
                                        // Only properties serialized as Content, such as
                                        // collections, are filled item by item.
                                        if (descriptor.SerializationVisibility == DesignerSerializationVisibility.Content)
                                        {
                                            object content = descriptor.GetValue(fieldObject);
                                            if (content is IList)
                                            {
                                                // Only existing slots are replaced, and keys are
                                                // numbered from the second item: for name "box" and
                                                // property "Items", item 0 reads "box.Items", item 1
                                                // "box.Items1" and item 2 "box.Items2".
                                                for (int k = 0; k < ((IList)content).Count; k++)
                                                {
                                                    string key = name + '.' + descriptor.Name;
                                                    if (k > 0) key += k;
                                                    if (entries.ContainsKey(key))
                                                    {
                                                        object item = resourceManager.GetObject(key);
                                                        // A list that rejects the assignment throws, and
                                                        // only that item is skipped.
                                                        try { ((IList)content)[k] = item; }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Target properties come from "$this" keys; a failure here is ignored so that
                    // scaling and layout resumption still run.
                    try { resourceManager.ApplyResources(target, "$this"); } catch { }
                    object scaleDimensions;

                    // A Size is converted to SizeF, e.g. Size(6, 13) becomes SizeF(6F, 13F). If
                    // the target is not a ContainerControl, the cast throws and the outer catch
                    // ends the call after the finally has resumed the target.
                    if (entries.ContainsKey("$this.AutoScaleDimensions"))
                    {
                        scaleDimensions = resourceManager.GetObject("$this.AutoScaleDimensions");
                        if (scaleDimensions is Size) ((ContainerControl)target).AutoScaleDimensions = new SizeF((((Size)scaleDimensions).Width), ((Size)scaleDimensions).Height);
                    }

                    // Walks the fields backwards and resumes and lays out each control that passes
                    // the same children test as the suspend pass; the target itself resumes in the
                    // finally.
                    for (i = fields.Length - 1; i >= 0; i--)
                    {
                        field = fields[i];
                        if (field.FieldType.IsClass)
                        {
                            fieldValue = field.GetValue(target);
                            if (fieldValue != null && fieldValue is Control)
                            {
                                control = (Control)fieldValue;
                                if (control.Controls.Count > 0)
                                {
                                    control.ResumeLayout(false);
                                    control.PerformLayout();
                                }
                            }
                        }
                    }

                }
                finally
                {
                    // ResumeLayout(false) does not force a layout pass on the target; it runs on
                    // every exit from the try.
                    if (target is Control) ((Control)target).ResumeLayout(false);
                }

            }
            catch
            { }
        }
    }
}

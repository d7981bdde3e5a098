/*
 * Applies embedded .resources values to an object and to the objects held in its instance fields,
 * using reflection. It looks for a manifest resource named after the type's full name and the
 * current thread culture, falls back to the one without a culture, and stops if neither exists or
 * the set is empty. Layout is suspended, each field value is matched to a resource name and
 * applied, then "$this" is applied to the object itself and layouts are resumed. Any exception is
 * swallowed.
 */
namespace Localization {
	using System;
	using System.Resources;
	using System.Reflection;
	using System.ComponentModel;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	///This is a class that assists in initalising GUI components
	/// </summary>
	public class ControlLocalizer {
		public static void load_resources(object com_obj) {
			try {
				if (com_obj is Control) ((Control)com_obj).SuspendLayout();
				try {
					Type com_cls = com_obj.GetType();
					MethodInfo getter = null;

					CultureInfo ci = Thread.CurrentThread.CurrentCulture;
					// For a type A.B under culture fr-FR this looks for "A.B.fr-FR.resources"
					// first and then "A.B.resources".
					string stream_name = com_cls.FullName + "." + ci.Name + ".resources";
					Stream s = com_cls.Assembly.GetManifestResourceStream(stream_name);
					if (s == null) s = com_cls.Assembly.GetManifestResourceStream(com_cls.FullName + ".resources");

					if (s == null) return;
					ResourceSet rs = new ResourceSet(s);
					IDictionaryEnumerator e = rs.GetEnumerator();
					// Keys are copied into a hashtable so that later steps can test whether a key
					// exists before asking the resource manager for it.
					Hashtable ht = new Hashtable();
					while (e.MoveNext()) ht.Add(e.Key, e.Value);
					rs.Close();

					if (ht.Count == 0) return;

					FieldInfo[] fields;
					// Components use two passes, one to count and one to fill, over each type
					// level up the hierarchy, stopping before Component so its own fields are left
					// out; other objects only get fields declared on their own type.
					if (com_obj is Component) {
						int len = 0;
						Type t = com_cls;
						while (t != null) {
							FieldInfo[] c = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
							len += c.Length;
							t = t.BaseType;
							if (t == typeof(Component)) break;
						}
						fields = new FieldInfo[len];
						t = com_cls;
						len = 0;
						while (t != null) {
							FieldInfo[] c = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
							for (int i = 0; i < c.Length; i++) {
								fields[len] = c[i];
								len++;
							}
							t = t.BaseType;
							if (t == typeof(Component)) break;
						}
					} else fields = com_cls.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

					//we want to suspend layouts on all up these so the menu is added all at once
					for (int i = 0; i < fields.Length; i++) {
						FieldInfo field = fields[i];
						if (field.FieldType.IsClass) {
							object oo = field.GetValue(com_obj);
							if (oo != null && oo is Control) {
								Control c = (Control)oo;
								// Only controls with children are suspended, and the resume loop
								// at the end uses the same test.
								if (c.Controls.Count > 0) c.SuspendLayout();
							}
						}
					}

					ComponentResourceManager resources = new ComponentResourceManager(com_cls);
					for (int i = 0; i < fields.Length; i++) {
						FieldInfo field = fields[i];
						// Fields marked NonSerialized are skipped here, though they still take
						// part in suspending and resuming layout.
						if (!field.IsNotSerialized && field.FieldType.IsClass) {
							object value = field.GetValue(com_obj);
							if (value != null) {
								// The resource prefix comes from the value's Name property, then
								// from a property of com_obj that returns this same instance, then
								// from the field name.
								PropertyInfo pi = value.GetType().GetProperty("Name", typeof(string));
								string name = null;
								if (pi != null) {
									try {
										name = (string)pi.GetValue(value, null);
									} catch { }
								}

								//failing anything else,  just try to find any funcion that will return me the same object
								if (name == null || name == "") {
									PropertyInfo[] props = com_cls.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
									for (int c = 0; c < props.Length; c++) {
										getter = props[c].GetGetMethod(true);
										// The getter's return type must equal the value's exact
										// runtime type, so a property typed as a base class is not
										// matched.
										if (getter != null && getter.ReturnType == value.GetType() && getter.GetParameters().Length == 0) {
											object ox = getter.Invoke(com_obj, null);
											if (ox == value) {
												name = props[c].Name;
												break;
											}
										}
									}
								}

								if (name == null || name == "") name = field.Name;

								if (name != null && name != "") {
									resources.ApplyResources(value, name);
									PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value);
									for (int k = 0; k < pdc.Count; k++) {
										PropertyDescriptor pd = pdc[k];
										if (pd.SerializationVisibility == DesignerSerializationVisibility.Content) {
											object oi = pd.GetValue(value);
											if (oi is IList) {
												for (int ii = 0; ii < ((IList)oi).Count; ii++) {
													// List items use keys such as "combo.Items",
													// "combo.Items1" and "combo.Items2" for indexes 0, 1
													// and 2; only keys present in the set are assigned,
													// and a failed assignment is ignored.
													string key = name + '.' + pd.Name;
													if (ii > 0) key += ii.ToString();
													if (ht.ContainsKey(key)) {
														object osub = resources.GetObject(key);
														try {
															((IList)oi)[ii] = osub;
														} catch { }
													}
												}
											}
										}
									}
								}
							}
						}
					}

					try {
						// "$this" is the key prefix for the object itself, and a failure here is
						// ignored.
						resources.ApplyResources(com_obj, "$this");
					} catch { }
					if (ht.ContainsKey("$this.AutoScaleDimensions")) {
						object oss = resources.GetObject("$this.AutoScaleDimensions");
						// A Size value is converted to SizeF before assignment; values of other
						// types are ignored.
						if (oss is System.Drawing.Size) ((ContainerControl)com_obj).AutoScaleDimensions = new System.Drawing.SizeF(((System.Drawing.Size)oss).Width, ((System.Drawing.Size)oss).Height);
					}

					// Layouts are resumed in reverse field order, and PerformLayout is called on
					// each control that was suspended.
					for (int i = fields.Length - 1; i >= 0; i--) {
						FieldInfo field = fields[i];
						if (field.FieldType.IsClass) {
							object value = field.GetValue(com_obj);
							if (value != null && value is Control) {
								Control c = (Control)value;
								if (c.Controls.Count > 0) {
									c.ResumeLayout(false);
									c.PerformLayout();
								}
							}
						}
					}
				} finally {
					// Being in a finally block, this also resumes layout after the early returns
					// when no resources are found.
					if (com_obj is Control) ((Control)com_obj).ResumeLayout(false);
				}

			} catch { }
		}
	}
}

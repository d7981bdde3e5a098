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
    /// <summary>
    /// Applies embedded localized resources to an object and the components held in its fields.
    /// </summary>
    public partial class ResourceLoader
    {
        /// <summary>
        /// All exceptions are swallowed, so a failure leaves the object partly localized without
        /// notice.
        /// </summary>
        public static void load_resources(object e)
        {
            try
            {
                if (e is Control) ((Control)e).SuspendLayout();

                try
                {
                    System.Type o = e.GetType();
                    MethodInfo m = null;
                    System.Globalization.CultureInfo c = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // Culture-specific resource first, then the neutral one; without either
                    // nothing is changed.
                    string nm = o.FullName + "." + c.Name + ".resources";
                    System.IO.Stream s = o.Assembly.GetManifestResourceStream(nm);
                    if (s == null) s = o.Assembly.GetManifestResourceStream(o.FullName + ".resources");
                    if (s == null) return;
                    ResourceSet rr = new ResourceSet(s);
                    IDictionaryEnumerator ise = rr.GetEnumerator();
                    Hashtable ht = new Hashtable();
                    while (ise.MoveNext()) ht.Add(ise.Key, ise.Value);
                    rr.Close();
                    // An empty resource set means nothing to apply.
                    if (ht.Count == 0) return;

                    FieldInfo[] fi;
                    int i, j;

                    // For components, fields are gathered from the type and its bases up to, but
                    // not including, Component.
                    if (e is System.ComponentModel.Component)
                    {
                        i = 0;
                        Type oo = o;
                        while (oo != null)
                        {
                            // The first pass only counts fields so the array can be sized for the
                            // second pass.
                            FieldInfo[] fff = oo.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                            i += fff.Length;
                            oo = oo.BaseType;
                            if (oo == typeof(System.ComponentModel.Component)) break;
                        }
                        fi = new FieldInfo[i];
                        oo = o;
                        i = 0;
                        while (oo != null)
                        {
                            FieldInfo[] fff = oo.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                            for (j = 0; j < fff.Length; j++)
                            {
                                fi[i] = fff[j];
                                i++;
                            }

                            oo = oo.BaseType;
                            if (oo == typeof(System.ComponentModel.Component)) break;
                        }
                    }
                    else fi = o.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                    FieldInfo f;
                    object ox;
                    Control cc;

                    // Suspend layout on child containers so applying many properties does not
                    // relayout each time.
                    for (i = 0; i < fi.Length; i++)
                    {
                        f = fi[i];
                        if (f.FieldType.IsClass)
                        {
                            ox = f.GetValue(e);
                            if (ox != null && ox is Control)
                            {
                                cc = (Control)ox;
                                if (cc.Controls.Count > 0) cc.SuspendLayout();
                            }
                        }
                    }

                    ComponentResourceManager cmp = new ComponentResourceManager(o);

                    object ooo;
                    System.Reflection.PropertyInfo pi;
                    string nnn;
                    System.Reflection.PropertyInfo[] ppi;
                    object rrr;

                    for (i = 0; i < fi.Length; i++)
                    {
                        f = fi[i];
                        if (!f.IsNotSerialized && f.FieldType.IsClass)
                        {
                            ooo = f.GetValue(e);
                            if (ooo != null)
                            {
                                pi = ooo.GetType().GetProperty("Name", typeof(string));
                                nnn = null;
                                if (pi != null) try { nnn = (string)pi.GetValue(ooo, null); }
                                    catch { }
                                // With no Name, a parameterless property returning the same
                                // instance supplies the resource key, then the field name.
                                if (nnn == null || nnn == "")
                                {
                                    ppi = o.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                                    for (j = 0; j < ppi.Length; j++)
                                    {
                                        m = ppi[j].GetGetMethod(true);
                                        if (m != null && m.ReturnType == ooo.GetType())
                                        {
                                            if (m.GetParameters().Length == 0)
                                            {
                                                rrr = m.Invoke(e, null);
                                                if (rrr == ooo)
                                                {
                                                    nnn = ppi[j].Name;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (nnn == null || nnn == "") nnn = f.Name;
                                if (nnn != null && nnn != "")
                                {
                                    cmp.ApplyResources(ooo, nnn);
                                    System.ComponentModel.PropertyDescriptorCollection ppc = TypeDescriptor.GetProperties(ooo);
                                    for (j = 0; j < ppc.Count; j++)
                                    {
                                        PropertyDescriptor pd = ppc[j];
                                        if (pd.SerializationVisibility == DesignerSerializationVisibility.Content)
                                        {
                                            object v = pd.GetValue(ooo);
                                            if (v is IList)
                                            {
                                                for (int k = 0; k < ((IList)v).Count; k++)
                                                {
                                                    // List items use keys like "name.Items",
                                                    // "name.Items1", "name.Items2"; only keys present in
                                                    // the resources replace an item.
                                                    string nnnn = nnn + '.' + pd.Name;
                                                    if (k > 0) nnnn += k;
                                                    if (ht.ContainsKey(nnnn))
                                                    {
                                                        object vv = cmp.GetObject(nnnn);
                                                        try { ((IList)v)[k] = vv; }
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
                    // "$this" is the key for the object's own properties.
                    try { cmp.ApplyResources(e, "$this"); } catch { }
                    object ofs;

                    if (ht.ContainsKey("$this.AutoScaleDimensions"))
                    {
                        ofs = cmp.GetObject("$this.AutoScaleDimensions");
                        // Converts a stored Size to SizeF; this cast throws if the object is not a
                        // ContainerControl, which the outer catch absorbs.
                        if (ofs is Size) ((ContainerControl)e).AutoScaleDimensions = new SizeF((((Size)ofs).Width), ((Size)ofs).Height);
                    }

                    // Resumes in reverse order of suspension so inner containers lay out before
                    // their parents.
                    for (i = fi.Length - 1; i >= 0; i--)
                    {
                        f = fi[i];
                        if (f.FieldType.IsClass)
                        {
                            ox = f.GetValue(e);
                            if (ox != null && ox is Control)
                            {
                                cc = (Control)ox;
                                if (cc.Controls.Count > 0)
                                {
                                    cc.ResumeLayout(false);
                                    cc.PerformLayout();
                                }
                            }
                        }
                    }

                }
                finally
                {
                    // Runs even after an early return so the top-level suspend is always balanced.
                    if (e is Control) ((Control)e).ResumeLayout(false);
                }

            }
            catch
            { }
        }
    }
}

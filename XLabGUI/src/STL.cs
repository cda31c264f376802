/*
 * Provides property-grid editing support and an STL geometric object that can be saved to and
 * restored from XML. PGFileEditor opens a modal MaterialDlg for whichever of five types owns the
 * edited property, and returns the dialog's Data when the user confirms. PGCollectionEditor labels
 * SimpleFilter entries in a collection editor with their MaterialName and Dicke values. STL holds
 * a mesh's file path, format, scaling, weight, placement and rotation. GetSTLNode writes these as
 * an STL element with a nested STLData child, and SetSTLNode reads the same layout back, so a
 * write followed by a read restores the values.
 */
namespace XLabGUI
{
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

#region PropertyGrid Filename Editor
/// <summary>
/// Property-grid editor that replaces the edited value with the Data of a MaterialDlg, choosing the
/// dialog mode from the type of the object that owns the property.
/// </summary>
internal class PGFileEditor : UITypeEditor
{
    /// <summary>
    /// Modal makes the grid show a "..." button that invokes EditValue. With no context, the base
    /// UITypeEditor style is returned, which is None, so no button appears.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
        if(context != null)
        {
            return UITypeEditorEditStyle.Modal;
        }

        return base.GetEditStyle(context);
    }

    /// <summary>
    /// Returns the dialog's Data only when a context, a provider, the editor service and a matching
    /// owner type are all present and the user presses OK. Every other path returns through the
    /// base call at the end.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        if(context != null && provider != null)
        {
            // Only the presence of the service is checked. The dialogs below are shown with
            // ShowDialog directly, not through this service.
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            if(edSvc != null)
            {
            object obj = context.Instance;

                eXLabTypes typ = eXLabTypes.NONE;
                // The type tests run in this order and the first match wins. The typ tag passed to
                // MaterialDlg tells it which kind of object it is editing.
                if(typeof(SimpleFilter).IsAssignableFrom(obj.GetType()))
                {
                    typ = eXLabTypes.FILTER;
                    
                    MaterialDlg m_dlgFilter = new MaterialDlg(obj, typ);
                    m_dlgFilter.ShowInTaskbar = false;

                    System.Windows.Forms.DialogResult dlgRes = m_dlgFilter.ShowDialog();
                    // Returning Data makes the grid store it as the new property value. Any other
                    // result falls through to the base call.
                    if(dlgRes == System.Windows.Forms.DialogResult.OK)
                    {
                        return m_dlgFilter.Data;
                    }

                }
                else if(typeof(AbsorberClass).IsAssignableFrom(obj.GetType()))
                {
                    typ = eXLabTypes.ABSORBER;
                    
                    MaterialDlg m_dlgAbsorb = new MaterialDlg(obj, typ);
                    m_dlgAbsorb.ShowInTaskbar = false;

                    System.Windows.Forms.DialogResult dlgRes = m_dlgAbsorb.ShowDialog();
                    if(dlgRes == System.Windows.Forms.DialogResult.OK)
                    {
                        return m_dlgAbsorb.Data;
                    }
                }
                else if(typeof(ProjectClass).IsAssignableFrom(obj.GetType()))
                {
                    typ = eXLabTypes.PROJECT;
                    
                    MaterialDlg m_dlgProj = new MaterialDlg(obj, typ);
                    m_dlgProj.ShowInTaskbar = false;

                    System.Windows.Forms.DialogResult dlgRes = m_dlgProj.ShowDialog();
                    if(dlgRes == System.Windows.Forms.DialogResult.OK)
                    {
                        return m_dlgProj.Data;
                    }
                }
                else if(typeof(QuantumEfficiency).IsAssignableFrom(obj.GetType()))
                {
                    typ = eXLabTypes.QUANTUMEFFICIENCE;

                    MaterialDlg m_dlgQE = new MaterialDlg(obj, typ);
                    m_dlgQE.ShowInTaskbar = false;
                    System.Windows.Forms.DialogResult dlgRes = m_dlgQE.ShowDialog();
                    if(dlgRes == System.Windows.Forms.DialogResult.OK)
                    {
                        return m_dlgQE.Data;
                    }
                }
                else if(typeof(ObjectScatterMaterialClass).IsAssignableFrom(obj.GetType()))
                {
                    typ = eXLabTypes.OBJECTSCATTER;

                    MaterialDlg m_dlgXCompton = new MaterialDlg(obj, typ);
                    m_dlgXCompton.ShowInTaskbar = false;
                    System.Windows.Forms.DialogResult dlgRes = m_dlgXCompton.ShowDialog();
                    if(dlgRes == System.Windows.Forms.DialogResult.OK)
                    {
                        return m_dlgXCompton.Data;
                    }
                }
            }
        }
        // Reached on cancel, on an owner type matching none of the five checks, or on a missing
        // context, provider or service. UITypeEditor.EditValue returns the value it was given, so
        // the property stays unchanged.
        return base.EditValue (context, provider, value);
    }

}
#endregion

#region PropertyGrid collection editor
	/// <summary>
	/// Eine Klasse, die einen vollständigen Kollektions-Editor für SimpleFilterCollection zur Verfügung stellt.
	/// </summary>
internal class PGCollectionEditor : System.ComponentModel.Design.CollectionEditor
{
	/// <summary>
	/// The type argument is handed to the base CollectionEditor, which uses it as the collection
	/// type to edit.
	/// </summary>
	public PGCollectionEditor(System.Type type )
		: base (type)
	{
	}

	/// <summary>
	/// Labels each entry as "MaterialName, Dicke". The cast requires every element to be a
	/// SimpleFilter; any other element type throws InvalidCastException.
	/// </summary>
	protected override string GetDisplayText(object value)
	{
		SimpleFilter m_ElementValues = new SimpleFilter();
		m_ElementValues =(SimpleFilter) value;
		return base.GetDisplayText(string.Format("{0}, {1}", m_ElementValues.MaterialName, m_ElementValues.Dicke));
	}

}
#endregion

/// <summary>
/// stl object is a geometrical object that can load an *.stl file and render it.
/// </summary>
public class STL : GeometricObject
{

    #region Stl Object Id

    private static int m_siObjID;

    #endregion


    #region Stl definitions according to XML Schema File

    /// <summary>
    /// The fields below hold the values that GetSTLNode serialises and SetSTLNode restores. The
    /// translation-origin fields are the only ones that take no part in that round trip.
    /// </summary>
    private string m_strFilename;
    private eFileFormat m_sFileFormat;
    private bool m_bAroundOrigin;
    private double m_dScaling;
    private double m_dWeight;
    private eSTLType m_eSTLType;

    private double m_dTranslOriginX;
    private double m_dTranslOriginY;
    private double m_dTranslOriginZ;
    private double m_dTranslationZ;
    private double m_dTranslationY;
    private double m_dTranslationX;
    #endregion

#region Properties

    /// <summary>
    /// These defaults matter when loading. SetSTLNode only overwrites values whose attributes are
    /// present, so absent attributes keep what is set here.
    /// </summary>
    public STL()
    {
        m_eObjectType = eObjectType.STL;
        m_dTranslOriginX = 0;
        m_dTranslOriginY = 0;
        m_dTranslOriginY = 0;
        m_dTranslationX = 0;
        m_dTranslationY = 0;
        m_dTranslationZ = 0;

        m_sFileFormat = eFileFormat.STL_ASCII;
        m_eSTLType = eSTLType.CPU;
        m_dWeight = 1;
        // Same value SetSTLNode falls back to when a Scaling attribute cannot be parsed.
        m_dScaling = 0.1;

    }


    public eSTLType STLType
    {
        get
        {
            return m_eSTLType;
        }
        set
        {
            m_eSTLType = value;
        }
    }

    /// <summary>
    /// FileNameEditor gives the grid a file-open dialog for picking the path. The chosen string is
    /// stored as is and written verbatim to the Filename attribute.
    /// </summary>
    [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof( UITypeEditor))]
    [DisplayName("STL-file path")]
    [Browsable(true)]
    public string Filename
    {
        get
        {
            return m_strFilename;
        }
        set
        {
            m_strFilename = value;
        }
    }

    [DisplayName("STL-file format")]
    [Browsable(true)]
    public eFileFormat FileFormat
    {
        get
        {
            return m_sFileFormat;
        }
        set
        {
            m_sFileFormat = value;
        }
    }

    [Browsable(true)]
    [Description("Initial translation")]
    [DisplayName("Around origin")]
    public bool AroundOrigin
    {
        get
        {
            return m_bAroundOrigin;
        }
        set
        {
            m_bAroundOrigin = value;
        }
    }

    /// <summary>
    /// Written to and read from STLData unchanged. Unlike the translations, no m_fAxisFactor
    /// conversion is applied.
    /// </summary>
    [DisplayName("Scaling")]
    [Description("This factor is needed to converts the stl coordinates into centi metres")]
    [Browsable(true)]
    public double Scaling
    {
        get
        {
            return m_dScaling;
        }
        set
        {
            m_dScaling = value;
        }
    }

    /// <summary>
    /// Hidden from the property grid but still written to STLData. When loaded, it falls back to 1
    /// if the attribute cannot be parsed.
    /// </summary>
    [Browsable(false)]
    public override double Weight
    {
        get
        {
            return m_dWeight;
        }
        set
        {
            m_dWeight = value;
        }
    }

	/// <summary>
	/// The translations are stored here in in-memory units. GetSTLNode divides them by
	/// m_fAxisFactor when writing, and SetSTLNode multiplies by it when reading.
	/// </summary>
	[Category("Position")]
    [DisplayName("Translation in x-direction")]
    [Browsable(true)]
    public override double TranslX
    {
        get
        {
            return m_dTranslationX;
        }
        set
        {
            m_dTranslationX = value;
        }
    }

    [Browsable(true)]
    [DisplayName("Translation in y-direction")]
    [Category("Position")]
    public override double TranslY
    {
        get
        {
            return m_dTranslationY;
        }
        set
        {
            m_dTranslationY = value;
        }
    }

    [DisplayName("Translation in z-direction")]
    [Browsable(true)]
    [Category("Position")]
    public override double TranslZ
    {
        get
        {
            return m_dTranslationZ;
        }
        set
        {
            m_dTranslationZ = value;
        }
    }


    /// <summary>
    /// Kept separate from TranslX, TranslY and TranslZ, and read back only through the three
    /// getters below. Neither GetSTLNode nor SetSTLNode touches these values.
    /// </summary>
    public void SetTranslOrigin(double X, double Y, double Z)
    {
        m_dTranslOriginX = X;
        m_dTranslOriginY = Y;
        m_dTranslOriginZ = Z;
    }

    public double GetTranslOriginX()
    {
        return m_dTranslOriginX;
    }

    public double GetTranslOriginY()
    {
        return m_dTranslOriginY;
    }

    public double GetTranslOriginZ()
    {
        return m_dTranslOriginZ;
    }




    #endregion

#region IO methods

    /// <summary>
    /// This method appends a xmlnode with all the informations needed having a XRayOffice.xml
    /// that can reproduce the object.
    /// </summary>
    public void GetSTLNode(XmlDocument doc, XmlNode ndParent)
    {
//         STL [1,*]
//            STLData [0,1] 
//            AroundOrigin [0,1] 
//        RotX [0,1] float 
//        RotY [0,1] float 
//        RotZ [0,1] float 
//        TranslX [0,1] float 
//        TranslY [0,1] float 
//        TranslZ [0,1] float 
//        STLType [1,1] enum{GPU, CPU}

        XmlNode ndSTL = doc.CreateElement("STL");
        // Per-file data (Filename, FileFormat, Weight, Scaling) goes on this child. Placement data
        // (STLType, AroundOrigin, translations, rotations) goes on the STL element itself,
        // matching where SetSTLNode looks for each.
        XmlNode ndSTLData = doc.CreateElement("STLData");

        XmlAttribute stltype = ndSTL.Attributes.Append(doc.CreateAttribute("STLType"));
        stltype.Value = STLType.ToString();

        XmlAttribute Around = ndSTL.Attributes.Append(doc.CreateAttribute("AroundOrigin"));
        Around.Value = AroundOrigin.ToString();
        XmlAttribute weight = ndSTLData.Attributes.Append(doc.CreateAttribute("Weight"));
        weight.Value = XmlConvert.ToString(Weight);

        XmlAttribute filename = ndSTLData.Attributes.Append(doc.CreateAttribute("Filename"));
        filename.Value = Filename;
        XmlAttribute type = ndSTLData.Attributes.Append(doc.CreateAttribute("FileFormat"));
        type.Value = FileFormat.ToString();

        // Zero translations are omitted. A reader therefore depends on the target's existing
        // values: a fresh STL has zeros from the constructor, but a reused object would keep its
        // old translation.
        if(m_dTranslationX != 0)
        {
            XmlAttribute translX = ndSTL.Attributes.Append(doc.CreateAttribute("TranslX"));
            // Example: with m_fAxisFactor 10 and a translation of 25, the attribute holds 2.5.
            // SetSTLNode multiplies 2.5 by 10 to restore 25.
            translX.Value = XmlConvert.ToString(m_dTranslationX/m_fAxisFactor);
        }
        if(m_dTranslationY != 0)
        {
            XmlAttribute translY = ndSTL.Attributes.Append(doc.CreateAttribute("TranslY"));
            translY.Value = XmlConvert.ToString(m_dTranslationY/m_fAxisFactor);
        }
        if(m_dTranslationZ != 0)
        {
            XmlAttribute translZ = ndSTL.Attributes.Append(doc.CreateAttribute("TranslZ"));
            translZ.Value = XmlConvert.ToString(m_dTranslationZ/m_fAxisFactor);
        }


        // Scaling, Weight, Filename and FileFormat are always written, even at their defaults,
        // unlike the translations and rotations.
        XmlAttribute scaling = ndSTLData.Attributes.Append(doc.CreateAttribute("Scaling"));

        scaling.Value = XmlConvert.ToString(Scaling);
        // Rotations are written as stored, with no m_fAxisFactor conversion, and are omitted when
        // zero, just like the translations.
        if(RotX != 0)
        {
            XmlAttribute rotX = ndSTL.Attributes.Append(doc.CreateAttribute("RotX"));
            rotX.Value = XmlConvert.ToString(RotX);
        }
        if(RotY != 0)
        {
            XmlAttribute rotY = ndSTL.Attributes.Append(doc.CreateAttribute("RotY"));
            rotY.Value = XmlConvert.ToString(RotY);
        }
        if(RotZ != 0)
        {
            XmlAttribute rotZ = ndSTL.Attributes.Append(doc.CreateAttribute("RotZ"));
            rotZ.Value = XmlConvert.ToString(RotZ);
        }

        // The STL element is appended as the last child of ndParent. Each call adds another STL
        // element, so calling twice for one object duplicates it.
        ndSTL.AppendChild(ndSTLData);
        ndParent.AppendChild(ndSTL);
    }

    

    /// <summary>
    /// This method recieves an xmlnode with all the needed information to initialise the object.
    /// </summary>
    public void SetSTLNode(XmlNode node)
    {
        // Only the STL element's own attributes are handled here. Unknown attribute names are
        // ignored, and STLData is read in the second loop below.
        foreach(XmlAttribute att in node.Attributes)
        {
            if(att.Name == "STLType")
            {
                // The match is case-sensitive after trimming. Any value other than "CPU" or "GPU"
                // leaves STLType at its current value.
                switch (att.Value.Trim()) 
                {
                    case "CPU":
                        STLType = eSTLType.CPU;
                        break;
                    case "GPU":
                        STLType = eSTLType.GPU;
                        break;
                }
            }
            if(att.Name == "AroundOrigin")
            {
                // The check is case-insensitive, so "True" or " TRUE " give true. Any other text,
                // including an empty value, gives false.
                AroundOrigin = (att.Value.ToLower().Trim() == "true")?true:false;
            }
            if(att.Name == "TranslX")
            {
                try
                {
                    // The multiplication undoes the division in GetSTLNode. On unparsable text the
                    // translation is reset to 0, not left at its previous value.
                    TranslX = XmlConvert.ToDouble(att.Value)*m_fAxisFactor;
                }
                catch(Exception)
                {
                    TranslX = 0;
                }
            }
            if(att.Name == "TranslY")
            {
                try
                {
                    TranslY = XmlConvert.ToDouble(att.Value)*m_fAxisFactor;
                }
                catch(Exception)
                {
                    TranslY = 0;
                }
            }

            if(att.Name == "TranslZ")
            {
                try
                {
                    TranslZ = XmlConvert.ToDouble(att.Value)*m_fAxisFactor;
                }
                catch(Exception)
                {
                    TranslZ = 0;
                }
            }

            // Rotations are parsed without m_fAxisFactor, mirroring GetSTLNode. On a parse failure
            // they too are reset to 0.
            if(att.Name == "RotX")
            {
                try
                {
                    RotX = XmlConvert.ToDouble(att.Value);
                }
                catch(Exception)
                {
                    RotX = 0;
                }
            }
            if(att.Name == "RotY")
            {
                try
                {
                    RotY = XmlConvert.ToDouble(att.Value);
                }
                catch(Exception)
                {
                    RotY = 0;
                }
            }
            if(att.Name == "RotZ")
            {
                try
                {
                    RotZ = XmlConvert.ToDouble(att.Value);
                }
                catch(Exception)
                {
                    RotZ = 0;
                }
            }
        }

        // Only children named STLData are read. If there are several, their attributes are applied
        // in document order, so later values overwrite earlier ones.
        foreach(XmlNode child in node.ChildNodes)
        {
            if(child.Name == "STLData")
            {
                foreach(XmlAttribute att in child.Attributes)
                {
                    switch(att.Name)
                    {
                        case "Filename":
                            Filename = att.Value;
                            break;

                        case "FileFormat":
                            // Enum.Parse is case-sensitive here and throws ArgumentException for
                            // an unknown name. Nothing catches it, so the exception leaves every
                            // value applied before it in place and skips the rest.
                            FileFormat = (eFileFormat) Enum.Parse(typeof(eFileFormat), att.Value.Trim());
                            break;

                        case "Weight":
                            try
                            {
                                // A Weight that cannot be parsed falls back to 1, the same default
                                // the constructor sets.
                                Weight = XmlConvert.ToDouble(att.Value.Trim());
                            }
                            catch(Exception)
                            {
                                Weight = 1;
                            }
                            break;

                        case "Scaling":
                            try
                            {
                                Scaling = XmlConvert.ToDouble(att.Value.Trim());
                            }
                            catch
                            {
                                // The fallback of 0.1 applies only when the value cannot be
                                // parsed. A missing Scaling attribute leaves the field at its
                                // current value, which is 0.1 for a new object as set by the
                                // constructor.
                                Scaling = 0.1; //If it was already saved as cm our mm
                            }
                            break;
                    }
                }
            }
        }
    }

    #endregion
}
}

/*
 * Enumerations shared across the GUI for source, detector, trajectory, output, file and material
 * settings. Most rely on implicit numbering from zero in declaration order, so inserting or
 * reordering members changes their integer values. A few start at 1 or carry explicit numbers,
 * which matters wherever the integer is stored, parsed or compared.
 */
using System;

namespace XLabGUI
{
    public enum eSourceType
    {
        ComputedSource,
        IsotopeSource,
        CustomSource
    }

    public enum eFocalSpotShape
    {
        elliptic,
        rectangular
    }

    public enum eBoundingMode
    {
        none,
        Sphere,
        Cuboid
    }

    public enum eAxis
    {
        X,
        Y,
        Z
    }

    public enum eAxisUnits
    {
        /// <summary>
        /// Starting at 1 gives mm = 1, cm = 2, m = 3. A default(eAxisUnits) of 0 therefore matches
        /// no member.
        /// </summary>
        mm = 1,
        cm,
        m
    }

    public enum eAfterglow
    {
        none,
        constant,
    }

    public enum eDetectorMTF
    {
        none,
        Lorentz,
        File
    }

    public enum eQuantumNoiseType
    {
        none,
        Poisson,
        Gaussian
    }

    public enum eSignalFormation
    {
        energy,
        photon
    }

    public enum eQuantumEfficienceType
    {
        constant,               //value
        Scintillator,          //material
    }

    public enum eScatterRadiation
    {
        none,
        IDS,
        ObjectScatter,
        both,
    }

    public enum eFileFormat
    {
        /// <summary>
        /// Explicit values 1 to 4; 0 is not a member.
        /// </summary>
        STL_BINARY = 1,
        STL_ASCII = 2,
        PLY_BINARY = 3,
        PLY_ASCII = 4,
    }

    public enum eObjectType
    {
        /// <summary>
        /// Values are explicit, so reordering these lines does not change the integers.
        /// </summary>
        CONE = 0,
        CUBE = 1,
        CUBOID = 2,
        CYLINDER = 3,
        ELLIPSOID = 4,
        ELLIPTICCYLINDER = 5,
        SPHERE = 6,
        STL = 7,
    }

    /// <summary>
    /// Implicitly numbered from 0 in this order, so IntensityImageBDCorr is 0 and MTFDiffImage is
    /// 14.
    /// </summary>
    public enum eOutFileImageType
    {
        IntensityImageBDCorr,     //corrected for detector-sensitivity, -MTF and background
        IntensityImageDCorr,      //corrected for detector-MTF, -sensitivity and but not for background
        IntensityImage,           //not corrected
        LengthImage,    
        IZeroImage,
        IntensityImageBCorr,       //corrected for background
        NoiseImage,
        ScatterImage,       //computed only for external source
        ScatterImageRel,
        ScatterImageRatio,
        ElectronicNoiseImage,
        InternalScatterImage,
        DepositeEnergyImage,
        AfterglowImage,
        MTFDiffImage
    }

    public enum eOutDataType
    {
        /// <summary>
        /// Starts at 1: Float is 1 through UInt16 at 4; 0 is not a member.
        /// </summary>
        Float = 1,
        UInt8 = 2,
        UInt12 = 3,
        UInt16 = 4,
    }

    public enum eI0Method
    {
        INULL_EXTERNAL,
        INULL_HVALUE,
        INULL_HREGION,
        INULL_USERREGION
    }

    public enum eAutoIntensity { True, False, Value }

    public enum eXLabTypes
    {
        NONE,
        ABSORBER,
        COMPOSITION, 
        CORE, 
        DETECTOR, 
        MATERIAL, 
        OBJECTSCATTER,
        OBJECT, 
        PHANTOM, 
        SOURCE, 
        TRAJECTORY,
        PROJECT,
        FILTER,
        QUANTUMEFFICIENCE,
        REKONSTRUCTION,
    }

    public enum eChemicalElements : int
    {
        /// <summary>
        /// H is 0 and the rest follow in periodic-table order, so each value is the atomic number
        /// minus one. For example, C is 5 and Fe is 25.
        /// </summary>
        H = 0, He, Li, Be, B, C, N, O, F, Ne, Na, Mg, Al, Si, P, S, Cl, Ar, K, Ca, Sc, Ti, V, Cr, Mn, Fe, Co, Ni, Cu, Zn, Ga, Ge, As, Se, Br, Kr, Rb, Sr, Y, Zr, Nb, Mo, Tc, Ru, Rh, Pd, Ag, Cd, In, Sn, Sb, Te, I, Xe, Cs, Ba, La, Ce, Pr, Nd, Pm, Sm, Eu, Gd, Tb, Dy, Ho, Er, Tm, Yb, Lu, Hf, Ta, W, Re, Os, Ir, Pt, Au, Hg, Tl, Pb, Bi, Po, At, Rn, Fr, Ra, Ac, Th, Pa, U, Np, Pu, Am, Cm, Bk, Cf, Es, Fm, Md, No, Lr, Rf, Db, Sg, Bh, Hs, Mt, Ds, Rg, Uub, Uut, Uuq, Uup, Uuh, Uuo,
    }

    public enum eDirection
    {
        /// <summary>
        /// Starts at 1: TOP is 1 through RIGHT at 4.
        /// </summary>
        TOP = 1,
        BOTTOM = 2,
        LEFT = 3,
        RIGHT = 4
    }

    public enum eSTLType
    {
        /// <summary>
        /// CPU is 1, and GPU follows as 2.
        /// </summary>
        CPU = 1,
        GPU
    }

    public enum eDetectors
    {
        FlatPanelDetector
    }

    public enum eTrajectories
    {
        StandardCT, HelixCT
    }

}

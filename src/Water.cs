/// <summary>
/// Lists blend modes, two UV coordinate channels, and RGBA, RGB or alpha-only formats as enums.
/// </summary>
public enum P3D_BlendMode {
    AlphaBlend,
    AlphaBlendRgb,
    AlphaErase,
    AdditiveBlend,
    SubtractiveBlend,
    NormalBlend,
    Replace
}

public enum P3D_CoordType
{
    UV1,
    UV2
}

public enum P3D_Format {
    TruecolorRGBA,
    TruecolorRGB,
    TruecolorA
}
